using System.IO;
using UnityEngine;
using Xunit;

// Each test plays the example: typed commands in, printed lines and saved values out.
public class GameTests
{
    // Level 1 loads at the end of the 41st frame after Play.
    const string InLevel = "click PlayBUtton, wait 41, ";

    static string[] Play(string commands, int level = 1, int coins = 0)
    {
        File.Delete("PlayerPrefs.txt");
        if (level > 1) PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Coin", coins);
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader(commands.Replace(", ", "\n")));
        Program.Main();
        return output.ToString().TrimEnd().Split('\n');
    }

    [Fact]
    public void PlayLoadsTheSavedLevel()
    {
        var lines = Play("click PlayBUtton, wait 40, wait 1", coins: 7);
        Assert.Equal("LevelAnimator animation: LoadLevel", lines[0]);
        Assert.StartsWith("scene 0 | texts: Level 1 |", lines[2]);
        Assert.StartsWith("scene 1 | texts: 7, Level 1 | panels:  | ball (0.00, 0.00, 0.00) | sounds: music 1", lines[3]);
    }

    [Fact]
    public void MenuButtonsAndPlayPastTheLastLevel()
    {
        var lines = Play("click MoreGamesButton, click RateUs, click LeaderboardButton, click OpenShop, click ExitShop, click PlayBUtton, wait 50, click ExitGame, wait 1", 3);
        Assert.Equal("open https://example.com/games", lines[0]);
        Assert.Equal("open https://play.google.com/store/apps/details?id=com.example.ball", lines[2]);
        Assert.Equal("leaderboard shown", lines[4]);
        Assert.Contains("ShopPanel", lines[6]);
        Assert.Contains("panels:  |", lines[7]);
        Assert.Contains("couldn't be loaded", lines[^3]);
        Assert.StartsWith("scene 0 | texts: Level 3", lines[^1]);
    }
}
