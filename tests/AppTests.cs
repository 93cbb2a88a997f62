/*
 * Runs the project's scripts inside the stub host and checks only their outward effects: log
 * lines, PlayerPrefs values, whether objects are active, and the active scene name. Most tests
 * begin with Scene.Fresh, whose returned list collects the log lines that the assertions search.
 * They then build objects with Scene.Make, Scene.Obj or Story helpers and advance time with
 * Host.Step or Scene.Seconds. The update-check tests point HttpClient.DefaultProxy at a local TCP
 * listener, so the test itself chooses the reply body the script receives.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Purchases, ads, links, share and analytics, the update check, timed scene changes, the FPS
// counter and the Play Games status.
public class AppTests
{
    /// <summary>
    /// OnPurchaseItem alone only logs an unpaid purchase; the ads save and the button stay
    /// unchanged until onPurchaseSuccess arrives.
    /// </summary>
    [Fact]
    public void PurchasesAreUnpaidSoNothingChangesUntilSuccessIsSent()
    {
        var log = Scene.Fresh();
        var iap = Scene.Make<IAP>();
        iap.adsbutton = Scene.Obj("adsbutton");
        Host.Step();
        iap.OnPurchaseItem();
        Host.Step();
        Assert.Contains("Enhance purchase ads_name unpaid", log);
        Assert.Contains("Enhance MenuButton Iap Ads Remove Started", log);
        Assert.Equal((0, true), (PlayerPrefs.GetInt("ads"), iap.adsbutton.activeSelf));
        // SendMessage delivers onPurchaseSuccess to every component on the object, the same way a
        // purchase callback would reach the script by name.
        iap.gameObject.SendMessage("onPurchaseSuccess");
        Host.Step();
        Assert.Equal((1, 9f, false), (PlayerPrefs.GetInt("ads"), PlayerPrefs.GetFloat("Play"), iap.adsbutton.activeSelf));

        Scene.Fresh();
        var menu = FightTests.Menu();
        var iap2 = Scene.Make<IAP2>();
        iap2.unlock = Scene.Obj("unlock");
        Host.Step();
        // No Host.Step follows the success message in this half, so unlocking Fightmode and
        // showing the menu's FightButton must happen inside the message call itself.
        iap2.OnPurchaseItem();
        Assert.Equal((0, true), (PlayerPrefs.GetInt("Fightmode"), iap2.unlock.activeSelf));
        iap2.gameObject.SendMessage("onPurchaseSuccess");
        Assert.Equal((1, false, true), (PlayerPrefs.GetInt("Fightmode"), iap2.unlock.activeSelf, menu.FightButton.activeSelf));
    }

    [Fact]
    public void CoinsRemoveAdsWhenThereAreEnough()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("CoinCount", 1500);
        Story.Level1();
        var iap = Scene.Make<IAP>();
        iap.adsbutton = Scene.Obj("adsbutton");
        iap.removeads = Scene.Obj("removeads");
        iap.notenough = Scene.Obj("notenough");
        iap.notenough.SetActive(false);
        Host.Step();
        // The two Coin calls place the price between the balances: 1500 only shows notenough and
        // leaves the coins, while 2500 leaves 500, so removal costs 2000.
        iap.remads();
        iap.Coin();
        Assert.Equal((true, 1500, 0), (iap.notenough.activeSelf, iap.theLevelManager.coinCount, PlayerPrefs.GetInt("ads")));
        iap.remadsclose();
        Assert.False(iap.removeads.activeSelf || iap.notenough.activeSelf);
        iap.theLevelManager.coinCount = 2500;
        iap.Coin();
        Assert.Equal(("500", 500, 1, 9f), (iap.theLevelManager.coinText.text, PlayerPrefs.GetInt("CoinCount"), PlayerPrefs.GetInt("ads"), PlayerPrefs.GetFloat("Play")));
        // The adsbutton is checked only after a frame, so hiding it may happen in the script's
        // Update rather than in Coin.
        Host.Step();
        Assert.False(iap.adsbutton.activeSelf);
    }

    [Fact]
    public void InterstitialsShowUntilAdsAreRemovedAndRewardsAreGranted()
    {
        var log = Scene.Fresh();
        var ads = Scene.Make<ads>();
        Host.Step();
        Assert.Contains("Enhance Advertisement Enhance onGameCompletion", log);
        ads.showRewardads();
        Assert.Contains("Enhance rewarded ad", log);
        Assert.Contains("Enhance Reward Story Video Tigger", log);

        // With ads already saved as 1 there is no completion interstitial, the banner is hidden
        // and the warning object is switched off.
        log = Scene.Fresh();
        PlayerPrefs.SetInt("ads", 1);
        Scene.Make<ads>();
        var fight = Scene.Make<adsFight>();
        fight.warn = Scene.Obj("warn");
        Host.Step();
        Assert.DoesNotContain("Enhance Advertisement Enhance onGameCompletion", log);
        Assert.Contains("Enhance banner hidden", log);
        Assert.False(fight.warn.activeSelf);
    }

    [Fact]
    public void AdNetworkStatesWalkFromLoadToShowAndRetryAfterAnError()
    {
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("CoinCount", 350);
        PlayerPrefs.SetInt("reward", 1);
        PlayerPrefs.SetInt("zedo", 1);
        Story.Level1();
        var ads = Scene.Make<ads1>();
        ads.rewardbox = Scene.Obj("rewardbox");
        ads.rewardbox.SetActive(false);
        // The first frame shows the reward box and moves zedo from 1 to 2; the WnE stub then needs
        // one more frame after loadAd before it reports 3.
        Host.Step();
        Assert.True(ads.rewardbox.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("zedo"));
        Host.Step();
        Assert.Contains("Enhance Advertisement Zedo Zedo OnOpen", log);
        Assert.Equal(2, PlayerPrefs.GetInt("zedo"));
        Host.Step();
        Assert.Equal(3, PlayerPrefs.GetInt("zedo"));

        // After zedo is set to 5 nothing changes for 19.9 seconds and by 20.1 seconds it is back
        // at 3, so the reload falls between those two times.
        PlayerPrefs.SetInt("zedo", 5);
        Scene.Seconds(19.9f);
        Assert.Equal(5, PlayerPrefs.GetInt("zedo"));
        Scene.Seconds(0.2f);
        Assert.Equal(3, PlayerPrefs.GetInt("zedo"));

        // The reward adds 100 coins (350 to 450), clears the reward save and hides the box after a
        // frame.
        ads.reward();
        Host.Step();
        Assert.Equal(("450", 450, 0, false), (ads.theLevelManager.coinText.text, PlayerPrefs.GetInt("CoinCount"), PlayerPrefs.GetInt("reward"), ads.rewardbox.activeSelf));
    }

    [Fact]
    public void MidLevelTriggerShowsTheAdThatZedoNames()
    {
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("zedo", 3);
        var player = Story.Level1();
        var mid = Story.Trigger<adsmid>(0.5f, 1);
        mid.thisg = Scene.Obj("thisg");
        Host.Step();
        // With zedo at 3 the trigger hides its object and shows the ad, which the WnE stub records
        // as zedo 4.
        Assert.False(mid.thisg.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("zedo"));
        PlayerPrefs.SetInt("zedo", 2);
        PlayerPrefs.SetInt("ads", 1);
        // The second trigger runs with ads removed and zedo at 2; the assertion checks only that
        // no ZedoNotLoaded line is logged.
        Story.Trigger<adsmid>(0.5f, 1).thisg = Scene.Obj();
        Host.Step();
        Assert.DoesNotContain("Enhance Advertisement Enhance ZedoNotLoaded PlayerMiddleTrigger", log);
    }

    [Fact]
    public void EverySecondStoryRespawnShowsAnAd()
    {
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("zedo", 3);
        Story.Level1();
        Scene.Make<ads1>().rewardbox = Scene.Obj("rewardbox");
        var level = Object.FindObjectOfType<LevelManager>();
        // Four respawns 1.1 seconds apart yield exactly two PlayerDeathTrigger ads, so one ad is
        // shown for every second respawn.
        for (int i = 0; i < 4; i++)
        {
            level.Respawn();
            Scene.Seconds(1.1f);
        }
        Assert.Equal(2, log.FindAll(line => line == "Enhance Advertisement Zedo Zedo PlayerDeathTrigger").Count);
        Assert.DoesNotContain("Enhance Advertisement Enhance ZedoNotLoaded PlayerDeathTrigger", log);
    }

    [Fact]
    public void LinksShareAndAnalyticsLogWhatTheyOpen()
    {
        var log = Scene.Fresh();
        // A fixed seed makes the banner choice the same on every run.
        Random.InitState(1);
        var more = Scene.Make<MoreGames>();
        more.ads1 = Scene.Obj();
        more.ads2 = Scene.Obj();
        more.ads3 = Scene.Obj();
        foreach (var banner in new[] { more.ads1, more.ads2, more.ads3 }) banner.SetActive(false);
        var stat = Scene.Make<inGameStat>();
        stat.PlaceHolder = "Level2";
        var l1 = Scene.Make<L1>();
        l1.Mode = "Story";
        l1.Level = "Level2";
        Host.Step();
        var shown = new[] { more.ads1, more.ads2, more.ads3 };
        Assert.Single(shown, b => b.activeSelf);
        // Exactly one banner is active, at index moreGamesAds - 1, so moreGamesAds runs from 1 to
        // 3.
        Assert.True(shown[(int)more.moreGamesAds - 1].activeSelf);
        more.MoreGame();
        Assert.Contains(log, l => l.StartsWith("OpenURL market://details?id="));
        Assert.Contains("Enhance GameMode Story Level2", log);
        Assert.Contains("Enhance InGameStat Level2 GameStarted", log);
        stat.end();
        Assert.Contains("Enhance InGameStat Level2 GameEnded", log);

        var share = Scene.Make<ShareAndRate>();
        share.OnAndroidTextSharingClick();
        // Sharing logs nothing at the moment of the call; the intent calls and the share event
        // appear only after a frame.
        Assert.DoesNotContain("Enhance MenuButton MoreGames Share", log);
        Host.Step();
        Assert.Contains("android.content.Intent.putExtra(android.content.Intent.EXTRA_SUBJECT, Hanuman Adventures Evolution) Call", log);
        Assert.Contains("currentActivity.startActivity(createChooser) Call", log);
        Assert.Contains("Enhance MenuButton MoreGames Share", log);
        share.RateUs();
        l1.update();
        Assert.Contains("OpenURL market://details?id=com.norrolin.ram", log);

        var shirts = Scene.Make<tshirt>();
        shirts.t8();
        Assert.Contains("OpenURL https://store.example/tshirt8", log);
        Assert.Contains("Enhance Tshirt8", log);
        shirts.skip();
        // The scene change requested by skip becomes active only at the end of the frame, hence
        // the step before the assertion.
        Host.Step();
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
    }

    // A local server that answers every request with body; the update request reaches it as the
    // HTTP proxy, so no other host is asked.
    static TcpListener Serve(string body)
    {
        // Port 0 lets the system choose a free port, read back from LocalEndpoint to build the
        // proxy address.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(async () =>
        {
            // Only one connection is accepted and answered, so each Serve covers a single request.
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            var buffer = new byte[4096];
            // The request is read once and not parsed; the reply is the same whatever was asked.
            await stream.ReadAsync(buffer, 0, buffer.Length);
            // Content-Length uses the character count, which matches the byte count because the
            // body is ASCII.
            var reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
            await stream.WriteAsync(reply, 0, reply.Length);
        });
        // DefaultProxy is process-wide and must be set before updateTrigger sends its request.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        return listener;
    }

    // Plays frames until the reply has loaded a scene or failed to parse, at most five seconds.
    static updateTrigger Check(string reply, System.Collections.Generic.List<string> log)
    {
        var server = Serve(reply);
        var check = Scene.Make<updateTrigger>();
        // At most 500 frames with a 10 ms sleep each gives about five seconds; the loop stops
        // early once a scene name is set or a FormatException is logged.
        for (int i = 0; i < 500 && SceneManager.GetActiveScene().name == "" && !log.Exists(l => l.StartsWith("FormatException")); i++)
        {
            Host.Step();
            System.Threading.Thread.Sleep(10);
        }
        server.Stop();
        return check;
    }

    [Fact]
    public void UpdateReplyOfOneLoadsTheUpdatePage()
    {
        var log = Scene.Fresh();
        Check("1", log);
        Assert.Equal("updatepage", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void UpdateReplyThatIsNotANumberLeavesUpdateAsItWas()
    {
        var log = Scene.Fresh();
        var check = Check("x", log);
        Assert.Contains(log, l => l.StartsWith("FormatException"));
        // A reply that is not a number leaves update at 0 and loads no scene.
        Assert.Equal((0, ""), (check.update, SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void WinLoadsItsLevelAfterTheWait()
    {
        Scene.Fresh();
        var win = Scene.Make<win>();
        win.levelToLoad = "Level3";
        // With a wait of 1 second, nothing has loaded at 0.9 seconds and Level3 has loaded by 1.1
        // seconds.
        win.waitToMove = 1;
        Scene.Seconds(0.9f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Scene.Seconds(0.2f);
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FpsShowsTheCeilingOfTheSmoothedRate()
    {
        Scene.Fresh();
        var fps = Scene.Make<fps>();
        fps.fpsText = Scene.Label();
        Host.Step();
        // The first frame reads exactly 600; after five seconds the value settles at 60, and 61 is
        // also accepted because the shown value is a ceiling.
        Assert.Equal("600", fps.fpsText.text);
        Scene.Seconds(5);
        Assert.InRange(int.Parse(fps.fpsText.text), 60, 61);
    }

    [Fact]
    public void PlayGamesStatusIsSuccessAboveZeroOnly()
    {
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.SuccessWithStale));
        // Zero and Timeout both count as failures; only the two success statuses pass.
        Assert.False(CommonTypesUtil.StatusIsSuccess((ResponseStatus)0));
        Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Timeout));
    }
}
