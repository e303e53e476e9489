/*
 * Drives the match ball. It launches three seconds after start and has its speed capped each
 * frame. On paddle hits it speeds up, plays a click and shakes the camera. It recentres when sent
 * ResetBall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallControll : MonoBehaviour
{
    private Rigidbody2D rb2d;
    public float ballSpeed;
    shake screenShake;
	// Use this for initialization
	void Start ()
    {
        rb2d = this.GetComponent<Rigidbody2D>();
        
        StartCoroutine(Waiter(3f));

        // Needs an object tagged ScreenShake that carries a shake component.
        screenShake = GameObject.FindGameObjectWithTag("ScreenShake").GetComponent<shake>();
	}

	// Update is called once per frame
	void Update ()
    {
        Vector2 rb2dClampVel = rb2d.velocity;

        // Above 32 the speed drops to 30 rather than 32: a y of 35 becomes 30, while 31 is left
        // alone.
        if (rb2d.velocity.y > 32) { rb2dClampVel.y = 30; }
        else if (rb2d.velocity.y < -32) { rb2dClampVel.y = -30; }

        if(rb2d.velocity.x > 25) { rb2dClampVel.x = 20; }
        else if(rb2d.velocity.x < -25) { rb2dClampVel.x = -20; }

        rb2d.velocity = rb2dClampVel;
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            // Half the paddle's velocity is added, so a moving paddle pushes the ball up or down.
            rb2d.velocity += collision.collider.attachedRigidbody.velocity / 2;
            AudioManagerScript.PlaySound("click");
            screenShake.CamShake();
        }
    }

    IEnumerator Waiter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        GoBall();
    }

    void ResetBall()
    {
        rb2d.position = new Vector2(0, 0);
        rb2d.velocity = new Vector2(0, 0);
        GoBall();
    }

    void GoBall()
    {
        // With integer arguments Range returns 0 or 1; 0 launches right and 1 launches left.
        float rand = Random.Range(0, 2);


        if(rand <= .5)
        {
            rb2d.AddForce(new Vector2 (ballSpeed, Random.Range(-50f, 50f)));
        }
        else
        {
            rb2d.AddForce(new Vector2 (-ballSpeed, Random.Range(-50f, 50f)));
        }
    }
}
