/*
 * Checks the loading screen and the start page's Main menu: the PlayerPrefs they seed, the ad keys
 * open and zedo, and the scenes their buttons load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LoadingSeedsSavesThenLoadsItsLevel()
    {
        Scene.Fresh();
        var loading = Scene.Make<Loading>();
        loading.LevelToload = "StartPage";
        Host.Step();
        // The first step writes open 1 and zeroes zedo and reward; the level loads between 1.9 and
        // 2.1 s later, and until then the active scene name is empty.
        Assert.Equal((1, 0, 0), (PlayerPrefs.GetInt("open"), PlayerPrefs.GetInt("zedo", 9), PlayerPrefs.GetInt("reward", 9)));
        Scene.Seconds(1.9f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Scene.Seconds(0.2f);
        Assert.Equal("StartPage", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingStartsTheAdSdkOnceOpenIsTwo()
    {
        Scene.Fresh();
        // With open 2 the first step moves zedo from 0 to 1.
        PlayerPrefs.SetInt("open", 2);
        PlayerPrefs.SetInt("zedo", 0);
        Scene.Make<Loading>().LevelToload = "StartPage";
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("zedo"));
    }

    /// <summary>
    /// Reward starts hidden so the first step can be seen turning it on.
    /// </summary>
    static Main MainMenu(bool debug)
    {
        var main = Scenes.StartPage();
        main.Reward.SetActive(false);
        main.debug = debug;
        return main;
    }

    [Fact]
    public void MainMenuSeedsSavesStartsAdsAndNavigates()
    {
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("CoinCount", 350);
        PlayerPrefs.SetInt("open", 1);
        var main = MainMenu(debug: false);
        Host.Step();
        Assert.True(main.Reward.activeSelf);
        Assert.False(main.debugger.activeSelf);
        // The saved coins are kept, while exp, Fightmode, day, ScoreCount and Play get their first
        // values.
        Assert.Equal((0, 350, 1, 1, 0), (PlayerPrefs.GetInt("exp", 9), PlayerPrefs.GetInt("CoinCount"), PlayerPrefs.GetInt("Fightmode"), PlayerPrefs.GetInt("day"), PlayerPrefs.GetInt("ScoreCount", 9)));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Play"));
        // open 1 started the SDK (zedo 1) and wrote open 2; the next frame turns zedo 1 into a loaded ad.
        Assert.Equal(2, PlayerPrefs.GetInt("open"));
        Host.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("zedo"));

        // newGame swaps the game select panel for newGames; runTime loads RunnerMode and logs its
        // button.
        main.newGame();
        Assert.True(main.newGames.activeSelf);
        Assert.False(main.GamesSelect.activeSelf);
        main.runTime();
        Host.Step();
        Assert.Equal("RunnerMode", SceneManager.GetActiveScene().name);
        Assert.Contains("Enhance MenuButton RunnerMode RunPage", log);
    }

    [Fact]
    public void MainMenuDebugShowsSavesAndDeleteClearsThem()
    {
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("zedo", 4);
        PlayerPrefs.SetInt("open", 2);
        var main = MainMenu(debug: true);
        Host.Step();
        Assert.True(main.debugger.activeSelf);
        // In debug the panel shows the zedo and open keys; after deleltekey CoinCount is gone, and
        // quit logs Quit.
        Assert.Equal(("zedo 4", "open 2"), (main.zedo.text, main.open.text));
        main.deleltekey();
        Assert.False(PlayerPrefs.HasKey("CoinCount"));
        main.quit();
        Assert.Contains("Quit", log);
    }
}
