/*
 * Covers runner mode as built by Scenes.RunnerMode: the run's speed and scoring, death and the
 * LevelEnd2 screen, difficulty steps, platform generation from object pools, coins, hazards, the
 * shield and power-ups. Run builds the scene and steps once, so tests that use it start from a
 * running level. End is looked up on each read because several tests rebuild the scene. The saved
 * ScoreCount2 float carries the score across a death so KeepRuning can restore it, and Quit sets
 * it to 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The runner's run, level generation, hazards and power-ups.
public class RunnerTests
{
    static LevelEnd2 End => Object.FindObjectOfType<LevelEnd2>();

    /// <summary>
    /// Steps once after building, so the scene's first step has run before the test acts.
    /// </summary>
    static LevelManager2 Run()
    {
        var level = Scenes.RunnerMode();
        Host.Step();
        return level;
    }

    [Fact]
    public void RunScoresOverTimeThenDeathCountsTheTallyAndKeepRunningResumes()
    {
        Scene.Fresh();
        // TopScore 30 is below the later score of 120, so the end screen's update shows.
        PlayerPrefs.SetInt("TopScore", 30);
        var level = Run();
        var player = level.thePlayer;
        Scene.Seconds(1);
        // After one second the run moves at 7 with gravity 3 and the score text reads Score:10; a
        // jump gives 15.
        Assert.Equal((7f, 3f), (player.myRigidbody.velocity.x, player.myRigidbody.gravityScale));
        Assert.Equal("Score:10", level.scoreText.text);
        Input.PressButton("Jump");
        Host.Step();
        Assert.Equal(15f, player.myRigidbody.velocity.y);

        // A death at 120 saves ScoreCount2 as 120 in the same step.
        level.scoreCount = 120;
        level.HurtPlayer(100);
        Host.Step();
        Assert.True(player.die);
        Assert.Equal(120f, PlayerPrefs.GetFloat("ScoreCount2"), 0);
        Scene.Seconds(1);
        // The end screen shows a second later, and three more steps write 120 both as text and as
        // TopScore.
        Assert.True(End.LevelCompletionimage.activeSelf && End.score.activeSelf);
        Host.Step(3);
        Assert.Equal(("120", 120), (End.nscoreText.text, PlayerPrefs.GetInt("TopScore")));

        // KeepRuning restores the saved score, revives the player and hides the score panel at
        // once; 2.1 s later the player can move with health 100.
        End.KeepRuning();
        Assert.Equal((PlayerPrefs.GetFloat("ScoreCount2"), false, false), (level.scoreCount, player.die, End.score.activeSelf));
        Scene.Seconds(2.1f);
        Assert.True(player.canMove);
        Assert.Equal(100f, level.healthCount);
    }

    [Fact]
    public void DifficultyFollowsTheScore()
    {
        Scene.Fresh();
        var level = Run();
        var generator = Object.FindObjectOfType<PlatformGenerator>();
        level.scoreCount = 3000;
        Host.Step();
        // Worked thresholds: at score 3000, spike 30 and gap max 0.9; at 12000, fire 30, coins 40
        // and height change 0; at 20000, height change 2.5 and gap max 2.2.
        Assert.Equal((30f, 0.9f), (generator.randomSpikethreshold, generator.distanceBetweenMax));
        level.scoreCount = 12000;
        Host.Step();
        Assert.Equal((30f, 40f, 0f), (generator.randomFirethreshold, generator.randomCointhreshold, generator.maxHeightChange));
        level.scoreCount = 20000;
        Host.Step();
        Assert.Equal((2.5f, 2.2f), (generator.maxHeightChange, generator.distanceBetweenMax));
    }

    [Fact]
    public void FallingIntoAKillPlaneSavesTheScoreAndKeepRunningRestarts()
    {
        Scene.Fresh();
        var level = Run();
        // Dropping to y = -10 deactivates the player, sets End.die to 2 and saves ScoreCount2;
        // KeepRuning then reloads RunnerMode.
        level.thePlayer.transform.position = new Vector3(0, -10, 0);
        Host.Step();
        Assert.False(level.thePlayer.gameObject.activeSelf);
        Assert.Equal((2f, true), (End.die, PlayerPrefs.HasKey("ScoreCount2")));
        End.KeepRuning();
        Host.Step();
        Assert.Equal("RunnerMode", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RestartAndQuitClearTheSavedScore()
    {
        Scene.Fresh();
        PlayerPrefs.SetFloat("ScoreCount2", 500);
        var level = Run();
        // The saved 500 becomes the starting score; Quit writes ScoreCount2 as 0, since the
        // default 9 isn't returned, and loads StartPage.
        Assert.Equal(500f, level.scoreCount, 0);
        End.Quit();
        Host.Step();
        Assert.Equal((0f, "StartPage"), (PlayerPrefs.GetFloat("ScoreCount2", 9), SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void ShowAdsGoesThroughTheLoadedAdThenKeepsRunning()
    {
        var log = Scene.Fresh();
        var level = Run();
        PlayerPrefs.SetFloat("ScoreCount2", 70);
        End.die = 1;
        PlayerPrefs.SetInt("zedo", 3);
        // With zedo 3, showads moves it to 4 and restores the saved 70 at once; with zedo 2 it
        // logs the not-loaded event and still restores 70.
        End.showads();
        Assert.Equal((4, 70f), (PlayerPrefs.GetInt("zedo"), level.scoreCount));
        PlayerPrefs.SetInt("zedo", 2);
        level.scoreCount = 0;
        End.showads();
        Assert.Contains("Enhance Advertisement Enhance ZedoNotLoaded KeepRuningTrigger", log);
        Assert.Equal(70f, level.scoreCount);
    }

    [Fact]
    public void GeneratorPlacesPlatformsCoinsAndSpikesFromThePools()
    {
        Scene.Fresh();
        // A fixed seed makes the generator's random choices repeat on every run.
        Random.InitState(7);
        var level = Run();
        var generator = Object.FindObjectOfType<PlatformGenerator>();
        // Threshold 100 gives every later platform a spike, and the generation point, detached and
        // moved to x = 50, makes the generator place platforms up to there.
        generator.randomSpikethreshold = 100;
        generator.generationpoint.parent = null;
        generator.generationpoint.position = new Vector3(50, 0, 0);
        Host.Step(10);
        var placed = Object.FindObjectsOfType<platformDestrpyer>().Where(p => p.name == "platform(Clone)").Select(p => p.transform.position).OrderBy(p => p.x).ToList();
        Assert.True(placed.Count >= 3);
        // Platforms start at x 19 to 20, then follow every 7 to 8 units at heights 0 to 3.
        Assert.InRange(placed[0].x, 19f, 20f);
        for (int i = 1; i < placed.Count; i++)
        {
            Assert.InRange(placed[i].x - placed[i - 1].x, 7f, 8f);
            Assert.InRange(placed[i].y, 0f, 3f);
        }
        var coins = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.tag == "Coin").ToList();
        var spikes = Object.FindObjectsOfType<HurtPlayer4>().ToList();
        // The first platform came in the start frame, before the spike threshold was raised.
        Assert.Equal(placed.Count - 1, spikes.Count);
        Assert.InRange(coins.Count, 1, placed.Count);
        // Each spike sits exactly one unit above a platform and within two units of it along x.
        Assert.All(spikes, s => Assert.Contains(placed, p => System.Math.Abs(p.x - s.transform.position.x) <= 2 && s.transform.position.y == p.y + 1));
    }

    [Fact]
    public void PoolsReuseIdleObjectsAndGrow()
    {
        Scene.Fresh();
        var pool = Scene.Make<ObjectPooler>();
        pool.pooledObject = Host.Prefab("thing");
        pool.pooledAmount = 1;
        Host.Step();
        // With one idle object the pool returns it each time; once it is active, the pool returns
        // a second, inactive object.
        var first = pool.GetPooledObject();
        Assert.Same(first, pool.GetPooledObject());
        first.SetActive(true);
        var second = pool.GetPooledObject();
        Assert.NotSame(first, second);
        Assert.False(second.activeSelf);
    }

    [Fact]
    public void PlatformsBehindTheDestructionPointSwitchOff()
    {
        Scene.Fresh();
        var level = Run();
        var platform = Object.FindObjectsOfType<platformDestrpyer>().First();
        // With the player 25 units past the first platform and held at y = 20 without gravity,
        // that platform is switched off.
        level.thePlayer.transform.position = new Vector3(platform.transform.position.x + 25, 20, 0);
        level.thePlayer.myRigidbody.gravityScale = 0;
        Host.Step(2);
        Assert.False(platform.gameObject.activeSelf);
    }

    [Fact]
    public void CoinsAddToTheScoreAndShowTheirHud()
    {
        Scene.Fresh();
        var level = Run();
        var coin = Story.Trigger<Coin2>(0, 2);
        coin.coinValue = 5;
        coin.coinHud = Host.Prefab("hud");
        var pooled = Story.Zone(0, 2, "Coin");
        float before = level.scoreCount;
        Host.Step();
        // Both coins are taken in one step; the score rises by 6 + 1/6 to two places, and the
        // coin's HUD appears at the coin's spot, (0, 2).
        Assert.Equal(before + 6 + 1 / 6f, level.scoreCount, 2);
        Assert.False(coin.gameObject.activeSelf || pooled.activeSelf);
        Assert.NotNull(GameObject.Find("hud(Clone)"));
        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "coinHud(Clone)" && t.position == new Vector3(0, 2, 0));
        // An nCoin keeps its coinValue of 1.
        var nothing = Story.Trigger<nCoin>(0, 2);
        Host.Step();
        Assert.Equal(1, nothing.coinValue);
    }

    [Fact]
    public void HazardsHurtBlastAndKnockBackUnlessInvincible()
    {
        Scene.Fresh();
        var level = Run();
        var player = level.thePlayer;
        var spike = Story.Trigger<HurtPlayer4>(0.5f, 2);
        spike.damageToGive = 20;
        Host.Step();
        // A spike of 20 leaves 80 health, knockback -3 and a blast clone; a fire hazard just after
        // does no damage.
        Assert.Equal((80f, -3f), (level.healthCount, player.KnockbackForce));
        Assert.NotNull(GameObject.Find("blast(Clone)"));
        var fire = Story.Trigger<HurtPlayer5>(-0.5f, 2);
        fire.damageToGive = 20;
        Host.Step();
        Assert.Equal(80f, level.healthCount);

        Scene.Seconds(1.1f);
        // After 1.1 s an arrow of 10 just left of the player takes health to 70, sets knockback +3
        // and is gone a step later.
        var arrow = Story.Trigger<HurtPlayer3>(player.transform.position.x - 0.5f, player.transform.position.y);
        arrow.damageToGive = 10;
        arrow.hurthud = Host.Prefab("hurthud");
        arrow.hudposition = arrow.transform;
        Host.Step();
        Assert.Equal((70f, 3f), (level.healthCount, player.KnockbackForce));
        Host.Step();
        Assert.False(arrow);
    }

    [Fact]
    public void ShieldHitsScoreAndExplode()
    {
        Scene.Fresh();
        var level = Run();
        var player = level.thePlayer;
        // In state 2, the spike and lava the player touches are switched off, the score rises from
        // 0 to 150, and two explode clones appear.
        player.state = 2;
        Host.Step();
        level.scoreCount = 0;
        var spike = Story.Trigger<HurtPlayer5>(0, 3);
        var lava = Story.Trigger<Lava2>(0, 3);
        lava.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        lava.gameObject.AddComponent<Animator>();
        player.transform.position = new Vector3(0, 3, 0);
        Host.Step();
        Assert.False(spike.gameObject.activeSelf || lava.gameObject.activeSelf);
        Assert.Equal(150f, level.scoreCount, 0);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "explode(Clone)"));
    }

    [Fact]
    public void Lava2WalksBelow13000AndFiresAbove()
    {
        Scene.Fresh();
        var level = Run();
        Lava2 Lava(float x)
        {
            var lava = Scene.Make<Lava2>();
            lava.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
            lava.gameObject.AddComponent<Animator>();
            lava.transform.position = new Vector3(x, 5, 0);
            lava.moveSpeed = 2;
            lava.see = true;
            return lava;
        }
        var walker = Lava(8);
        Host.Step(2);
        // Below 13000 a Lava2 walks left at its moveSpeed 2 in state 0; at 14000 a new one goes to
        // state 3 and fires.
        Assert.Equal((0f, -2f), (walker.state, walker.myRigidbody.velocity.x));
        level.scoreCount = 14000;
        var firer = Lava(6);
        Host.Step(2);
        Assert.Equal(3f, firer.state);
        Assert.True(firer.fire);
    }

    // A pickup from the scene's power-up pool (a shield for 5 seconds), placed at x, y.
    static Powerups Pickup(float x, float y)
    {
        GameObject pickup = Object.FindObjectOfType<PlatformGenerator>().poweruppool.GetPooledObject();
        pickup.transform.position = new Vector3(x, y, 0);
        pickup.SetActive(true);
        return pickup.GetComponent<Powerups>();
    }

    [Fact]
    public void PickupGivesFlyingForItsLengthThenRunningAgain()
    {
        Scene.Fresh();
        var level = Run();
        var player = level.thePlayer;
        var pickup = Pickup(1, 1.5f);
        pickup.safeMode = false;
        pickup.doublePoints = true;
        pickup.powerupLength = 1;
        // Touched within ten steps, the pickup vanishes and sets state 1; on the next step the
        // player flies, with gravity 0, speed 11, 20 points per second and the fly button shown.
        Host.Step(10);
        Assert.False(pickup.gameObject.activeSelf);
        Assert.Equal(1f, player.state);
        Host.Step();
        Assert.Equal((0f, 11f, 20f), (player.myRigidbody.gravityScale, player.moveSpeed, level.pointpersec));
        Assert.True(End.FlyBotton.activeSelf);
        // After the one-second length the run returns: gravity 3, speed 7, the button hidden and
        // platform gaps of 1 to 2.
        Scene.Seconds(1);
        Assert.Equal(0f, player.state);
        Host.Step();
        Assert.Equal((3f, 7f, false), (player.myRigidbody.gravityScale, player.moveSpeed, End.FlyBotton.activeSelf));
        var generator = Object.FindObjectOfType<PlatformGenerator>();
        Assert.Equal((1f, 2f), (generator.distanceBetweenMin, generator.distanceBetweenMax));
    }

    [Fact]
    public void RunnerHangsFromARopeUntilItJumpsOff()
    {
        Scene.Fresh();
        var player = Run().thePlayer;
        var rope = Story.Trigger<hang>(5, 4, "hang");
        player.transform.position = new Vector3(5, 4, 0);
        // The rope holds the runner at (5, 4) with gravity 0, and after Jump the player has no
        // parent.
        Host.Step(2);
        Assert.True(player.Hang);
        Host.Step(30);
        Assert.Equal((new Vector3(5, 4, 0), 0f), (player.transform.position, player.myRigidbody.gravityScale));
        Input.PressButton("Jump");
        Host.Step(30);
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void ShieldPickupTakesAHazardWithoutDamageAndFullHealthHeals()
    {
        Scene.Fresh();
        var level = Run();
        var player = level.thePlayer;
        Host.Step(30);
        // The pickup one unit ahead shows the shield circle; the fire of 30 then vanishes without
        // doing damage, and the shield ends after a second.
        Pickup(player.transform.position.x + 1, player.transform.position.y).powerupLength = 1;
        Host.Step(5);
        Assert.True(player.ShieldCirlce.activeSelf);
        var fire = Story.Trigger<HurtPlayer5>(player.transform.position.x + 2.5f, player.transform.position.y);
        fire.damageToGive = 30;
        Host.Step(30);
        Assert.Equal((false, 100f), (fire.gameObject.activeSelf, level.healthCount));
        Scene.Seconds(1);
        Assert.False(player.ShieldCirlce.activeSelf);

        var manager = Object.FindObjectOfType<PowerupManager>();
        manager.healthToGive = 5;
        // The health-only power-up with healthToGive 5 raises health from 50 to 60 in two steps.
        manager.Activatepower(false, false, true, 1);
        level.healthCount = 50;
        Host.Step(2);
        Assert.Equal(60f, level.healthCount);
    }
}
