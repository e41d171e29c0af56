// Does the Unity engine's part: builds the scenes, runs frames, delivers keys and collisions.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the Menu and Game scenes by hand and drives them through the stub engine. Setup must run
/// before any LoadScene, because LoadScene finds scenes in the build list that Setup fills. Each
/// load reruns Menu or Game, which reassigns the static startButton, closeButton and game fields
/// that Main and the tests read. Run steps fixed 0.02 s frames, Hit fakes a ball collision, and
/// Show prints the state.
/// </summary>
public static class Program
{
    public static StartGameBtn startButton;
    public static CloseGameBtn closeButton;
    public static GameController game;
    /// <summary>
    /// Kept across scene loads; each Game call replaces all six entries, so Bumper and Hit reach
    /// the newest scene's colliders.
    /// </summary>
    static Dictionary<string, Collider2D> colliders = new();

    public static void Setup()
    {
        Input.axes = new() { ["LeftBumperVert"] = 0, ["RightBumperVert"] = 0 };
        // Index 0 is Menu and 1 is Game, matching the LoadScene(0) calls.
        SceneManager.buildList = new() { ("Menu", Menu), ("Game", Game) };
    }

    public static void Menu()
    {
        startButton = Add<StartGameBtn>("StartGameBtn");
        closeButton = Add<CloseGameBtn>("CloseGameBtn");
    }

    public static void Game()
    {
        foreach (var name in new[] { "LeftBumper", "RightBumper", "TopWall", "BottomWall", "LeftWall", "RightWall" })
        {
            colliders[name] = Add<Collider2D>(name);
        }
        game = Add<GameController>("GameController");
        game.targetScore = 3;
        game.leftBumper = Bumper("LeftBumper", -8);
        game.rightBumper = Bumper("RightBumper", 8);
        var ball = game.ball = Add<BallController>("Ball");
        ball.rb = ball.gameObject.AddComponent<Rigidbody2D>();
        ball.gameController = game;
        ball.wallHit = ball.gameObject.AddComponent<AudioSource>();
        ball.paddleHit = ball.gameObject.AddComponent<AudioSource>();
        game.leftScore = Add<ScoreCounter>("LeftScore");
        game.leftScore.text = Add<TextMeshProUGUI>("LeftScoreText");
        game.rightScore = Add<ScoreCounter>("RightScore");
        game.rightScore.text = Add<TextMeshProUGUI>("RightScoreText");
        var screen = game.screenMessage = Add<ScreenMessage>("ScreenMessage");
        screen.message = Add<TextMeshProUGUI>("Message");
        screen.overlayBackground = Add<Image>("Overlay");
        screen.playAgain = new GameObject("PlayAgain");
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static BumperController Bumper(string name, float x)
    {
        colliders[name].transform.position = new Vector3(x, 0);
        colliders[name].bounds.size = new Vector3(0.5f, 2.5f);
        // The controller shares the collider's GameObject, so a Hit on this name reports the
        // object that carries it.
        return colliders[name].gameObject.AddComponent<BumperController>();
    }

    public static void Run(float seconds)
    {
        // Frames are seconds × 50, rounded: 1.1 s gives 55 frames and 0.02 s gives one.
        for (int frame = 0; frame < Math.Round(seconds * 50); frame++)
        {
            Engine.Frame(0.02f);
        }
    }

    public static void Hit(string name) => game.ball.SendMessage("OnCollisionEnter2D", new Collision2D { collider = colliders[name] });

    static void Show(string step)
    {
        var message = game.screenMessage.message;
        // The format 0.##;-0.##;0 rounds to two decimals and prints anything that rounds to zero,
        // negatives included, as 0.
        Console.WriteLine($"{step}: [{(message.enabled ? message.text : "")}] {game.leftScore.text.text} - {game.rightScore.text.text}, ball velocity {game.ball.rb.velocity.x:0.##;-0.##;0}, {game.ball.rb.velocity.y:0.##;-0.##;0}, left bumper y {game.leftBumper.transform.position.y:0.##}");
    }

    public static void Main()
    {
        Setup();
        Application.quitting += () => Console.WriteLine("Quit");
        SceneManager.LoadScene(0);
        startButton.StartGame();
        Console.WriteLine("Start clicked: scene " + SceneManager.GetActiveScene().name);
        Run(1.1f);
        Show("Served");
        Input.axes["LeftBumperVert"] = 1;
        Run(0.1f);
        Input.axes["LeftBumperVert"] = 0;
        Show("LeftBumperVert held 0.1 s");
        // Hit never moves the ball, so it is placed beside the left bumper by hand.
        game.ball.transform.position = new Vector3(-7.5f, 2);
        foreach (var name in new[] { "LeftBumper", "TopWall", "RightWall", "LeftWall", "RightWall", "RightWall" })
        {
            Hit(name);
            Run(0.02f);
            Show(name + " hit");
            Run(1.1f);
        }
        // RightWall has now been hit three times, which the tests show is a win for player 1 at
        // targetScore 3.
        game.RestartScene();
        Run(0.02f);
        Show("Play Again clicked");
        SceneManager.LoadScene(0);
        closeButton.QuitGame();
    }
}
