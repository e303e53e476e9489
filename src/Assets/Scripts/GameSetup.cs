/*
 * Sets a windowed 1280x720 display at 60 Hz when the scene starts.
 */
using UnityEngine;

public class GameSetup : MonoBehaviour
{
    public Camera mainCam;
	// Use this for initialization
	public void Start ()
    {
        Screen.SetResolution(1280, 720, FullScreenMode.Windowed, 60);
	}
}
