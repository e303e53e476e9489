// Does the Unity player's part: builds the title (0) and game (1) scenes in code and plays a short
// session on them, sending the collisions and triggers that Unity's physics would send.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.buildScenes = new Action[] { Scenes.Title, Scenes.Game };
SceneManager.LoadScene(0);
var ball = Scenes.Body("Ball");
MonoBehaviour.Frame(0.25f);
Console.WriteLine($"Title ball served: {ball.velocity}");
Scenes.Hit(ball, "Paddle");
Console.WriteLine($"Title ball after a paddle: {ball.velocity}\nPlay clicked");
Input.click = new Vector2(640, 360);
MonoBehaviour.Frame(0.25f);

ball = Scenes.Body("Ball");
var player1 = Scenes.Body("Player1");
var player2 = Scenes.Body("Player2");
for (var time = 0.25f; time <= 3; time += 0.25f)
{
    MonoBehaviour.Frame(0.25f);
    Console.WriteLine($"Ball at {time} s: {ball.velocity}");
}
foreach (var (one, two) in new[] { (1f, -1f), (-1f, 1f), (0f, 0f) })
{
    Input.axes["P1_vertical"] = one;
    Input.axes["P2_vertical"] = two;
    MonoBehaviour.Frame(0.25f);
    Console.WriteLine($"P1_vertical {one}, P2_vertical {two}: Player1 {player1.velocity}, Player2 {player2.velocity}");
}

Input.axes["P1_vertical"] = 1;
MonoBehaviour.Frame(0.25f);
Console.WriteLine($"Ball at {ball.velocity} hits Player1 at {player1.velocity}");
Scenes.Hit(ball, "Player1");
Console.WriteLine($"Ball after Player1: {ball.velocity}");
foreach (var wall in new[] { "rightWall", "leftWall" })
{
    ball.position = new Vector2(5, 5);
    Console.WriteLine($"Ball enters {wall}");
    GameObject.Find(wall).SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
    Console.WriteLine($"Ball after the goal: at {ball.position}, {ball.velocity}");
}
MonoBehaviour.Frame(0.25f);

player1.position = new Vector2(10, 3);
player2.position = new Vector2(-10, -3);
Console.WriteLine("Reset clicked");
Input.click = new Vector2(30, 30);
MonoBehaviour.Frame(0.25f);
MonoBehaviour.Frame(0.25f);
Console.WriteLine($"Ball at {ball.position}, {ball.velocity}; Player1 at {player1.position}, Player2 at {player2.position}");

public static class Scenes
{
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
        camera.AddComponent<GameSetup>().mainCam = camera.AddComponent<Camera>();
        camera.AddComponent<shake>().camAnim = camera.AddComponent<Animator>();
        var audio = new GameObject("AudioManager");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioManagerScript>();
        var gm = new GameObject("GM").AddComponent<GM>();
        gm.mainCam = camera.GetComponent<Camera>();
        var ball = new GameObject("Ball");
        ball.AddComponent<Rigidbody2D>();
        gm.theBall = ball.AddComponent<Collider2D>();
        ball.AddComponent<BallControll>().ballSpeed = 500;
        gm.Player1 = Paddle("Player1", 10).transform;
        gm.Player1.gameObject.AddComponent<PlayerMov1>().PlayerSpeed = 10;
        gm.Player2 = Paddle("Player2", -10).transform;
        gm.Player2.gameObject.AddComponent<PlayerMov2>().PlayerSpeed = 10;
        foreach (var name in new[] { "rightWall", "leftWall" })
        {
            var wall = new GameObject(name);
            wall.AddComponent<Collider2D>();
            wall.AddComponent<SideWalls>();
        }
    }

    static Collider2D Paddle(string name, float x)
    {
        var paddle = new GameObject(name) { tag = "Player" };
        paddle.transform.position = new Vector2(x, 0);
        paddle.AddComponent<Rigidbody2D>();
        return paddle.AddComponent<Collider2D>();
    }

    public static Rigidbody2D Body(string name) => GameObject.Find(name).GetComponent<Rigidbody2D>();

    // The collision of the ball with the object of that name, as Unity's physics sends it.
    public static void Hit(Rigidbody2D ball, string name) =>
        ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find(name).GetComponent<Collider2D>()));
}
