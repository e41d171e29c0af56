/*
 * Checks the game through Program's scenes and the stub engine's fixed 0.02 s frames. xUnit makes
 * a new instance for each test, so the constructor resets the axes and reloads the menu. Play then
 * presses Start and runs frames. Statics such as Time.time and the quitting handlers carry over
 * between tests.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Read through Program.game on each use, so these follow the newest Game scene.
    /// </summary>
    GameController game => Program.game;
    ScreenMessage screen => game.screenMessage;
    Vector2 velocity => game.ball.rb.velocity;

    public GameTests()
    {
        Program.Setup();
        SceneManager.LoadScene(0);
    }

    void Play(float seconds)
    {
        Program.startButton.StartGame();
        Program.Run(seconds);
    }

    [Fact]
    public void StartGameLoadsTheGameScene()
    {
        Program.startButton.StartGame();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void QuitGameQuits()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        Program.closeButton.QuitGame();
        Assert.True(quit);
    }

    [Fact]
    public void RoundStartsAtZeroWithNothingShownAndServesAfterASecond()
    {
        // 0.9 s is 45 frames, before the one-second serve; 0.2 s more makes 55 frames, past it.
        Play(0.9f);
        Assert.Equal("0 0", game.leftScore.text.text + " " + game.rightScore.text.text);
        Assert.False(screen.message.enabled || screen.overlayBackground.enabled || screen.playAgain.activeSelf);
        Assert.Equal(0, velocity.x);
        Program.Run(0.2f);
        Assert.Equal(15, Math.Abs(velocity.x));
    }

    [Fact]
    public void BumpersFollowTheirOwnAxisWithinRangeAfterTheServe()
    {
        Input.axes["LeftBumperVert"] = 1;
        Input.axes["RightBumperVert"] = -1;
        Play(0.9f);
        Transform left = game.leftBumper.transform, right = game.rightBumper.transform;
        // The axes were set before Play, yet the bumper is still at 0, so bumpers wait for the
        // serve.
        Assert.Equal(0, left.position.y);
        Program.Run(0.2f);
        var moved = left.position.y;
        Program.Run(0.1f);
        // Five 0.02 s frames at axis 1 add 1.5, which is 15 units a second.
        Assert.Equal(moved + 1.5, left.position.y, 3);
        // Another second at that rate would pass 3.65, so the next checks show the clamp at ±3.65.
        Program.Run(1);
        Assert.Equal(3.65f, left.position.y);
        Assert.Equal(-3.65f, right.position.y);
    }

    [Fact]
    public void BumpersSendTheBallBackFasterAndByWhereItHits()
    {
        Play(1.1f);
        // The ball sits 0.5 above the left bumper, which is still at y 0 with both axes at 0; Hit
        // moves nothing itself.
        game.ball.transform.position = new Vector3(-7.5f, 0.5f);
        Program.Hit("LeftBumper");
        Assert.True(game.ball.paddleHit.isPlaying && velocity.x > 0 && velocity.y > 0);
        game.ball.transform.position = new Vector3(7.5f, -0.5f);
        Program.Hit("RightBumper");
        Assert.True(velocity.x < 0 && velocity.y < 0);
        // Two bumper returns leave the speed at 16, against 15 at the serve.
        Assert.Equal(16, Math.Sqrt(velocity.x * velocity.x + velocity.y * velocity.y), 3);
    }

    [Fact]
    public void WallsOnlyPlayTheWallSound()
    {
        Play(1.1f);
        var before = velocity.x;
        Program.Hit("TopWall");
        Assert.True(game.ball.wallHit.isPlaying);
        Assert.Equal(before, velocity.x);
    }

    [Theory]
    [InlineData("LeftWall", 2)]
    [InlineData("RightWall", 1)]
    public void GoalScoresForTheOtherPlayerAndServesAgainFrozenAndAtStartingSpeed(string wall, int player)
    {
        Play(1.1f);
        Input.axes["LeftBumperVert"] = 1;
        // Lifts the left bumper to 1.5, so the later check that it is back at 0 shows the reset
        // after a goal.
        Program.Run(0.1f);
        game.ball.transform.position = new Vector3(-7.5f, 1);
        Program.Hit("LeftBumper");
        Program.Hit(wall);
        Assert.Equal(new Vector3(0, 0), game.ball.transform.position);
        Assert.Equal(0, velocity.x);
        Assert.Equal("PLAYER " + player + " SCORES", screen.message.text);
        // This is still before the next serve, with the axis held at 1.
        Program.Run(0.9f);
        Assert.Equal("1", (player == 1 ? game.leftScore : game.rightScore).text.text);
        Assert.False(screen.message.enabled);
        Assert.Equal(0, game.leftBumper.transform.position.y);
        Program.Run(0.2f);
        Assert.Equal(15, Math.Abs(velocity.x));
    }

    [Theory]
    [InlineData("LeftWall", 2)]
    [InlineData("RightWall", 1)]
    public void TargetScoreWinsAndStopsServing(string wall, int player)
    {
        Play(1.1f);
        for (int goal = 0; goal < 3; goal++)
        {
            Program.Hit(wall);
            // Three goals reach Program's targetScore of 3; each gets 1.1 s, which would be enough
            // for a serve.
            Program.Run(1.1f);
        }
        Assert.Equal("PLAYER " + player + " WINS!", screen.message.text);
        Assert.True(screen.message.enabled && screen.overlayBackground.enabled && screen.playAgain.activeSelf);
        Assert.Equal(0, velocity.x);
    }

    [Fact]
    public void PlayAgainStartsANewGame()
    {
        Play(1.1f);
        Program.Hit("RightWall");
        game.RestartScene();
        Program.Run(1.1f);
        Assert.Equal("0", game.leftScore.text.text);
    }
}
