/*
 * Runs each scene through the stub engine's frame loop and checks, from printed console text and
 * from body velocities and positions, the title serve, the serve after the countdown, paddle
 * bounces, axis-driven paddles, goals, reset, velocity clamping and the window size. Every test
 * loads its scene afresh through Play, steps 0.25 s frames, and sends hits or trigger entries
 * through Scenes.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the tests run in sequence, as the engine and the scores are shared.
public class JobTests
{
    readonly StringWriter console = new();
    string Text => console.ToString();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own writer; the axes are
    /// static and would otherwise carry over from an earlier test.
    /// </summary>
    public JobTests()
    {
        Console.SetOut(console);
        Input.axes.Clear();
        SceneManager.buildScenes = new Action[] { Scenes.Title, Scenes.Game };
    }

    static Rigidbody2D Play(int scene, int frames)
    {
        SceneManager.LoadScene(scene);
        for (var i = 0; i < frames; i++) Frame();
        return Scenes.Body("Ball");
    }

    static void Frame() => MonoBehaviour.Frame(0.25f);

    static void Served(Rigidbody2D ball)
    {
        Assert.Equal(10, Math.Abs(ball.velocity.x));
        Assert.InRange(ball.velocity.y, -1, 1);
    }

    [Fact]
    public void TitleServesBouncesAndPlays()
    {
        var ball = Play(0, 1);
        Assert.Contains("at (70, 300): Ping\\n\\nPong", Text);
        // Expected (10, -0.8), a force of (500, -40) over the stub's 0.02 s step.
        Assert.Equal(new Vector2(500, -40) * 0.02f, ball.velocity);
        Scenes.Body("Paddle").velocity = new Vector2(0, 4);
        Scenes.Hit(ball, "Paddle");
        // Expected (10, 2.8): the served y turned to 0.8, plus 2, which is half of the paddle's 4.
        Assert.Equal(new Vector2(500, 40) * 0.02f + new Vector2(0, 2), ball.velocity);
        Input.click = new Vector2(603, 323);
        Frame();
        Assert.NotNull(GameObject.Find("GM"));
    }

    [Fact]
    public void GameSetsTheWindow()
    {
        Play(1, 1);
        Assert.Contains("Resolution 1280 x 720, Windowed, 60 Hz", Text);
    }

    [Fact]
    public void PaddlesFollowTheirAxes()
    {
        Play(1, 0);
        Input.axes["P1_vertical"] = 1;
        Input.axes["P2_vertical"] = -1;
        Frame();
        Assert.Equal(new Vector2(0, 10), Scenes.Body("Player1").velocity);
        Assert.Equal(new Vector2(0, -10), Scenes.Body("Player2").velocity);
        Input.axes.Clear();
        Frame();
        Assert.Equal(new Vector2(), Scenes.Body("Player1").velocity);
    }

    [Fact]
    public void BallIsServedAfterTheCountdown()
    {
        // Eleven frames make 2.75 s, so the ball still rests while the labels 0 to 3 show; the
        // twelfth frame, at 3 s, serves it.
        var ball = Play(1, 11);
        Assert.Equal(new Vector2(), ball.velocity);
        foreach (var second in "0123") Assert.Contains($"at (70, 300): {second}", Text);
        Frame();
        Served(ball);
    }

    [Fact]
    public void PaddleHitAddsItsVelocityClicksAndShakes()
    {
        var ball = Play(1, 0);
        Input.axes["P1_vertical"] = 1;
        Frame();
        ball.velocity = new Vector2(10, 0);
        Scenes.Hit(ball, "Player1");
        // Player1 moves at (0, 10) after its axis frame, so the expected (10, 5) is the ball's
        // (10, 0) plus half of that.
        Assert.Equal(new Vector2(10, 5), ball.velocity);
        Assert.InRange(GameObject.Find("AudioManager").GetComponent<AudioSource>().pitch, 0.8f, 1.2f);
        Assert.Contains("Play Click", Text);
        Assert.Contains("Trigger shake", Text);
    }

    [Theory]
    [InlineData("rightWall", "Player2")]
    [InlineData("leftWall", "Player1")]
    public void GoalScoresAndServesAgain(string wall, string player)
    {
        var ball = Play(1, 1);
        ball.position = new Vector2(5, 5);
        Scenes.Enter("Ball", wall);
        Assert.Contains(player + " Scored\nPlay Bonus", Text);
        Assert.Equal(new Vector2(), ball.position);
        Served(ball);
    }

    [Fact]
    public void ResetZeroesTheScoresAndPutsAllBack()
    {
        var ball = Play(1, 0);
        Input.click = new Vector2(1, 1);
        Frame();
        Scenes.Enter("Ball", "rightWall");
        Frame();
        // The right-wall goal makes the labels at y 100 and 530 read 1 and 0.
        Assert.Contains("(70, 100): 1\nLabel at (70, 530): 0", Text);
        Scenes.Body("Player1").position = Scenes.Body("Player2").position = ball.position = new Vector2(3, 3);
        Input.click = new Vector2(74, 74);
        Frame();
        Served(ball);
        Assert.Equal(new Vector2(), ball.position);
        Assert.Equal(new Vector2(10, 0), Scenes.Body("Player1").position);
        Assert.Equal(new Vector2(-10, 0), Scenes.Body("Player2").position);
        // Cleared so that text printed by frames before the reset cannot satisfy the next check.
        console.GetStringBuilder().Clear();
        Frame();
        Assert.Contains("(70, 100): 0\nLabel at (70, 530): 0", Text);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(0, -1)]
    [InlineData(1, 1)]
    [InlineData(1, -1)]
    public void BallVelocityIsClampedPastItsLimits(int scene, int sign)
    {
        var ball = Play(scene, 1);
        // Past both limits: the test expects x cut to 20 and y to 30, with sign -1 checking the
        // negative ends.
        ball.velocity = new Vector2(26, 33) * sign;
        Frame();
        Assert.Equal(new Vector2(20, 30) * sign, ball.velocity);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void BallKeepsItsVelocityOffAnythingButAPaddle(int scene)
    {
        var ball = Play(scene, 1);
        ball.velocity = new Vector2(10, 3);
        // Added after the load and left untagged, unlike the paddles, which are tagged Player.
        new GameObject("Wall").AddComponent<Collider2D>();
        Scenes.Hit(ball, "Wall");
        Assert.Equal(new Vector2(10, 3), ball.velocity);
    }

    [Fact]
    public void AnythingButTheBallScoresNothing()
    {
        Play(1, 1);
        // Player1 entering the wall must not score, as only the ball counts.
        Scenes.Enter("Player1", "rightWall");
        Assert.DoesNotContain("Scored", Text);
    }
}
