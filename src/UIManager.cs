/*
 * Runs the in-level UI. Awake registers this object as Instance, hides the game over and pause
 * panels, and shows the saved coin count. Player then calls it to update coins or show game over.
 * Its buttons pause by setting the time scale to zero, resume, restart the scene, advance to the
 * next build index, or return to scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance { get; set; }

    [Header("Texts")]
    private TextMeshPro LevelText;
    public Text CoinText;
    
    [Space]
    [Header("GamePanels")]
    public GameObject GameoverPanel;
    public GameObject PausePanel;

     

    private void Awake()
    {
        Instance = this;
        GameoverPanel.SetActive(false);
        PausePanel.SetActive(false);

        // The level label is found by the object name "TextMeshPro".
        LevelText = GameObject.Find("TextMeshPro").GetComponent<TextMeshPro>();
        CoinText.text = PlayerPrefs.GetInt("Coin", 0).ToString();
    }
    private void Start()
    {
        // The label uses the build index, the same numbering as the saved Level key.
        LevelText.SetText("Level " + SceneManager.GetActiveScene().buildIndex);
         
    }

    public void RestartGame()
    {
        GameManager.isGameStart = false;
        // Time.timeScale is global and survives scene loads, so it is reset here. Otherwise a
        // restart from the pause panel would load a frozen scene.
        Time.timeScale = 1f;

        AudioManager.Instance.BackgroundMusic.volume = 1;
        AudioManager.Instance.BackgroundMusic.Play();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
         
    }

    public void LevelComplete()
    {
        StartCoroutine(OnLevelComplete());
    }
    IEnumerator OnLevelComplete()
    {
        // WaitForSeconds counts scaled time, so this delay only passes while timeScale is above
        // zero.
        yield return new WaitForSeconds(0.5f);
        // The next level is simply the next scene in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void UpdateCoin(int coin)
    {
        CoinText.text = coin.ToString();
    }
    public void OnPauseButton()
    {
        Time.timeScale = 0;
        PausePanel.SetActive(true);
    }

    public void ResumeButton()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }
    public void HomeButton()
    {
        AudioManager.Instance.BackgroundMusic.volume = 1;
        GameManager.isGameStart = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }
    public void Gameover()
    {
        // Game over lowers the music to 0.02 instead of stopping it. Restart and Home set the
        // volume back to 1.
        AudioManager.Instance.BackgroundMusic.volume = 0.02f;
        GameoverPanel.SetActive(true);
    }
}
