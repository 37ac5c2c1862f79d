/*
 * Moves the ball from the on-screen direction flags and reacts to what it touches. Update reads
 * input into isBallMove, MoveX and MoveZ, keeps the rolling sound in step, and checks for a fall.
 * FixedUpdate then turns those values into force. Coin pickups update the saved total and the UI,
 * and reaching Finish stops play, saves the next level and starts the camera's end animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    private Rigidbody rb;
    private Animator CameraAnimator;

    public float Speed = 100;
    private int coin;

    private bool isBallMove;
    private float MoveX;
    private float MoveZ;


    void Awake()
    {
        coin = PlayerPrefs.GetInt("Coin", 0);
        rb = GetComponent<Rigidbody>();
        // The camera is found by the object name "Camera", so renaming that object breaks this
        // lookup.
        CameraAnimator = GameObject.Find("Camera").GetComponent<Animator>();
    }
    void Update()
    {
        BallMovingSoundManager();
        FallingCheck();
        Controller();
    }
    private void FixedUpdate()
    {
        BallMove();
    }

    void BallMovingSoundManager()
    {
        if (isBallMove && !AudioManager.Instance.BallRollingSound.isPlaying)
        {
            AudioManager.Instance.BallRollingSound.Play();
        }
        else if (!isBallMove)
        {
            AudioManager.Instance.BallRollingSound.Stop();
        }
    }

    void FallingCheck()
    {
        // Dropping below a height of -20 counts as falling off. The ball is removed and the game
        // over panel is shown.
        if (transform.position.y < -20)
        {
            Destroy(gameObject);
            UIManager.Instance.Gameover();
        }
    }

    void Controller()
    {
        // Input is read only while GameManager.isGameStart is set. Otherwise the last MoveX and
        // MoveZ values stay as they were.
        if (GameManager.isGameStart)
        {
            // The checks run in order, so only one button counts per frame. Up wins over down,
            // down over left, and left over right.
            if (PlayerInput.isUpButtonDown)
            {
                isBallMove = true;
                MoveZ = 1;
            }
            else if (PlayerInput.isDownButtonDown)
            {
                isBallMove = true;
                MoveZ = -1;
            }
            else if (PlayerInput.isLeftButtonDown)
            {
                isBallMove = true;
                MoveX = -1;
            }
            else if (PlayerInput.isRightButtonDown)
            {
                isBallMove = true;
                MoveX = 1;
            }
            else
            {
                isBallMove = false;
                MoveX = 0;
                MoveZ = 0;
            }
        }
       
    }

    void BallMove()
    {
        Vector3 dir = new Vector3(MoveX, 0, MoveZ);
        // VelocityChange ignores mass. Inside FixedUpdate, Time.deltaTime is the fixed step, so
        // with Speed 100 and a 0.02 step each physics step adds 2 units per second of velocity.
        rb.AddForce(dir * Speed * Time.deltaTime, ForceMode.VelocityChange);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Coin")
        {
            Destroy(other.gameObject);

            coin++;
            UIManager.Instance.UpdateCoin(coin);
            AudioManager.Instance.CoinSound.Play();
            // The coin total is saved on each pickup, so it persists even if the level is never
            // finished.
            PlayerPrefs.SetInt("Coin", coin);
            GameManager.Instance.GenCoinParticle(other.transform.position);
        }

        if (other.tag == "Finish")
        {
            // The incremented Level is what the menu loads, and shows, the next time it runs.
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level", 1) + 1);
            GameManager.isGameStart = false;
            CameraAnimator.SetTrigger("LevelEnd");
        }
    }
}
