using UnityEngine;

 
// A bunch of stuff that needs to be in the game manager. 
public class GM : MonoBehaviour {
    public GUISkin theSkin;
    /// <summary>
    /// These are static, so the scores outlive scene reloads and are shared by every GM instance.
    /// </summary>
    static int playerScore02 = 0;
    static int playerScore01 = 0;

    public Collider2D theBall;
    public Camera mainCam;

    public Transform Player1;
    public Transform Player2;

    float currentTime = 0;


    //-------------------------------------------------------------------------
    // Static functions for scoring (also plays sounds).
    public static void Score(string wallName)
    {
        // Any wall name other than "rightWall" gives player 1 a point, so the wall object names
        // must match exactly.
        if (wallName == "rightWall")
        {
            playerScore02++;
            Debug.Log("Player2 Scored");
            AudioManagerScript.PlaySound("goal");
        }
        else
        {
            playerScore01++;
            Debug.Log("Player1 Scored");
            AudioManagerScript.PlaySound("goal");

        }
    }

    //-------------------------------------------------------------------------
    // Everything below are UI functions. 
    //-------------------------------------------------------------------------
    // Interates time. 
    public void Update()
    {
        currentTime += Time.deltaTime;
    }


    //-------------------------------------------------------------------------
    // Displays text to output. 
    private void OnGUI()
    {
     
        // Creates two rects and initalizes them.
        Rect playerScoreOne = new Rect();
        Rect playerScoreTwo = new Rect();

        playerScoreOne.x = 70;
        playerScoreOne.y = 100;
        playerScoreTwo.x = 70;
        playerScoreTwo.y = 530;

        GUI.skin = theSkin;
          
        // Shows the player scores.
        GUI.Label(playerScoreOne, "" + playerScore02);
        GUI.Label(playerScoreTwo, "" + playerScore01);

      // Shows the elapsed time during the first three seconds.
        if (currentTime < 3)
        {
            // Format "0" rounds to whole seconds, so 1.6 shows as 2.
            GUI.Label(new Rect(70, 300, 100, 100), currentTime.ToString("0"));
        }

        //Reset/Restart button. Sets everything back to 0 and resets points/ball.
        if (GUI.Button(new Rect(0, 0, 75, 75), ""))
        {

            playerScore01 = 0;
            playerScore02 = 0;

            // ResetBall recentres the ball and relaunches it at once, without the 3 second wait.
            theBall.gameObject.SendMessage("ResetBall");
            Player1.position = new Vector2(10, 0);
            Player2.position = new Vector2(-10, 0);

        }

    }
}
