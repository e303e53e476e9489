using UnityEngine;

// Determines which wall was hit and resets the ball to middle. Also 
// sends the wall name to the game manager for proper scoring. 
public class SideWalls : MonoBehaviour
{
    // Base interactions of the walls.
    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
     
        // The ball must be named exactly "Ball". This wall's own object name decides who scores.
        if(hitInfo.name == "Ball")
        {
            string wallName = this.transform.name;
            GM.Score(wallName);
            hitInfo.gameObject.SendMessage("ResetBall");
        }
    }
}
