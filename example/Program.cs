// Does the Unity player's part: builds the title (0) and game (1) scenes in code and plays them,
// sending the collisions and triggers that Unity's physics would send.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays a scripted session against the stub engine: the title scene serves and bounces its ball, a
// click opens the game scene, and 0.25 s frames then run the countdown, both paddle axes, a hit, a
// goal on each wall and a reset, printing velocities and positions along the way. Scenes builds
// both scenes by hand and sends the collision and trigger messages that physics would.
SceneManager.buildScenes = new Action[] { Scenes.Title, Scenes.Game };
SceneManager.LoadScene(0);
var ball = Scenes.Body("Ball");
Frame();
Console.WriteLine($"Title ball served: {ball.velocity}");
Scenes.Hit(ball, "Paddle");
Console.WriteLine($"Off a paddle: {ball.velocity}\nPlay clicked");
// Input.click holds for one frame only, as Frame clears it at its end.
Input.click = new Vector2(640, 360);
Frame();

// Fetched again: the click frame loads scene 1, which drops the title's objects from the live
// list, so the old handle belongs to a discarded scene.
ball = Scenes.Body("Ball");
var player1 = Scenes.Body("Player1");
var player2 = Scenes.Body("Player2");
// Quarter steps are exact in binary, so time reaches 3 and the loop runs 12 frames, covering the
// countdown that the tests expect to end in a serve on the twelfth.
for (var time = 0.25f; time <= 3; time += 0.25f)
{
    Frame();
    Console.WriteLine($"Ball at {time} s: {ball.velocity}");
}
foreach (var (one, two) in new[] { (1f, -1f), (-1f, 1f), (0f, 0f) })
{
    Input.axes["P1_vertical"] = one;
    Input.axes["P2_vertical"] = two;
    Frame();
    Console.WriteLine($"Axes {one}, {two}: Player1 {player1.velocity}, Player2 {player2.velocity}");
}

// Player1 is moving at (0, 10) when the ball hits it, so its velocity shows up in the bounce.
Input.axes["P1_vertical"] = 1;
Frame();
Scenes.Hit(ball, "Player1");
Console.WriteLine($"Ball off Player1 at {player1.velocity}: {ball.velocity}");
foreach (var wall in new[] { "rightWall", "leftWall" })
{
    // Moved off the origin before each goal so the print shows where the goal puts the ball.
    ball.position = new Vector2(5, 5);
    Scenes.Enter("Ball", wall);
    Console.WriteLine($"Ball after {wall}: at {ball.position}, {ball.velocity}");
}
Frame();

player1.position = player2.position = new Vector2(0, 3);
Console.WriteLine("Reset clicked");
Input.click = new Vector2(30, 30);
Frame();
Console.WriteLine($"Ball at {ball.position}, {ball.velocity}; Player1 at {player1.position}, Player2 at {player2.position}");
Frame();

static void Frame() => MonoBehaviour.Frame(0.25f);

public static class Scenes
{
    /// <summary>
    /// Both paddles share one name, and Find returns the first one added, so Hit with "Paddle" uses
    /// the one at x 10.
    /// </summary>
    public static void Title()
    {
        var play = new GameObject("Ball").AddComponent<playButton>();
        play.gameObject.AddComponent<Rigidbody2D>();
        play.ballSpeed = 500;
        play.sceneNumber = 1;
        Paddle("Paddle", 10);
        Paddle("Paddle", -10);
    }

    public static void Game()
    {
        var camera = new GameObject("Main Camera") { tag = "ScreenShake" };
        camera.AddComponent<shake>().camAnim = camera.AddComponent<Animator>();
        var gm = new GameObject("GM").AddComponent<GM>();
        camera.AddComponent<GameSetup>().mainCam = gm.mainCam = camera.AddComponent<Camera>();
        new GameObject("AudioManager").AddComponent<AudioSource>().gameObject.AddComponent<AudioManagerScript>();
        var ball = new GameObject("Ball");
        ball.AddComponent<Rigidbody2D>();
        gm.theBall = ball.AddComponent<Collider2D>();
        ball.AddComponent<BallControll>().ballSpeed = 500;
        gm.Player1 = Paddle("Player1", 10).transform;
        gm.Player1.gameObject.AddComponent<PlayerMov1>().PlayerSpeed = 10;
        gm.Player2 = Paddle("Player2", -10).transform;
        gm.Player2.gameObject.AddComponent<PlayerMov2>().PlayerSpeed = 10;
        foreach (var wall in new[] { "rightWall", "leftWall" }) new GameObject(wall).AddComponent<Collider2D>().gameObject.AddComponent<SideWalls>();
    }

    static GameObject Paddle(string name, float x)
    {
        var paddle = new GameObject(name) { tag = "Player" };
        paddle.transform.position = new Vector2(x, 0);
        paddle.AddComponent<Rigidbody2D>();
        paddle.AddComponent<Collider2D>();
        return paddle;
    }

    /// <summary>
    /// Throws NullReferenceException when no live object has the name, as Find then gives null.
    /// </summary>
    public static Rigidbody2D Body(string name) => GameObject.Find(name).GetComponent<Rigidbody2D>();

    // What Unity's physics sends.
    public static void Hit(Rigidbody2D ball, string name) =>
        ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find(name).GetComponent<Collider2D>()));

    public static void Enter(string name, string wall) =>
        GameObject.Find(wall).SendMessage("OnTriggerEnter2D", GameObject.Find(name).GetComponent<Collider2D>());
}
