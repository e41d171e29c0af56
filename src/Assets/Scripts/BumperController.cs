using UnityEngine;

public class BumperController : MonoBehaviour
{
    private string inputAxis;

    private float speed = 15f;
    private float yRange = 3.65f;

    /// <summary>
    /// Multiplies movement: 0 freezes the bumper, 1 allows input. It starts at 0, so bumpers stay
    /// still until GameController enables input.
    /// </summary>
    private int inputDisabler;

    // Start is called before the first frame update
    void Start()
    {
        // A bumper at exactly x = 0 gets no input axis.
        if(transform.position.x > 0)
        {
            inputAxis = "RightBumperVert";
        }else if(transform.position.x < 0)
        { 
            inputAxis = "LeftBumperVert"; 
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * Time.deltaTime * Input.GetAxis(inputAxis) * speed * inputDisabler); //Move bumper vertically, Time.deltaTime makes sure that movement is frame independent
        // Clamped after moving so y always stays within ±3.65.
        transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, -yRange, yRange)); //Clamps to not go outside limits set by yRange
    }

    public void ResetPos()
    {
        transform.position = new Vector3(transform.position.x, 0);
    }

    public void DisableEnableInput(bool option)
    {
        if (!option)
        {
            inputDisabler = 0;
        }
        else { inputDisabler = 1; }
    }
}
