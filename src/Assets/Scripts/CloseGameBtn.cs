/*
 * Exits the running application through Application.Quit when QuitGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CloseGameBtn : MonoBehaviour
{
    public void QuitGame()
    {
        Application.Quit();
    }
}
