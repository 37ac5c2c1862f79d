/*
 * Runs Program.Main on scripted commands with console input and output redirected, after resetting
 * the prefs file and the static AudioManager.Instance, then checks the printed lines. Each command
 * adds one state line after any messages it prints, so tests index from the end: lines[^1] is the
 * state after the last command.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    // Level 1 loads at the end of the 41st frame after Play.
    const string InLevel = "click PlayBUtton, wait 41, ";

    /// <summary>
    /// Commands are written comma-separated and become one per line. Level is stored only above 1
    /// because GetInt already defaults it to 1.
    /// </summary>
    static string[] Play(string commands, int level = 1, int coins = 0)
    {
        File.Delete("PlayerPrefs.txt");
        AudioManager.Instance = null;
        if (level > 1) PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Coin", coins);
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader(commands.Replace(", ", "\n")));
        Program.Main();
        // TrimEnd drops the final newline, so the last element is a state line rather than an
        // empty string.
        return output.ToString().TrimEnd().Split('\n');
    }

    static Rotator[] Coins() => Object.FindObjectsOfType<Rotator>();

    [Fact]
    public void PlayLoadsTheSavedLevel()
    {
        // lines[0] is the click's animation message and lines[1] is its state. After 40 frames the
        // menu is still up, and the 41st frame ends with scene 1 loaded.
        var lines = Play("click PlayBUtton, wait 40, wait 1", coins: 7);
        Assert.Equal("LevelAnimator animation: LoadLevel", lines[0]);
        Assert.StartsWith("scene 0 | texts: Level 1 |", lines[2]);
        Assert.StartsWith("scene 1 | texts: 7, Level 1 | panels:  | ball (0.00, 0.00, 0.00) | sounds: music 1", lines[3]);
    }

    [Fact]
    public void MenuButtonsAndPlayPastTheLastLevel()
    {
        // Saved level 3 has no scene: Engine.Start got builders for indices 0 to 2 only, so the
        // load is reported and scene 0 stays.
        var lines = Play("click MoreGamesButton, click RateUs, click LeaderboardButton, click OpenShop, click ExitShop, click PlayBUtton, wait 50, click ExitGame, wait 1", 3);
        Assert.Equal("open https://example.com/games", lines[0]);
        Assert.Equal("open https://play.google.com/store/apps/details?id=com.example.ball", lines[2]);
        Assert.Equal("leaderboard shown", lines[4]);
        Assert.Contains("ShopPanel", lines[6]);
        Assert.Contains("panels:  |", lines[7]);
        Assert.Contains("couldn't be loaded", lines[^3]);
        Assert.StartsWith("scene 0 | texts: Level 3", lines[^1]);
    }

    [Theory]
    [InlineData("Up", "0.00, 0.00, 0.40")]
    [InlineData("Down", "0.00, 0.00, -0.40")]
    [InlineData("Left", "-0.40, 0.00, 0.00")]
    [InlineData("Right", "0.40, 0.00, 0.00")]
    public void ArrowsPushTheBall(string arrow, string position)
    {
        var lines = Play(InLevel + $"click {arrow}ButtonDown, wait 5, click {arrow}ButtonUp, wait 2");
        // lines[^3] is the state after the five frames, before the ButtonUp click and the two
        // frames that follow it.
        Assert.Contains(position + ") | sounds: music 1, coin, rolling", lines[^3]);
        Assert.Contains("coin |", lines[^1]);
    }

    [Fact]
    public void CoinIsTaken()
    {
        // The ball reaches the first coin's trigger at z 2.5, the count goes from 4 to 5, and the
        // particle spawns at that coin's z of 3.
        var lines = Play(InLevel + "click UpButtonDown, wait 13", coins: 4);
        Assert.StartsWith("scene 1 | texts: 5,", lines[^1]);
        Assert.EndsWith("Coin 5", lines[^1]);
        Assert.Equal(2, Coins().Length);
        Assert.Equal(3, GameObject.Find("CoinParticle(Clone)").transform.position.z);
    }

    [Fact]
    public void FallingEndsTheGame() =>
        Assert.Contains("GameoverPanel | ball none | sounds: music 0.02", Play(InLevel + "click LeftButtonDown, wait 150")[^1]);

    [Fact]
    public void FinishLoadsTheNextLevelAndAfterTheLastTheButtonsMoveNothing()
    {
        var lines = Play(InLevel + "click UpButtonDown, wait 60, click UpButtonDown, wait 30, click UpButtonUp, click LeftButtonDown, wait 30");
        Assert.Contains("Camera animation: LevelEnd", lines);
        Assert.StartsWith("scene 2 | texts: 6, Level 2 | panels:  | ball (0.00,", lines[^1]);
        Assert.EndsWith("Level 3 Coin 6", lines[^1]);
    }

    [Fact]
    public void PauseFreezesTheLevelUntilResumed()
    {
        var lines = Play(InLevel + "click UpButtonDown, click OnPauseButton, wait 20, click ResumeButton, wait 5");
        Assert.Contains("PausePanel | ball (0.00, 0.00, 0.00)", lines[^3]);
        Assert.Contains("panels:  | ball (0.00, 0.00, 0.60)", lines[^1]);
        // 9 is 90 degrees per second times five frames of 0.02 seconds, so the twenty paused
        // frames turned the coin by nothing.
        Assert.Equal(9, Coins()[0].transform.eulerAngles.z, 3);
    }

    [Fact]
    public void RestartAndHomeLeaveThePause()
    {
        var lines = Play(InLevel + "click LeftButtonDown, wait 150, click OnPauseButton, click RestartGame, wait 1, click UpButtonDown, wait 5, click OnPauseButton, click HomeButton", coins: 4);
        Assert.StartsWith("scene 1 | texts: 4, Level 1 | panels:  | ball (0.00, 0.00, 0.40) | sounds: music 1,", lines[^3]);
        Assert.StartsWith("scene 0", lines[^1]);
        // The predicate holds only for the first AudioSource on each object, and exactly one such
        // source must be playing.
        Assert.Single(Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying && s.GetComponent<AudioSource>() == s);
        Assert.Equal(1, Time.timeScale);
    }
}
