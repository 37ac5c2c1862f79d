/*
 * Keeps one audio holder alive across scene loads. Start publishes it as Instance and starts the
 * background music, and other scripts play, stop or change the volume of its sources through
 * Instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource BackgroundMusic;
    public AudioSource CoinSound;
    public AudioSource BallRollingSound;
    public static AudioManager Instance { set; get; }

    private void Awake()
    {
        // A menu loaded again finds Instance set and removes its copy.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(BackgroundMusic);
        DontDestroyOnLoad(this);
    }
    private void Start()
    {
        Instance = this;
        Instance.BackgroundMusic.Play();
    }
}
