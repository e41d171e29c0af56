/*
 * Shows and hides the centre message, the overlay background and the play-again object. A score
 * shows only the text, a win also shows the overlay and the play-again object, and RoundStart
 * hides all three, including once at Start.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ScreenMessage : MonoBehaviour
{

    public TextMeshProUGUI message;
    public Image overlayBackground;
    public GameObject playAgain;


    // Start is called before the first frame update
    void Start()
    {
        RoundStart();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayerWins(int player)
    {
        message.enabled = true;
        overlayBackground.enabled = true;
        message.text = "PLAYER " + player + " WINS!";
        playAgain.SetActive(true);
    }

    /// <summary>
    /// The overlay and play-again object are left as they are, so only the text appears between
    /// rounds.
    /// </summary>
    public void PlayerScores(int player)
    {
        message.enabled = true;
        message.text = "PLAYER " + player + " SCORES";
    }

    public void RoundStart()
    {
        message.enabled = false;
        playAgain.SetActive(false);
        overlayBackground.enabled = false;
    }
}
