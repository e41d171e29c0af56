using UnityEngine;
using TMPro;

public class ScoreCounter : MonoBehaviour
{
    public TextMeshProUGUI text;
    private int counter;

    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame, so a changed counter shows on the next frame without further calls.
        text.text = counter + "";
    }

    public void InitScore()
    {
        counter = 0;
    }

    public void IncrementScore()
    {
        counter++;
    }

    public int GetCount
    {
        get { return counter; }
    }
}
