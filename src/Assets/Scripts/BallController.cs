using UnityEngine;

public class BallController : MonoBehaviour
{

    public float startingSpeed = 15f;
    private float actualSpeed;
    public float incrementSpeedBy = 0.5f; 
     
    // Start is called before the first frame update
    void Start()
    {
        actualSpeed = startingSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetPos()
    {
        rb.velocity = new Vector2(0, 0);
        actualSpeed = startingSpeed;
        transform.position = new Vector3(0, 0);
    }

    public void StartDirection()
    {
        float randomNum = Random.Range(0f, 1f);
        // Above 0.5 goes right, otherwise left; the else-if condition is always true when reached.
        if (randomNum > 0.5f)
        {
            rb.velocity = Vector2.right * actualSpeed;
        }
        else if (randomNum <= 0.5f)
        {
            rb.velocity = -Vector2.right * actualSpeed;
        }
    }

    /// <summary>
    /// Ball offset from bumper centre as a fraction of bumper height. Example: 0.5 above centre on
    /// a bumper 2 tall gives 0.25.
    /// </summary>
    private float hitFactor(Vector2 ballPos, Vector2 bumperPos, float bumperHeight) //calculate position ball hits bumper (top, middle, bottom).
    {
        return (ballPos.y - bumperPos.y) / bumperHeight;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.name == "LeftBumper")
        {
            paddleHit.Play();
            float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y); //variable y value based on where on the bumper the ball hits.
            // Normalizing keeps speed equal to actualSpeed whatever the angle. Example: (1, 0.5)
            // becomes about (0.89, 0.45).
            Vector2 dir = new Vector2(1, y).normalized; //direction of movement, x to the right, y proportional to hitfactor. Normalize makes vector between 0 and 1.
            // Speed grows 0.5 per paddle hit and only ResetPos lowers it again.
            actualSpeed += incrementSpeedBy;
            rb.velocity = dir * actualSpeed;
            
        }

        if (col.gameObject.name == "RightBumper")
        {
            paddleHit.Play();
            float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y);
            Vector2 dir = new Vector2(-1, y).normalized;
            actualSpeed += incrementSpeedBy;
            rb.velocity = dir * actualSpeed;
        }

        if(col.gameObject.name == "TopWall" || col.gameObject.name == "BottomWall")
        {
            wallHit.Play();
        }

        if (col.gameObject.name == "LeftWall")
        {
            // Ball reaching the left wall means the right side scores.
            gameController.EndRound(false);
        }

        if (col.gameObject.name == "RightWall")
        {
            gameController.EndRound(true);
        }
    }

    public Rigidbody2D rb;
    public GameController gameController;
    public AudioSource wallHit;
    public AudioSource paddleHit;
}
