using UnityEngine;

public class Sound : MonoBehaviour
{
    public AudioSource BackGroundSound;
    public AudioSource CoinSound;
    public static Sound instance { set; get; }

    private void Awake()
    {
        // Only the background AudioSource is kept across scene loads. This component itself is not
        // kept.
        DontDestroyOnLoad(BackGroundSound);
    }
    private void Start()
    {
        // Instance is assigned in Start, so it is unset during other objects' Awake.
        instance = this;
        instance.BackGroundSound.Play();
    }
}
