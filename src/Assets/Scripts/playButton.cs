/*
 * Runs the title screen. It draws the title and a play button that loads scene sceneNumber. A
 * decorative ball is launched at start and uses the same speed cap as the match ball.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playButton : MonoBehaviour
{
    public GUISkin playSkin;

    public int sceneNumber;

    private Rigidbody2D rb2d;
    public float ballSpeed;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = this.GetComponent<Rigidbody2D>();
        GoBall();

    }

    void OnGUI()
    {
        GUI.skin = playSkin;

        GUI.Label(new Rect(70, 300, 900, 900), "Ping\n\nPong");

        // The 75-pixel button is centred at 640,360, the middle of a 1280x720 screen.
        if(GUI.Button(new Rect(602.5f, 322.5f, 75, 75), ""))
        {
            // sceneNumber must be a scene index listed in the build settings.
            SceneManager.LoadScene(sceneNumber);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 rb2dClampVel = rb2d.velocity;

        if (rb2d.velocity.y > 32) { rb2dClampVel.y = 30; }
        else if (rb2d.velocity.y < -32) { rb2dClampVel.y = -30; }

        if (rb2d.velocity.x > 25) { rb2dClampVel.x = 20; }
        else if (rb2d.velocity.x < -25) { rb2dClampVel.x = -20; }

        rb2d.velocity = rb2dClampVel;
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // The negated y is applied only on paddle hits, together with half the paddle's velocity.
        Vector2 bounceVel = rb2d.velocity;

        bounceVel.y = -rb2d.velocity.y;

        if (collision.collider.tag == "Player")
        {
            rb2d.velocity = bounceVel + collision.collider.attachedRigidbody.velocity / 2;
        }
    }

    void GoBall()
    {
        float rand = Random.Range(0, 1);


        if (rand <= .5)
        {
            rb2d.AddForce(new Vector2(ballSpeed, -40));
        }
        else
        {
            rb2d.AddForce(new Vector2(-ballSpeed, 40));
        }
    }
}
