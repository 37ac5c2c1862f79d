using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource BackgroundMusic;
    public AudioSource CoinSound;
    public AudioSource BallRollingSound;
    public static AudioManager Instance { set; get; }

    private void Awake()
    {
        // Only the background AudioSource is kept across scene loads. This component itself is not
        // kept.
        DontDestroyOnLoad(BackgroundMusic);
    }
    private void Start()
    {
        // Instance is assigned in Start, so it is unset during other objects' Awake.
        Instance = this;
        Instance.BackgroundMusic.Play();
    }
}
