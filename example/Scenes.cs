// The host's part for the scenes that the start plays: Unity would load them from scene files,
// here they are built in code, their public fields set as the inspector would.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program calls StartPage and RunnerMode from its sceneLoaded handler, so each builder runs again
/// whenever a scene of that name is loaded, and the objects it makes and the references between
/// them are rebuilt every time.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer index given to the ground block and to the platform prefab; the player's ground mask
    /// is 1 &lt;&lt; 8 = 256, the bit of exactly this layer, so its ground check can match those
    /// colliders.
    /// </summary>
    public const int Ground = 8;

    /// <summary>
    /// The parent is set before localPosition, so the offset is measured from the parent: a child
    /// at (0, -0.5, 0) under a player at (0, 2, 0) ends up at y 1.5.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// Each call makes a fresh GameObject carrying just that one component, so every Text,
    /// AudioSource and manager built here sits on its own object.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The pool sits on its own object named after the prefab plus " pool"; every caller here keeps
    /// the default amount of 5.
    /// </summary>
    static ObjectPooler Pool(string name, GameObject prefab, int amount = 5)
    {
        var pool = Add<ObjectPooler>(name + " pool");
        pool.pooledObject = prefab;
        pool.pooledAmount = amount;
        return pool;
    }

    /// <summary>
    /// The prefab gets a box collider that is width units wide and 1 high, plus a
    /// platformDestrpyer. The trigger flag decides whether the object is stood on (the 6-wide
    /// platform) or only overlapped (the 1-wide spikes, fire, powerups and coins).
    /// </summary>
    static GameObject Prefab(string name, string tag, float width, bool trigger)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.tag = tag;
        var box = prefab.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, 1);
        box.isTrigger = trigger;
        prefab.AddComponent<platformDestrpyer>();
        return prefab;
    }

    /// <summary>
    /// Fills every public field of the start page's Main, so Program can call runTime on it two
    /// frames after the load.
    /// </summary>
    public static Main StartPage()
    {
        var main = Add<Main>("Main");
        main.newGames = new GameObject("newGames");
        main.GamesSelect = new GameObject("GamesSelect");
        main.Reward = new GameObject("Reward");
        main.debugger = new GameObject("debugger");
        main.zedo = Add<Text>("zedo");
        main.open = Add<Text>("open");
        return main;
    }

    public static LevelManager2 RunnerMode()
    {
        var player = Add<PlayerControlsRun>("Player");
        player.tag = "Player";
        player.gameObject.AddComponent<Rigidbody2D>();
        player.gameObject.AddComponent<BoxCollider2D>();
        player.gameObject.AddComponent<Animator>();
        // The player starts 2 above the origin, over the ground block, whose top edge is at y 0.5
        // (centre 0, height 1).
        player.transform.position = new Vector3(0, 2, 0);
        player.moveSpeed = 7;
        player.jumpSpeed = 15;
        player.doubleSpeed = 12;
        // The ground probe sits half a unit below the player's centre and has a radius of 0.2.
        player.groundCheck = Child(player.gameObject, "groundCheck", new Vector3(0, -0.5f, 0)).transform;
        player.groundCheckRadius = 0.2f;
        player.WhatIsGround = 1 << Ground;
        player.wallCheckPoint = Child(player.gameObject, "wallCheck", new Vector3(0.6f, 0, 0)).transform;
        player.teerposition = Child(player.gameObject, "teerposition", new Vector3(1, 0, 0)).transform;
        player.pos = Child(player.gameObject, "pos", Vector3.zero).transform;
        player.PlayerHurt = Child(player.gameObject, "PlayerHurt", new Vector3(1, 0, 0));
        player.PlayerHurt.SetActive(false);
        player.ShieldCirlce = Child(player.gameObject, "ShieldCircle", Vector3.zero);
        // The shield is a 3 by 3 trigger tagged Shield, centred on the player.
        player.ShieldCirlce.tag = "Shield";
        var shield = player.ShieldCirlce.AddComponent<BoxCollider2D>();
        shield.size = new Vector2(3, 3);
        shield.isTrigger = true;
        player.KnocbackLength = 0.3f;
        player.invincibilityLength = 1;
        // One AudioSource fills all five sound fields, so the five share one play state.
        player.jump = player.BowSound = player.hurtSound = player.Sword = player.Shoot = player.gameObject.AddComponent<AudioSource>();
        player.coinpoolHud = Pool("coinHud", Host.Prefab("coinHud"));

        var manager = Add<LevelManager2>("LevelManager2");
        manager.scoreText = Add<Text>("scoreText");
        manager.healthText = Add<Text>("healthText");
        manager.HealthBar = new GameObject("HealthBar");
        manager.levelMusic = Add<AudioSource>("levelMusic");
        manager.coinSound = Add<AudioSource>("coinSound");
        manager.waitToRespawn = 1;

        var end = Add<LevelEnd2>("LevelEnd2");
        // Points the end panel at this same scene name; a load of it would make Program's handler
        // call RunnerMode again.
        end.levelToLoad = "RunnerMode";
        end.TouchButton = new GameObject("TouchButton");
        end.FlyBotton = new GameObject("FlyButton");
        end.hudbutton = new GameObject("hudbutton");
        end.LevelCompletionimage = new GameObject("LevelCompletionimage");
        end.LevelCompletionimage.SetActive(false);
        // The score panel starts inactive; Program's loop reads it becoming active (with
        // scoreCount at most 1) as the end of a run.
        end.score = new GameObject("score");
        end.score.SetActive(false);
        end.hitSound = end.gameObject.AddComponent<AudioSource>();
        end.ncoinText = Add<Text>("ncoinText");
        end.nscoreText = Add<Text>("nscoreText");
        end.HscoreText = Add<Text>("HscoreText");
        end.waitToMove = 1;

        var buttons = Add<ButtonControl2>("ButtonControl2");
        buttons.button1loading = Add<Image>("button1loading").transform;
        buttons.button1loading2 = Add<Image>("button1loading2").transform;

        var camera = Add<Camera>("Main Camera");
        // Tagged MainCamera so that Camera.main returns it.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 2, -10);
        camera.gameObject.AddComponent<CameraController>().target = player.gameObject;
        // Local z 10 cancels the camera's z of -10, so this point follows the camera 20 units
        // behind it at world z 0.
        Child(camera.gameObject, "plaformDestructionPoint", new Vector3(-20, 0, 10));

        // The ground spans x -5 to 15 and, on layer 8, matches the player's ground mask.
        var ground = new GameObject("Ground") { layer = Ground };
        ground.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
        ground.transform.position = new Vector3(5, 0, 0);
        // A trigger 1,000,000 wide at y -10, tagged KillPlane, lies under anything within half a
        // million units either side of x 0.
        var killPlane = new GameObject("KillPlane") { tag = "KillPlane" };
        killPlane.transform.position = new Vector3(0, -10, 0);
        var plane = killPlane.AddComponent<BoxCollider2D>();
        plane.size = new Vector2(1000000, 1);
        plane.isTrigger = true;

        var generator = Add<PlatformGenerator>("PlatformGenerator");
        // The generator starts at x 15, the right end of the ground block.
        generator.transform.position = new Vector3(15, 0, 0);
        // Like the destruction point, local z 10 puts this at world z 0, here 20 units ahead of
        // the camera.
        generator.generationpoint = Child(camera.gameObject, "generationPoint", new Vector3(20, 0, 10)).transform;
        generator.maxHeightpoint = new GameObject("maxHeightPoint").transform;
        generator.maxHeightpoint.position = new Vector3(0, 3, 0);
        generator.maxHeightChange = 2;
        generator.distanceBetweenMin = 1;
        generator.distanceBetweenMax = 2;
        // Platforms are put on the Ground layer so that the player's ground mask matches them as
        // well.
        GameObject platform = Prefab("platform", "Untagged", 6, false);
        platform.layer = Ground;
        generator.theObjectPools = new[] { Pool("platform", platform) };
        // The Hazard overload is picked by component type: spikes are given 20 damage, fire 30.
        generator.spikepool = Pool("spike", Hazard(Prefab("spike", "Untagged", 1, true).AddComponent<HurtPlayer4>()));
        generator.firepool = Pool("fire", Hazard(Prefab("fire", "Untagged", 1, true).AddComponent<HurtPlayer5>()));
        generator.blastpool = Pool("blast", Host.Prefab("blast"));
        generator.explodepool = Pool("explode", Host.Prefab("explode"));
        generator.shootpool = Pool("shoot", Host.Prefab("shoot"));
        // Each pooled powerup sets safeMode only, with doublePoints and fullHealth left false, and
        // a length of 5.
        Powerups pickup = Prefab("powerup", "Untagged", 1, true).AddComponent<Powerups>();
        pickup.safeMode = true;
        pickup.powerupLength = 5;
        generator.poweruppool = Pool("powerup", pickup.gameObject);
        generator.powerupthreshold = 10;
        generator.powerupHEight = 4;
        // The PowerupManager's only setting here is healthToGive = 1.
        Add<PowerupManager>("PowerupManager").healthToGive = 1;
        // Coins are 1-wide triggers tagged Coin, drawn from their own pool of 5.
        Add<CoinGenerator>("CoinGenerator").coinPool = Pool("coin", Prefab("coin", "Coin", 1, true));
        return manager;
    }

    static GameObject Hazard(HurtPlayer4 hazard)
    {
        hazard.damageToGive = 20;
        return hazard.gameObject;
    }

    static GameObject Hazard(HurtPlayer5 hazard)
    {
        hazard.damageToGive = 30;
        return hazard.gameObject;
    }
}
