// Builds the few objects of a story level that a test needs, as the level's scene would hold them.
using UnityEngine;
using UnityEngine.UI;

static class Story
{
    /// <summary>
    /// Layer index for ground. Block puts colliders on it, and the player's ground and wall masks
    /// use 1 &lt;&lt; 8, which is 256.
    /// </summary>
    public const int Ground = 8;

    /// <summary>
    /// Creates a named child at a local offset, so it moves with the parent and its offset is
    /// scaled by the parent's scale.
    /// </summary>
    public static GameObject Child(GameObject parent, string name, float x, float y)
    {
        var child = Scene.Obj(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    // A solid block on the ground layer whose top is at y.
    public static GameObject Block(float x, float top, float width = 20, string tag = "Untagged")
    {
        var block = new GameObject("ground") { layer = Ground, tag = tag };
        block.AddComponent<BoxCollider2D>().size = new Vector2(width, 1);
        // The box is one unit tall, so centring it at top - 0.5 puts its upper edge at top. For
        // example, Block(0, 0.5) spans y from -0.5 to 0.5 and, at the default width, x from -10 to
        // 10.
        block.transform.position = new Vector3(x, top - 0.5f, 0);
        return block;
    }

    public static GameObject Zone(float x, float y, string tag = "Untagged")
    {
        var zone = new GameObject(tag) { tag = tag };
        // A trigger collider with the default one-unit box, so it reports overlaps without
        // blocking movement.
        zone.AddComponent<BoxCollider2D>().isTrigger = true;
        zone.transform.position = new Vector3(x, y, 0);
        return zone;
    }

    /// <summary>
    /// Puts a trigger behaviour on a new zone object, so the behaviour shares that zone's tag and
    /// collider.
    /// </summary>
    public static T Trigger<T>(float x, float y, string tag = "Untagged") where T : Component, new() =>
        Zone(x, y, tag).AddComponent<T>();

    // The player standing on ground at x = 0 (feet at y = 0.5).
    public static PlayerControls Player()
    {
        Block(0, 0.5f);
        var player = Scene.Make<PlayerControls>("Player");
        GameObject body = player.gameObject;
        body.tag = "Player";
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<Animator>();
        body.transform.position = new Vector3(0, 0.95f, 0);
        // At scale 0.9 the default box is 0.9 tall, so a centre at 0.95 puts the feet at 0.5, on
        // the block's top.
        body.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        player.moveSpeed = 5;
        player.jumpSpeed = 10;
        player.doubleSpeed = 8;
        // The local offset of -0.5 scales to -0.45, so the check circle sits at y = 0.5, right on
        // the ground surface.
        player.groundCheck = Child(body, "groundCheck", 0, -0.5f).transform;
        player.groundCheckRadius = 0.1f;
        player.WhatIsGround = 1 << Ground;
        player.wallCheckPoint = Child(body, "wallCheck", 0.6f, 0).transform;
        player.wallLayerMask = 1 << Ground;
        player.teerposition = Child(body, "teerposition", 1, 0).transform;
        player.pos = Child(body, "pos", 0, 0).transform;
        player.PlayerHurt = Child(body, "PlayerHurt", 1, 0);
        player.PlayerHurt.SetActive(false);
        player.teer = Host.Prefab("teer");
        player.Bhalaimpact = Host.Prefab("Bhalaimpact");
        player.KnocbackLength = 0.5f;
        player.invincibilityLength = 1;
        // One AudioSource serves all five sound fields.
        player.jump = player.BowSound = player.hurtSound = player.Sword = player.Shoot = body.AddComponent<AudioSource>();
        player.theEdge = Scene.Make<edge>();
        return player;
    }

    public static LevelManager Level(float waitToRespawn = 1)
    {
        var level = Scene.Make<LevelManager>();
        level.coinText = Scene.Label();
        level.scoreText = Scene.Label();
        level.healthText = Scene.Label();
        level.shootText = Scene.Label();
        level.explodeText = Scene.Label();
        level.HealthBar = Scene.Obj("HealthBar");
        level.coinSound = level.gameObject.AddComponent<AudioSource>();
        level.levelMusic = Scene.Make<AudioSource>("levelMusic");
        level.nocoin = Scene.Obj("nocoin");
        // nocoin starts hidden, so if it is later shown, the manager showed it.
        level.nocoin.SetActive(false);
        level.shootbutton = Scene.Obj("shootbutton");
        level.explodebutton = Scene.Obj("explodebutton");
        level.waitToRespawn = waitToRespawn;
        return level;
    }

    public static ButtonControl Buttons()
    {
        var buttons = Scene.Make<ButtonControl>();
        buttons.button1loading = Scene.Make<Image>("meter1").transform;
        buttons.button1loading2 = Scene.Make<Image>("meter2").transform;
        return buttons;
    }

    public static CameraController Camera(GameObject target)
    {
        var camera = Scene.Make<Camera>("Main Camera");
        camera.tag = "MainCamera";
        // Tagged MainCamera and placed at z = -10, the z that the camera tests expect following to
        // keep.
        camera.transform.position = new Vector3(0, 0, -10);
        var controller = camera.gameObject.AddComponent<CameraController>();
        controller.target = target;
        return controller;
    }

    // A player, its level manager, meters and camera, started.
    public static PlayerControls Level1()
    {
        var player = Player();
        Level();
        Buttons();
        Camera(player.gameObject);
        // Two steps let the new objects start before the caller acts on them.
        Host.Step(2);
        return player;
    }
}
