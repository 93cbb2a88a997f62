/*
 * Builds combat scenes in code and checks how enemies, the player's hitboxes and projectiles
 * react. Each test asserts on health, flags, animator bools, velocities, clones found by name and
 * whether objects survive. Spawn fills public fields by reflection, so one helper serves every
 * enemy type and skips any field a type lacks. Hitbox must run before an attack message, because
 * it gives PlayerHurt the component and trigger collider the sword needs. Destroyed Unity objects
 * compare as false, and the Assert.False checks on enemies and zones rely on that.
 */
using UnityEngine;
using Xunit;

// Player hitboxes, walking enemies, shooters and projectiles.
public class CombatTests
{
    /// <summary>
    /// Expression-bodied, so each read searches the current scene again rather than keeping a
    /// manager from an earlier scene.
    /// </summary>
    static LevelManager Manager => Object.FindObjectOfType<LevelManager>();

    // An enemy of type T at x, on the ground's height, seen by the camera, chasing the player.
    static T Spawn<T>(PlayerControls player, float x, string tag = "Untagged") where T : MonoBehaviour, new()
    {
        var enemy = Scene.Make<T>(typeof(T).Name);
        enemy.tag = tag;
        // With gravityScale 0 Unity applies no gravity, so the enemy keeps the y = 1 set below.
        enemy.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<SpriteRenderer>();
        enemy.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        enemy.transform.position = new Vector3(x, 1, 0);
        // GetField returns null when T has no public field of that name, and ?. then skips
        // SetValue.
        typeof(T).GetField("target")?.SetValue(enemy, player.transform);
        typeof(T).GetField("explode")?.SetValue(enemy, enemy.transform);
        // Prefabs go only into fields T declares; SetValue throws if a declared field's type can't
        // hold one.
        foreach (var name in new[] { "HealthBar", "DeathExplosion", "HurtExplosion", "scoreHud", "DeathSplosion" })
            typeof(T).GetField(name)?.SetValue(enemy, Host.Prefab(name));
        return enemy;
    }

    static Animator Anim(Component c) => c.GetComponent<Animator>();

    /// <summary>
    /// Arms the sword with a PlayerHurt component, a trigger collider and the DeathSplosion prefab
    /// whose clone the sword test looks for.
    /// </summary>
    static PlayerHurt Hitbox(PlayerControls player)
    {
        var hitbox = player.PlayerHurt.AddComponent<PlayerHurt>();
        player.PlayerHurt.AddComponent<BoxCollider2D>().isTrigger = true;
        hitbox.DeathSplosion = Host.Prefab("DeathSplosion");
        return hitbox;
    }

    [Fact]
    public void SwordHitboxFlagsTheTargetSpawnsEffectsAndShakes()
    {
        Scene.Fresh();
        var player = Story.Level1();
        Hitbox(player);
        var enemy = Spawn<Enemy>(player, 1.5f, "Enemy");
        var boss = Spawn<FireMonster>(player, 1.5f, "fire");
        var wood = Story.Zone(1.5f, 1, "wood");
        Host.Step();
        player.gameObject.SendMessage("attack");
        // Read after the attack message but before the step, so the last assertion sees any camera
        // move the hit causes.
        Vector3 camera = Object.FindObjectOfType<CameraController>().transform.position;
        Host.Step();
        // The one swing at x = 1.5 reaches all three: the enemy drops to health 1, the boss gets
        // die and the wood zone is destroyed.
        Assert.Equal(1, enemy.health);
        Assert.True(boss.die);
        Assert.False(wood);
        Assert.NotNull(GameObject.Find("DeathSplosion(Clone)"));
        Assert.NotEqual(camera, Object.FindObjectOfType<CameraController>().transform.position);
    }

    [Fact]
    public void ThrownHitboxesDestroyThemselvesOnTheirTargets()
    {
        Scene.Fresh();
        var player = Story.Level1();
        // The spear and second splash start on the lizard at x = 5, and the fire and first splash
        // on the box at x = 8.
        var lizard = Spawn<Lizard>(player, 5, "Lizard");
        var box = Spawn<boxExplode>(player, 8, "Box");
        var spear = Story.Trigger<PlayerHurtExplode>(5, 1);
        var fire = Story.Trigger<PlayerHurtExplode2>(8, 1);
        fire.blast = Scene.Obj("blast");
        var splash = Story.Trigger<PlayerHurtSplash>(8, 1);
        var splash2 = Story.Trigger<PlayerHurtSplash2>(5, 1);
        Host.Step();
        Assert.True(lizard.Hit && box.Hit);
        // After one step only the spear is destroyed; fire and both splashes remain, with fire's
        // blast switched off.
        Assert.False(spear);
        Assert.True(fire && splash && splash2);
        Assert.False(fire.blast.activeSelf);
        Assert.NotNull(GameObject.Find("DeathExplosion(Clone)"));
    }

    [Fact]
    public void SplashHitboxesBurnTorchesThroughTheGenerator()
    {
        Scene.Fresh();
        Scenes.RunnerMode();
        Host.Step(2);
        // Overlapped by the second splash, the torch is switched off rather than destroyed, and an
        // explode clone appears.
        var splash = Story.Trigger<PlayerHurtSplash2>(50, 50);
        var torch = Story.Zone(50, 50, "Torch");
        Host.Step();
        Assert.False(torch.activeSelf);
        Assert.NotNull(GameObject.Find("explode(Clone)"));
    }

    [Fact]
    public void EnemyChasesAttacksIsStunnedAndScoresWhenKilled()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var enemy = Spawn<Enemy>(player, 7);
        enemy.scoreValue = 15;
        Host.Step(2);
        // Two steps after spawning at x = 7, the enemy moves left toward the player at -2.
        Assert.Equal(-2f, enemy.GetComponent<Rigidbody2D>().velocity.x);
        // At x = 1.5 the enemy is in attack range, and Hit2 marks one hit: a single step sets
        // AttackZone and Stun and leaves health 1.
        enemy.transform.position = new Vector3(1.5f, 1, 0);
        enemy.Hit2 = true;
        Host.Step();
        Assert.True(Anim(enemy).GetBool("AttackZone") && Anim(enemy).GetBool("Stun"));
        Assert.Equal(1f, enemy.health);
        // kill removes the enemy by the next step and adds its scoreValue of 15 to a score that
        // starts at 0.
        enemy.gameObject.SendMessage("kill");
        Host.Step();
        Assert.False(enemy);
        Assert.Equal(15, Manager.scoreCount);
    }

    [Fact]
    public void EnemyOfAClueCountsOneKillAndDeathTriggersRemoveIt()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var enemy = Spawn<Enemy>(player, 7);
        // state 1 with Hit set makes the kill count toward the saved float check, which reads 1
        // after three steps.
        enemy.state = 1;
        enemy.Hit = true;
        Host.Step(3);
        Assert.Equal(1f, PlayerPrefs.GetFloat("check"));
        // A death-tagged zone on the enemy at x = 7 destroys it within two steps.
        Story.Zone(7, 1, "death");
        Host.Step(2);
        Assert.False(enemy);
    }

    [Fact]
    public void EachWalkingEnemyChasesTakesHitsAndIsKilled()
    {
        Scene.Fresh();
        var player = Story.Level1();
        // Six walkers start at x = 7, right of the player, and croco and oger start at x = -5,
        // left of it; each is expected to head toward the player.
        var lizard = Spawn<Lizard>(player, 7);
        var croco = Spawn<Croco>(player, -5);
        var lava = Spawn<Lava>(player, 7);
        var oger = Spawn<Oger>(player, -5);
        var rhino = Spawn<Rhino>(player, 7);
        var villian = Spawn<Villian>(player, 7);
        var fly = Spawn<FlyDragon>(player, 7);
        var bull = Spawn<bull>(player, 7);
        bull.moveSpeed = 2;
        // ResetonRespawn lets the test deactivate villian, reactivate it, call ResetObject and
        // check that it chases again.
        villian.gameObject.AddComponent<ResetonRespawn>();
        Host.Step(2);
        foreach (Component walker in new Component[] { lizard, lava, rhino, villian, fly, bull })
            Assert.True(walker.GetComponent<Rigidbody2D>().velocity.x < 0, walker.name);
        Assert.True(croco.GetComponent<Rigidbody2D>().velocity.x > 0 && oger.GetComponent<Rigidbody2D>().velocity.x > 0);
        villian.gameObject.SetActive(false);
        Host.Step();
        villian.gameObject.SetActive(true);
        villian.GetComponent<ResetonRespawn>().ResetObject();
        Host.Step(2);
        Assert.True(villian.GetComponent<Rigidbody2D>().velocity.x < 0);

        // One Hit2 leaves each of the five at health 1, so lava's second hit below is the one that
        // kills it.
        lizard.Hit2 = croco.Hit2 = lava.Hit2 = oger.Hit2 = rhino.Hit2 = true;
        Host.Step();
        Assert.Equal((1f, 1f, 1f, 1f, 1f), (lizard.health, croco.health, lava.health, oger.health, rhino.health));
        // Hits push away from the player: the two on its left back off to the left.
        Assert.Equal((-2f, -2f), (croco.GetComponent<Rigidbody2D>().velocity.x, oger.GetComponent<Rigidbody2D>().velocity.x));
        lava.Hit2 = true;
        Host.Step(2);
        Assert.False(lava);

        // bull is damaged through two flags, with a step after each: the expected healthCount of
        // -20 equals 100 - 60 - 60, and Shoot turns on.
        bull.damagePoint = 60;
        bull.damagePoint2 = 60;
        bull.damagehurt = true;
        Host.Step();
        bull.damagehurt1 = true;
        Host.Step();
        Assert.Equal((-20f, true), (bull.healthCount, Anim(bull).GetBool("Shoot")));

        fly.Hit = true;
        Host.Step();
        Assert.True(fly.Shoot);
        foreach (Component enemy in new Component[] { lizard, croco, oger, rhino, fly, bull })
            enemy.gameObject.SendMessage("kill");
        Host.Step();
        Assert.Empty(Object.FindObjectsOfType<Lizard>());
        Assert.Empty(Object.FindObjectsOfType<Rhino>());
        Assert.Empty(Object.FindObjectsOfType<bull>());
    }

    [Fact]
    public void BatsFlyInShootEverySecondCallAndExplode()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var bat = Spawn<Bats>(player, 9.5f);
        // Bats needs its prefabs, a shoot position and an AudioSource before it can shoot.
        bat.moveSpeed = 4;
        bat.shootball = Host.Prefab("shootball");
        bat.explosion = Host.Prefab("explosion");
        bat.shootposition = bat.transform;
        bat.AttackSound = bat.gameObject.AddComponent<AudioSource>();
        Host.Step(2);
        Assert.Equal(-4f, bat.myRigidbody.velocity.x);
        // The first shoot message spawns nothing and the second spawns a shootball, so a bat fires
        // on every second call.
        bat.gameObject.SendMessage("shoot");
        Host.Step();
        Assert.Null(GameObject.Find("shootball(Clone)"));
        bat.gameObject.SendMessage("shoot");
        Host.Step();
        Assert.NotNull(GameObject.Find("shootball(Clone)"));

        var sword = Hitbox(player);
        // Tagged FlyDragon and placed at x = 1 beside the player, the bat dies to the attack
        // within two steps and leaves an explosion clone.
        bat.tag = "FlyDragon";
        bat.transform.position = new Vector3(1, 1, 0);
        player.gameObject.SendMessage("attack");
        Host.Step(2);
        Assert.False(bat);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
    }

    [Fact]
    public void DragonTurnsToThePlayerShootsAndDiesFromHits()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var dragon = Spawn<dragon>(player, 5);
        dragon.shootball = Host.Prefab("shootball");
        dragon.shootposition = dragon.transform;
        dragon.damagePoint = 50;
        Host.Step();
        // After one step the x scale is 2, which the test reads as facing the player.
        Assert.Equal(2f, dragon.transform.localScale.x);
        dragon.gameObject.SendMessage("shoot");
        Assert.NotNull(GameObject.Find("shootball(Clone)"));
        // With damagePoint 50 the first hurt halves the health bar to 0.5, and the second destroys
        // the dragon.
        dragon.damagehurt = true;
        Host.Step();
        Assert.Equal(0.5f, dragon.HealthBar.transform.localScale.x);
        dragon.damagehurt = true;
        Host.Step(2);
        Assert.False(dragon);
    }

    [Fact]
    public void DragonShotsFlyAtThePlayersWallCheck()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var shot = Scene.Make<dragonshoot>();
        var shot2 = Scene.Make<dragonshoot2>();
        shot.transform.position = shot2.transform.position = new Vector3(10.54f, 0.95f, 0);
        // Sixty steps take the first shot from x = 10.54 to 8.54; the two types differ in x scale,
        // 1 against 1.5.
        Host.Step(60);
        Assert.Equal(8.54f, shot.transform.position.x, 2);
        Assert.Equal((1f, 1.5f), (shot.transform.localScale.x, shot2.transform.localScale.x));

        Scene.Fresh();
        var runner = Scenes.RunnerMode().thePlayer;
        var shot3 = Scene.Make<dragonshoot3>();
        var shot4 = Scene.Make<dragonshoot4>();
        shot3.transform.position = shot4.transform.position = new Vector3(20, 2, 0);
        // This dragonshoot4 at x = -20 moves right by 0.01 to 0.1 in two steps, while those at x =
        // 20 move left.
        var behind = Scene.Make<dragonshoot4>();
        behind.transform.position = new Vector3(-20, 2, 0);
        Host.Step(2);
        Assert.True(shot3.transform.position.x < 20 && shot4.transform.position.x < 20);
        Assert.InRange(behind.transform.position.x, -19.99f, -19.9f);
    }

    [Fact]
    public void ArrowTurnsToThePlayerFliesAndBurstsOnIt()
    {
        Scene.Fresh();
        var player = Story.Level1();
        var arrow = Story.Trigger<teer>(0, 6);
        arrow.explosion = Host.Prefab("explosion");
        arrow.explosionposition = arrow.gameObject;
        // Starting at (0, 6), after 30 steps the arrow's x is still 0 to three places and it has
        // come down; by 90 steps it is destroyed and an explosion clone is left.
        Host.Step(30);
        Assert.Equal(0f, arrow.transform.position.x, 3);
        Assert.True(arrow.transform.position.y < 6);
        Host.Step(60);
        Assert.False(arrow);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
    }

    [Fact]
    public void BulletsFlyTheWayThePlayerFaces()
    {
        Scene.Fresh();
        var player = Story.Level1();
        player.facingRight = false;
        var bullet = Scene.Make<MoveBullet>();
        // With facingRight false, six steps take the bullet to x = -1 and flip its scale to -1.5.
        Host.Step(6);
        Assert.Equal(-1f, bullet.transform.position.x, 3);
        Assert.Equal(-1.5f, bullet.transform.localScale.x);

        Scene.Fresh();
        Scenes.RunnerMode();
        Host.Step();
        var bullet2 = Scene.Make<MoveBullet2>();
        Host.Step(6);
        Assert.Equal(1f, bullet2.transform.position.x, 3);
    }

    [Fact]
    public void BoxShowsItsHitAndGoesOnExplode()
    {
        Scene.Fresh();
        var box = Scene.Make<boxExplode>();
        box.gameObject.AddComponent<Animator>();
        // Hit shows on the Animator's Hit bool after a step, and explode destroys the box by the
        // next one.
        box.Hit = true;
        Host.Step();
        Assert.True(box.GetComponent<Animator>().GetBool("Hit"));
        box.gameObject.SendMessage("explode");
        Host.Step();
        Assert.False(box);
    }
}
