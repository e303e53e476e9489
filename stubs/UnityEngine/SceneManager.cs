// Part of the stand-in for the Unity engine: scenes by build index, as the host registers them.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action[] buildScenes;

    public static void LoadScene(int sceneBuildIndex)
    {
        GameObject.live.Clear();
        // Loads at once here; Unity finishes a scene load in the next frame.
        buildScenes[sceneBuildIndex]();
    }
}
