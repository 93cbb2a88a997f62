/*
 * Drives the fight-mode menu, the fightmenu round logic and the bosses' deaths, with every scene
 * built in code. Shown reads the four arena buttons and the three lock panels in a fixed order,
 * and the expected arrays follow that order. Arena builds the MountFight arena; when it is
 * registered on sceneLoaded, it rebuilds the arena after each reload so a second round can run.
 * Boss sets each boss type's public fields by reflection. Round results pass between scenes
 * through the win, lose and mode keys in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The fight-mode menu, boss fights and rounds.
public class FightTests
{
    internal static fightmode Menu() => Scene.Panels(Scene.Make<fightmode>(), true);

    static bool[] Shown(fightmode m) => new[] { m.Fight1, m.Fight2, m.Fight3, m.Fight4, m.Locked1, m.Locked2, m.Locked3 }.Select(g => g.activeSelf).ToArray();

    [Fact]
    public void FightMenuShowsTheArenasThatModeOpensAndLoadsThem()
    {
        // Fresh returns a log, and the last assertion searches it for the arena's menu-button
        // message.
        var log = Scene.Fresh();
        PlayerPrefs.SetInt("Fightmode", 1);
        PlayerPrefs.SetInt("mode", 2);
        var menu = Menu();
        Host.Step();
        Assert.Equal((false, true), (menu.message.activeSelf, menu.FightButton.activeSelf));
        // Fightmode 1 opens the menu; mode 2 shows the first three arenas, with Locked3 still
        // covering the fourth.
        Assert.Equal(new[] { true, true, true, false, false, false, true }, Shown(menu));
        menu.fight3();
        Host.Step();
        Assert.Equal("LavaFight", SceneManager.GetActiveScene().name);
        Assert.Contains("Enhance MenuButton FightMode Level 3 (Lava Fight", log);
    }

    [Fact]
    public void LockedFightModeShowsTheMessageUntilOpened()
    {
        Scene.Fresh();
        var menu = Menu();
        Host.Step();
        // With no saved keys the lock message shows and mode is written as 0, since the default 9
        // isn't returned.
        Assert.Equal((true, false, 0), (menu.message.activeSelf, menu.FightButton.activeSelf, PlayerPrefs.GetInt("mode", 9)));
        // Setting Mode to 4 and calling open saves Fightmode 1 at once and shows all four arenas
        // with no lock.
        menu.Mode = 4;
        menu.open();
        Assert.Equal(1, PlayerPrefs.GetInt("Fightmode"));
        Assert.Equal((false, true), (menu.message.activeSelf, menu.FightButton.activeSelf));
        Assert.Equal(new[] { true, true, true, true, false, false, false }, Shown(menu));
        menu.close();
        Host.Step();
        Assert.Equal("StartPage", SceneManager.GetActiveScene().name);
    }

    // The MountFight arena: the player, a type-1 level manager, the fight menu and the boss.
    static FireMonster Arena()
    {
        var player = Story.Player();
        Story.Level().type = 1;
        Story.Buttons();
        Story.Camera(player.gameObject);
        var menu = Scene.Make<fightmenu>();
        menu.type = 1;
        menu.go = Scene.Obj("go");
        menu.wintag1 = Scene.Obj("wintag1");
        menu.wintag2 = Scene.Obj("wintag2");
        menu.losetag1 = Scene.Obj("losetag1");
        menu.losetag2 = Scene.Obj("losetag2");
        // The tags start hidden, so wintag1 showing later proves that the round result turned it
        // on.
        foreach (var tag in new[] { menu.wintag1, menu.wintag2, menu.losetag1, menu.losetag2 }) tag.SetActive(false);
        var boss = Scene.Make<FireMonster>();
        boss.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        boss.gameObject.AddComponent<Animator>();
        boss.transform.position = new Vector3(20, 1, 0);
        boss.target = player.transform;
        boss.HealthBar = Scene.Obj("bossHealth");
        // damagePoint 50 makes two hurts empty the bar; leveltoUnlock and openLevel are the key
        // and value that Beat checks after the kill.
        boss.damagePoint = 50;
        boss.leveltoUnlock = "Cave";
        boss.openLevel = 2;
        boss.waitToMove = 1;
        boss.waitToLoad = 1;
        return boss;
    }

    /// <summary>
    /// Plays one round: one hurt halves the bar, a second hurt 2.1 s later kills the boss, and 3.1
    /// s after that Cave holds 1 and OpenLevel holds 2; one more second then passes.
    /// </summary>
    static void Beat(FireMonster boss)
    {
        boss.damagehurt = true;
        Host.Step();
        Assert.Equal(0.5f, boss.HealthBar.transform.localScale.x);
        Scene.Seconds(2.1f);
        boss.damagehurt = true;
        Host.Step();
        Scene.Seconds(3.1f);
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("Cave"), PlayerPrefs.GetInt("OpenLevel")));
        Scene.Seconds(1);
    }

    [Fact]
    public void BossBeatenInTwoRoundsSavesModeAndReturnsToTheMenu()
    {
        Scene.Fresh();
        // lose starts at 1 so the final assertion shows that winning the match clears it.
        PlayerPrefs.SetInt("lose", 1);
        // The handler rebuilds the arena whenever MountFight loads, so the second Beat finds a new
        // boss in the reloaded scene.
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "MountFight") Arena(); };
        Beat(Arena());
        // The first win reloads MountFight and saves win 1; after a step wintag1 shows.
        Assert.Equal(("MountFight", 1), (SceneManager.GetActiveScene().name, PlayerPrefs.GetInt("win")));
        Host.Step();
        Assert.True(Object.FindObjectOfType<fightmenu>().wintag1.activeSelf);
        Beat(Object.FindObjectOfType<FireMonster>());
        // The second win clears win and lose, saves mode 1 and leaves the menu counting 2 wins.
        Assert.Equal((0, 0, 1, 2), (PlayerPrefs.GetInt("win"), PlayerPrefs.GetInt("lose"), PlayerPrefs.GetInt("mode"), Object.FindObjectOfType<fightmenu>().win));
        // FightMode loads between 1.9 and 2.1 seconds after that round.
        Scene.Seconds(1.9f);
        Assert.Equal("MountFight", SceneManager.GetActiveScene().name);
        Scene.Seconds(0.2f);
        Assert.Equal("FightMode", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayersDeathInAnArenaLosesTheRound()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("mode", 4);
        Arena();
        Host.Step();
        // A hurt of 100 kills the player, and within two steps MountFight is active with lose 1.
        Object.FindObjectOfType<LevelManager>().HurtPlayer(100);
        Host.Step(2);
        Assert.Equal(("MountFight", 1), (SceneManager.GetActiveScene().name, PlayerPrefs.GetInt("lose")));

        var menu = Scene.Make<fightmenu>();
        menu.type = 4;
        // All five fields share one object, since only the counters and scenes are checked.
        menu.go = menu.wintag1 = menu.wintag2 = menu.losetag1 = menu.losetag2 = Scene.Obj();
        Host.Step();
        PlayerPrefs.SetInt("win", 1);
        // lose1 on a type-4 menu clears lose and win (win is set to 1 first), and StartPage loads
        // about two seconds later.
        menu.lose1();
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("lose"), PlayerPrefs.GetInt("win")));
        Scene.Seconds(2.1f);
        Assert.Equal("StartPage", SceneManager.GetActiveScene().name);
    }

    // A story level with a type-2 fight menu.
    static fightmenu CaveArena()
    {
        Story.Level1();
        var menu = Scene.Make<fightmenu>();
        menu.type = 2;
        menu.go = menu.wintag1 = menu.wintag2 = menu.losetag1 = menu.losetag2 = Scene.Obj();
        return menu;
    }

    // A boss of type T at x, chasing the player, that one hit of 100 kills.
    static T Boss<T>(float x = 30) where T : MonoBehaviour, new()
    {
        var boss = Scene.Make<T>();
        boss.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        boss.gameObject.AddComponent<Animator>();
        boss.transform.position = new Vector3(x, 1, 0);
        // A pair is set only if T declares a public field of that name whose type accepts the
        // value. The boxed int 100 fits an int damagePoint but never a float one. The AudioSource
        // skips a bool die such as FireMonster's, though the component is added to the boss either
        // way.
        foreach (var (name, value) in new (string, object)[] { ("target", Object.FindObjectOfType<PlayerControls>().transform), ("HealthBar", Scene.Obj()), ("damagePoint", 100), ("leveltoUnlock", typeof(T).Name), ("waitToMove", 1f), ("waitToLoad", 1f), ("levelToLoad", "Ending"), ("die", boss.gameObject.AddComponent<AudioSource>()) })
            if (typeof(T).GetField(name) is var field && field != null && field.FieldType.IsInstanceOfType(value)) field.SetValue(boss, value);
        return boss;
    }

    [Fact]
    public void EveryBossLosesHealthToHitsAndWinsTheRoundForThePlayer()
    {
        Scene.Fresh();
        CaveArena();
        var cave = Boss<cavemonster>();
        var rock = Boss<Rock>();
        var red = Boss<RedRavan>();
        var final = Boss<RavanFinal>();
        rock.waitToMove = 3;
        red.waitToMove = 30;
        Host.Step();
        cave.damagehurt = rock.damagehurt = red.damagehurt = final.damagehurt = true;
        Host.Step();
        // One hurt of 100 takes every boss's bar to 0.
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { cave, rock, red, (Component)final }.Select(b => ((GameObject)b.GetType().GetField("HealthBar").GetValue(b)).transform.localScale.x));
        // After 2.1 s cavemonster's key is saved, while RavanFinal's Animator only shows dead; a
        // second hurt saves its key.
        Scene.Seconds(2.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("cavemonster"));
        Assert.True(final.GetComponent<Animator>().GetBool("dead"));
        final.damagehurt = true;
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("RavanFinal"));
        Scene.Seconds(2.1f);
        Assert.Equal("CaveFight", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("win"));
    }

    [Fact]
    public void BossesTurnToThePlayerEndTheirAttacksAndTheMatchOnce()
    {
        Scene.Fresh();
        // win starts at 1, so the next boss win ends the match.
        PlayerPrefs.SetInt("win", 1);
        var menu = CaveArena();
        var fire = Boss<FireMonster>(-5);
        var final = Boss<RavanFinal>(-8);
        var rock = Boss<Rock>();
        var cave = Boss<cavemonster>();
        Host.Step();
        // FireMonster at x = -5 turns left with scale -1.5, and RavanFinal at -8 starts shooting;
        // once moved to -4 it stops.
        Assert.Equal((-1.5f, true), (fire.transform.localScale.x, final.Shoot));
        final.transform.position = new Vector3(-4, 1, 0);
        rock.gameObject.SendMessage("attackend");
        cave.damagehurt = true;
        Host.Step();
        Assert.False(final.Shoot);
        // After 4.1 s rock's attackend has cleared AttackZone2, and the match has ended: the menu
        // counts 2 wins, win resets to 0 and mode 2 is saved.
        Scene.Seconds(4.1f);
        Assert.False(rock.GetComponent<Animator>().GetBool("AttackZone2"));
        Assert.Equal((2, 0, 2), (menu.win, PlayerPrefs.GetInt("win"), PlayerPrefs.GetInt("mode")));
    }
}
