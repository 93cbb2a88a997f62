/*
 * Exercises the level flow around the player: coins and score saved in PlayerPrefs, damage, death
 * and respawn, shield and kill plane, paid upgrades, the inventory and pause screens, music
 * muting, level end and the tutorial. Most tests call Scene.Fresh and seed PlayerPrefs before
 * Story.Level1, then place triggers near the player or call manager and canvas methods directly.
 * Manager looks up the LevelManager each time it is read, so it finds the one built by the current
 * test. Checks read texts, active flags, Time.timeScale, saved keys and the active scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoryTests
{
    static LevelManager Manager => Object.FindObjectOfType<LevelManager>();

    [Fact]
    public void CoinsAndScoreAddToTheSavedCounts()
    {
        Scene.Fresh();
        // The saved counts are set before Level1, and the manager is expected to show them: 40
        // coins and a score of 7.
        PlayerPrefs.SetInt("CoinCount", 40);
        PlayerPrefs.SetInt("ScoreCount", 7);
        Story.Level1();
        Assert.Equal(("40", "7"), (Manager.coinText.text, Manager.scoreText.text));
        // The coin at (0.5, 1) overlaps the player's box centred at (0, 0.95), so one step
        // collects it. That gives 40 + 5 = 45, both shown and saved; the coin hides, and a clone
        // of the coinHud prefab appears.
        var coin = Story.Trigger<Coin>(0.5f, 1);
        coin.coinValue = 5;
        coin.coinHud = Host.Prefab("coinHud");
        Host.Step();
        Assert.Equal(("45", 45), (Manager.coinText.text, PlayerPrefs.GetInt("CoinCount")));
        Assert.False(coin.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("coinHud(Clone)"));
        // AddScore also writes the result to PlayerPrefs: 7 + 20 = 27.
        Manager.AddScore(20);
        Assert.Equal(("27", 27), (Manager.scoreText.text, PlayerPrefs.GetInt("ScoreCount")));
    }

    [Fact]
    public void DamageKnocksBackThenDeathRespawnsAtTheCheckpointWithResetObjects()
    {
        Scene.Fresh();
        // The crate's starting position, (8, 3, 0), is what respawn must put back.
        var crate = Scene.Make<ResetonRespawn>("crate");
        crate.transform.position = new Vector3(8, 3, 0);
        var player = Story.Level1();
        // The spike overlaps the player like the coin above. Damage of 30 takes health from 100 to
        // 70 and the health bar's x scale to 70 / 100 = 0.7, and it knocks the player back at -3
        // on x.
        var spike = Story.Trigger<HurtPlayer>(0.5f, 1);
        spike.damageToGive = 30;
        spike.hurthud = Host.Prefab("hurthud");
        spike.hudposition = spike.transform;
        Host.Step(2);
        Assert.Equal(70f, Manager.healthCount);
        Assert.Equal(0.7f, Manager.HealthBar.transform.localScale.x, 3);
        Assert.Equal(-3f, player.myRigidbody.velocity.x);
        // A second hit straight away is ignored during the one-second invincibility that
        // Story.Player sets.
        Manager.HurtPlayer(30);
        Assert.Equal(70f, Manager.healthCount);

        // A checkpoint2 zone is placed over the player. The crate is then moved and hidden, so the
        // respawn must restore both.
        Story.Zone(0, 1, "checkpoint2");
        crate.transform.position = new Vector3(-5, -5, 0);
        crate.gameObject.SetActive(false);
        // Waiting out the invincibility first lets the 80 damage land. 70 - 80 drops below zero,
        // so the player dies and the camera goes to State 2.
        Scene.Seconds(1);
        Manager.HurtPlayer(80);
        Host.Step();
        Assert.True(player.die);
        Assert.Equal(2, Object.FindObjectOfType<CameraController>().State);
        // After waitToRespawn, 1 s, the player is back at (0, 4) with full health, and the crate
        // is active at its first position.
        Scene.Seconds(1);
        Assert.Equal((0f, 4f), (player.transform.position.x, player.transform.position.y));
        Assert.Equal(100f, Manager.healthCount);
        Assert.True(crate.gameObject.activeSelf);
        Assert.Equal(new Vector3(8, 3, 0), crate.transform.position);
        // Health is capped at 100, however much is given.
        Manager.GiveHealth(500);
        Assert.Equal(100f, Manager.healthCount);
    }

    [Fact]
    public void ShieldBlocksHurtAndAKillPlaneRespawnsAtOnce()
    {
        Scene.Fresh();
        var player = Story.Level1();
        // Shield is held for two steps before the hazard appears, and the hurt trigger then leaves
        // health at 100.
        Input.PressButton("shield");
        Host.Step(2);
        var spike = Story.Trigger<HurtPlayerObject>(0.5f, 1);
        spike.damageToGive = 30;
        Host.Step(2);
        Assert.Equal(100f, Manager.healthCount);

        // A KillPlane zone over the player sends it to respawnPosition, x = -4, within 1.1 s.
        player.respawnPosition = new Vector3(-4, 1, 0);
        Story.Zone(0, 1, "KillPlane");
        Scene.Seconds(1.1f);
        Assert.Equal(-4f, player.transform.position.x);
    }

    [Fact]
    public void UpgradesCost500AndDoubleUpTo32()
    {
        Scene.Fresh();
        // The test starts with 1100 coins and a saved shoot level of 2. Each shoot() costs 500 and
        // doubles the level: 1100 to 600 with level 4 and text 4X, then 600 to 100 with level 8.
        // The third call has too few coins, changes nothing and shows nocoin.
        PlayerPrefs.SetInt("CoinCount", 1100);
        PlayerPrefs.SetInt("currentload", 2);
        Story.Level1();
        Manager.shoot();
        Assert.Equal((600, "4X", 4), (Manager.coinCount, Manager.shootText.text, PlayerPrefs.GetInt("currentload")));
        Manager.shoot();
        Manager.shoot();
        Assert.Equal((100, 8), (Manager.coinCount, PlayerPrefs.GetInt("currentload")));
        Assert.True(Manager.nocoin.activeSelf);

        // Explode doubles from 16 to 32, at which level its button is hidden.
        Manager.coinCount = 600;
        PlayerPrefs.SetInt("currentload2", 16);
        Manager.explode();
        Assert.Equal(("32X", false), (Manager.explodeText.text, Manager.explodebutton.activeSelf));
    }

    [Fact]
    public void InventoryGivesLevel2OnceLevel1IsDone()
    {
        Scene.Fresh();
        var inventory = Scene.Make<inventory>();
        // Before Level1 is marked done, shoot and explode save nothing. Once Level1 is 1, each
        // sets its level to 2.
        inventory.shoot();
        inventory.explode();
        Assert.False(PlayerPrefs.HasKey("currentload") || PlayerPrefs.HasKey("currentload2"));
        PlayerPrefs.SetInt("Level1", 1);
        inventory.shoot();
        inventory.explode();
        Assert.Equal((2, 2), (PlayerPrefs.GetInt("currentload"), PlayerPrefs.GetInt("currentload2")));

        // Now the explode upgrade starts, and its meter drains again.
        PlayerPrefs.SetInt("CoinCount", 600);
        var player = Story.Level1();
        // 600 coins pay for one explode upgrade, from level 2 to 4.
        Manager.explode();
        Assert.Equal(4, PlayerPrefs.GetInt("currentload2"));
        // After hit3 is pressed and 26 s pass, ButtonControl's state2 reads 0.
        Input.PressButton("hit3");
        Scene.Seconds(26);
        Assert.Equal(0f, Object.FindObjectOfType<ButtonControl>().state2);
    }

    /// <summary>
    /// A canvas with every page and button it switches, plus the scene names that RestartName,
    /// levelSelect and MainMenu load.
    /// </summary>
    static canvas Canvas()
    {
        var canvas = Scene.Make<canvas>();
        canvas.PausePage = Scene.Obj("PausePage");
        canvas.InventoryPage = Scene.Obj("InventoryPage");
        canvas.touchbutton = Scene.Obj("touchbutton");
        canvas.hudbutton = Scene.Obj("hudbutton");
        canvas.muteon = Scene.Obj("muteon");
        canvas.muteoff = Scene.Obj("muteoff");
        canvas.DebugEnding = Scene.Obj("DebugEnding");
        canvas.RestartName = "Level1";
        canvas.levelSelect = "Map";
        canvas.MainMenu = "StartPage";
        return canvas;
    }

    [Fact]
    public void InventoryPageShowsSavedLevelsAndRefillsHealth()
    {
        Scene.Fresh();
        // Saved levels of 4 and 32, and one stored health refill.
        PlayerPrefs.SetInt("currentload", 4);
        PlayerPrefs.SetInt("currentload2", 32);
        PlayerPrefs.SetInt("health", 1);
        var player = Story.Level1();
        var canvas = Canvas();
        Host.Step();
        Manager.healthCount = 10;
        // Opening the inventory stops time and movement and fills the texts from the saved levels.
        // shootbutton stays shown, while explode, at 32, is hidden.
        canvas.openInventory();
        Assert.Equal((0f, false), (Time.timeScale, player.canMove));
        Assert.Equal(("4X", "32X"), (Manager.shootText.text, Manager.explodeText.text));
        Assert.Equal((true, false), (Manager.shootbutton.activeSelf, Manager.explodebutton.activeSelf));
        // healtup spends the stored refill: health goes to 100, the saved count from 1 to 0, and
        // time resumes. With no refill left, a second try leaves the game paused.
        canvas.healtup();
        Assert.Equal((1f, 100f, 0), (Time.timeScale, Manager.healthCount, PlayerPrefs.GetInt("health")));
        canvas.openInventory();
        canvas.healtup();
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTimeAndMuteSavesTheChoice()
    {
        var log = Scene.Fresh();
        var player = Story.Level1();
        var canvas = Canvas();
        Host.Step();
        Assert.True(Manager.levelMusic.isPlaying);
        // Pausing stops time and movement, hides the HUD, and writes a pause line to the collected
        // log.
        canvas.openPause();
        Assert.Equal((0f, false, false), (Time.timeScale, player.canMove, canvas.hudbutton.activeSelf));
        Assert.Contains("Enhance Advertisement Enhance onGamePause", log);
        // A respawn started while paused still leaves the camera in State 2 after three seconds of
        // steps.
        Manager.Respawn();
        Scene.Seconds(3);
        Assert.Equal(2, Object.FindObjectOfType<CameraController>().State);
        canvas.ResumeGame();
        Assert.Equal((1f, true, true), (Time.timeScale, player.canMove, canvas.touchbutton.activeSelf));

        // Muting saves music = 1, stops the level music and shows muteon. Unmuting saves 0, plays
        // the music again and shows muteoff.
        canvas.muteOffButtonClick();
        Assert.Equal((1, false, true), (PlayerPrefs.GetInt("music"), Manager.levelMusic.isPlaying, canvas.muteon.activeSelf));
        canvas.muteOnButtonClick();
        Assert.Equal((0, true, true), (PlayerPrefs.GetInt("music"), Manager.levelMusic.isPlaying, canvas.muteoff.activeSelf));

        canvas.openPause();
        // Level select from the pause screen resets time to 1, and after a step the active scene
        // is Map.
        canvas.LevelSelect();
        Host.Step();
        Assert.Equal((1f, "Map"), (Time.timeScale, SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void StartFollowsTheSavedMusicAndPausedScreenResumes()
    {
        Scene.Fresh();
        // A saved music value of 1 makes the level start silent, with muteon shown.
        PlayerPrefs.SetInt("music", 1);
        var player = Story.Level1();
        var canvas = Canvas();
        var paused = Scene.Make<PausedScreen>();
        paused.thePauseScreenl = Scene.Obj("pause");
        paused.mainMenu = "StartPage";
        Host.Step();
        Assert.Equal((false, true), (Manager.levelMusic.isPlaying, canvas.muteon.activeSelf));
        // PausedScreen freezes time, then resumes it with music on and its screen hidden. exit
        // loads mainMenu after a step.
        paused.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        paused.ResumeGame();
        Assert.Equal((1f, true, false), (Time.timeScale, Manager.levelMusic.isPlaying, paused.thePauseScreenl.activeSelf));
        paused.exit();
        Host.Step();
        Assert.Equal("StartPage", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Builds a level-end trigger at (3, 1), to the right of the player, with its result panels
    /// hidden and a stat object set to Level1. reward chooses the rewarded path.
    /// </summary>
    static LevelEnd End(float reward)
    {
        var end = Story.Trigger<LevelEnd>(3, 1);
        end.endStart = Scene.Obj("endStart");
        end.endSuccess = Scene.Obj("endSuccess");
        end.TouchButton = Scene.Obj("TouchButton");
        end.hudbutton = Scene.Obj("hudbutton");
        end.LevelCompletionimage = Scene.Obj("LevelCompletionimage");
        end.Achievementbutton = Scene.Obj("Achievementbutton");
        end.score = Scene.Obj("score");
        foreach (var panel in new[] { end.endSuccess, end.LevelCompletionimage, end.Achievementbutton, end.score }) panel.SetActive(false);
        end.hitSound = end.gameObject.AddComponent<AudioSource>();
        end.ncoinText = Scene.Label();
        end.nscoreText = Scene.Label();
        end.leveltoUnlock = "Level1";
        end.levelToLoad = "Level2";
        end.waitToMove = 1;
        end.reward = reward;
        Scene.Make<inGameStat>().PlaceHolder = "Level1";
        return end;
    }

    [Fact]
    public void LevelEndStopsThePlayerSavesTheUnlockAndCountsTheTally()
    {
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("CoinCount", 6);
        PlayerPrefs.SetInt("ScoreCount", 4);
        var player = Story.Level1();
        var end = End(0);
        Host.Step();
        // Moving the player to x = 3 puts it inside the end trigger.
        player.transform.position = new Vector3(3, 0.95f, 0);
        Host.Step();
        // Reaching the end swaps endStart for endSuccess, logs a GameEnded line for Level1, stops
        // movement and camera follow, marks Level1 as 1 and leaves coins at 6.
        Assert.Equal((false, true), (end.endStart.activeSelf, end.endSuccess.activeSelf));
        Assert.Contains("Enhance InGameStat Level1 GameEnded", log);
        Assert.Equal((false, false), (player.canMove, Object.FindObjectOfType<CameraController>().followTarget));
        Assert.Equal((6, 1), (PlayerPrefs.GetInt("CoinCount"), PlayerPrefs.GetInt("Level1")));
        // After waitToMove, the completion image and score show, and a few steps later the tally
        // reads the saved 6 and 4.
        Scene.Seconds(1);
        Assert.True(end.LevelCompletionimage.activeSelf && end.score.activeSelf);
        Host.Step(3);
        Assert.Equal(("6", "4"), (end.ncoinText.text, end.nscoreText.text));
        // nextlevel loads levelToLoad, which is Level2 here.
        end.nextlevel();
        Host.Step();
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RewardedLevelEndWaitsForTheClaim()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var end = End(1);
        Host.Step();
        // The end coroutine is started directly rather than by walking into the trigger.
        end.gameObject.SendMessage("LevelEndCo");
        Scene.Seconds(1);
        // With a reward, the achievement button waits and the score stays hidden until claim()
        // swaps them and sets scoreprocess.
        Assert.Equal((true, false), (end.Achievementbutton.activeSelf, end.score.activeSelf));
        end.claim();
        Assert.Equal((false, true, true), (end.Achievementbutton.activeSelf, end.score.activeSelf, end.scoreprocess));
    }

    [Fact]
    public void TutorialStepFreezesThePlayerThenSavesTheStep()
    {
        Scene.Fresh();
        var player = Story.Level1();
        // Panels gives every GameObject field of tutorial a hidden object, so any panel later
        // shown was switched on by the trigger.
        var tutorial = Scene.Panels(Scene.Make<tutorial>(), false);
        // One trigger sits far left at -8 and a state-1 trigger sits over the player, so only the
        // second overlaps.
        var passed = Story.Trigger<tutotrigger>(-8, 1);
        var step = Story.Trigger<tutotrigger>(0.5f, 1);
        step.state = 1;
        Host.Step();
        // Touching the step trigger sets tuto to 1, shows the jump, hint1 and magic1 panels, and
        // freezes the player.
        Assert.Equal(1f, tutorial.tuto);
        Assert.True(tutorial.jump.activeSelf && tutorial.hint1.activeSelf && tutorial.magic1.activeSelf);
        Assert.False(player.canMove);
        Host.Step();
        // On the next step, the trigger the player never touched is switched off.
        Assert.False(passed.gameObject.activeSelf);
        // Two seconds later the player can move again, hint1 hides, and the step is saved as tuto
        // = 1.
        Scene.Seconds(2);
        Assert.True(player.canMove);
        Assert.False(tutorial.hint1.activeSelf);
        Assert.Equal(1f, PlayerPrefs.GetFloat("tuto"));
    }

    [Fact]
    public void TutorialStartShowsTheButtonsUpToItsStep()
    {
        Scene.Fresh();
        var tutorial = Scene.Make<tutorial>();
        // Starting at step 3 shows jump, hit1 and hit2, but not hit3.
        tutorial.tuto = 3;
        tutorial.jump = Scene.Obj();
        tutorial.hit1 = Scene.Obj();
        tutorial.hit2 = Scene.Obj();
        tutorial.hit3 = Scene.Obj();
        foreach (var button in new[] { tutorial.jump, tutorial.hit1, tutorial.hit2, tutorial.hit3 }) button.SetActive(false);
        Host.Step();
        Assert.Equal((true, true, true, false), (tutorial.jump.activeSelf, tutorial.hit1.activeSelf, tutorial.hit2.activeSelf, tutorial.hit3.activeSelf));
    }
}
