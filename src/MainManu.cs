/*
 * Drives the main menu. It shows the saved level number, and its buttons play a coin sound, run a
 * transition animation and load the saved level's scene, or open the leaderboard, external pages
 * or the shop panel, or quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainManu : MonoBehaviour
{
    public Animator LevelAnimator;
    public Text LevelText;
    public GameObject ShopPanel;
    [Space]
    [Header("Basic Info")]
    public string PackageName;
    public string MoreGameLink;
    
    void Start()
    {
        LevelText.text = "Level " + PlayerPrefs.GetInt("Level", 1);
    }
    public void PlayBUtton()
    {
        AudioManager.Instance.CoinSound.Play();
        StartCoroutine(PlayGame());
    }

    IEnumerator PlayGame()
    {
        LevelAnimator.SetTrigger("LoadLevel");
        // The 0.8 second wait gives the LoadLevel animation time to play before the scene changes.
        yield return new WaitForSeconds(0.8f);
        // The saved Level is used directly as a build index, so level 3 loads scene 3. This
        // matches UIManager, which labels levels by build index and treats scene 0 as home.
        SceneManager.LoadScene(PlayerPrefs.GetInt("Level", 1));
    }

    public void LeaderboardButton()
    {   
        Social.ShowLeaderboardUI();
    }

    public void MoreGamesButton()
    {
        Application.OpenURL(MoreGameLink);
    }
    public void RateUs()
    {
        // Opens the store listing built from PackageName.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + PackageName);
    }

    public void OpenShop()
    {   
        ShopPanel.SetActive(true);
    }
    public void ExitShop()
    {
        ShopPanel.SetActive(false);
    }
    public void ExitGame()
    {
        Application.Quit();
    }


  
}
