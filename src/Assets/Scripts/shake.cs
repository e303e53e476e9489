using UnityEngine;

public class shake : MonoBehaviour
{
    public Animator camAnim;

    // Triggers the camera shake
    public void CamShake()
    {
        // The Animator controller needs a trigger parameter named "shake".
        camAnim.SetTrigger("shake");
    }


}
