/*
 * Plays game sounds through one shared AudioSource. Start loads the clips and caches the source in
 * static fields, so PlaySound works only after Start has run.
 */
using UnityEngine;

public class AudioManagerScript : MonoBehaviour
{
    public static AudioClip clickSound, goalSound;
    static AudioSource audioSrc;

    private void Start()
    {
        clickSound = Resources.Load<AudioClip>("Click");
        goalSound = Resources.Load<AudioClip>("Bonus");
        audioSrc = GetComponent<AudioSource>();
    }

    public static void PlaySound(string clip)
    {
        switch (clip)
        {
            case "click":
                // The random pitch stays on the source, so a later goal sound plays at that pitch
                // too.
                audioSrc.pitch = Random.Range(0.8f, 1.2f);
                audioSrc.PlayOneShot(clickSound);
                break;
            case "goal":
                audioSrc.PlayOneShot(goalSound);
                break;
            default:
                break;
        }
    }
}
