/*
 * Runs the match flow between the paddles, ball, score counters and screen message. Start zeroes
 * both scores and launches StartRound, which pauses, hides the message, enables paddle input and
 * serves the ball. Each goal comes back through EndRound, which freezes and recenters everything,
 * credits the scorer and then either announces a winner or queues another round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    public BumperController leftBumper;
    public BumperController rightBumper;
    public BallController ball;
    public ScoreCounter leftScore; 
    public ScoreCounter rightScore;
    public ScreenMessage screenMessage;

    public int targetScore;

    // Start is called before the first frame update
    void Start()
    {
        if (leftBumper == null)
        {
            print("Cant find Left Bumper Controller");
        }

        if (rightBumper == null)
        {
            print("Cant find Right Bumper Controller");
        }

        if (ball == null)
        {
            print("Cant find Ball Controller");
        }

        if (leftScore == null)
        {
            print("Cant find Left Score");
        }

        if (rightScore == null)
        {
            print("Cant find Right Score");
        }

        leftScore.InitScore();
        rightScore.InitScore();

        StartCoroutine(StartRound());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// leftSideWin is true when the ball hits the right wall, so the left player, shown as player
    /// 1, scores.
    /// </summary>
    public void EndRound(bool leftSideWin)
    {
        // Input stays off until StartRound turns it back on, so the paddles are frozen during the
        // pause and after a win.
        ResetPositions();

        if (leftSideWin)
        {
            leftScore.IncrementScore();
            screenMessage.PlayerScores(1);
        }
        else
        {
            rightScore.IncrementScore();
            screenMessage.PlayerScores(2);
        }

        // Only an exact match ends the game: with targetScore 5, the fifth point shows the winner
        // and no new round is started.
        if (leftScore.GetCount == targetScore)
        {
            screenMessage.PlayerWins(1);
        }
        else if(rightScore.GetCount == targetScore)
        {
            screenMessage.PlayerWins(2);
        }
        else
        {
            StartCoroutine(StartRound());
        }
    }

    IEnumerator StartRound()
    {
        // The 0.8 second pause keeps the score message visible before RoundStart hides it, and the
        // serve follows 0.2 seconds later.
        yield return new WaitForSeconds(0.8f);
        screenMessage.RoundStart();
        yield return new WaitForSeconds(0.2f);
        DisableEnableInput(true);
        ball.StartDirection();
        
    }

    private void ResetPositions()
    {
        DisableEnableInput(false);
        leftBumper.ResetPos();
        rightBumper.ResetPos();
        ball.ResetPos();
    }

    private void DisableEnableInput(bool option)
    {
        leftBumper.DisableEnableInput(option);
        rightBumper.DisableEnableInput(option);
    }

    /// <summary>
    /// Reloading the active scene by name rebuilds every object, so scores and positions start
    /// fresh.
    /// </summary>
    public void RestartScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
