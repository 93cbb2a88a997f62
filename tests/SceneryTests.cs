/*
 * Checks the level's scenery behaviours one at a time. Each test calls Scene.Fresh to reset the
 * host, builds only the components and linked objects a behaviour reads, advances time with
 * Host.Step or Scene.Seconds, and asserts positions, active flags or colours. Trigger-based pieces
 * are placed at the origin beside a Player-tagged zone from Walker, so they overlap from the first
 * step. Scene.Seconds turns seconds into steps at sixty per second, and the frame counts below are
 * reasoned on that scale.
 */
using PC2D;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
    /// <summary>
    /// A bare trigger zone tagged Player at the given point, for tests where only the tag and the
    /// overlap matter.
    /// </summary>
    static GameObject Walker(float x, float y) => Story.Zone(x, y, "Player");

    [Fact]
    public void MovingObjectGoesToTheEndThenBack()
    {
        Scene.Fresh();
        var mover = Scene.Make<MovingObjects>();
        mover.objectToMove = Scene.Obj("platform");
        mover.startPoint = Scene.Obj("start").transform;
        mover.endPoint = Scene.Obj("end").transform;
        mover.endPoint.position = new Vector3(1, 0, 0);
        // Start sits at the origin and end at x = 1. At speed 6 and sixty steps a second the
        // platform covers 0.1 per step, so 10 steps reach the end and 5 more bring it back to x =
        // 0.5.
        mover.moveSpeed = 6;
        Host.Step(10);
        Assert.Equal(1f, mover.objectToMove.transform.position.x, 3);
        Host.Step(5);
        Assert.Equal(0.5f, mover.objectToMove.transform.position.x, 3);
    }

    [Fact]
    public void FallPlatformDropsFallDelayAfterThePlayerLands()
    {
        Scene.Fresh();
        var platform = Scene.Make<FallPlatform>();
        // The platform starts kinematic, and the test reads that flag to tell whether it has begun
        // to fall.
        platform.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        platform.gameObject.AddComponent<BoxCollider2D>();
        platform.fallDelay = 0.5f;
        var player = Scene.Obj("player");
        player.tag = "Player";
        player.AddComponent<BoxCollider2D>();
        // The player's default one-unit box has its bottom at y = 0.5, which is the top of the
        // platform's box, so contact begins at once.
        player.transform.position = new Vector3(0, 1, 0);
        // 20 steps is about 0.33 s, short of the 0.5 s delay, and 35 steps is about 0.58 s, past
        // it. Together they bracket the moment the platform should turn dynamic.
        Host.Step(20);
        Assert.True(platform.GetComponent<Rigidbody2D>().isKinematic);
        Host.Step(15);
        Assert.False(platform.GetComponent<Rigidbody2D>().isKinematic);
    }

    [Fact]
    public void BrokenPlatformFadesWhenSteppedOnThenGoes()
    {
        Scene.Fresh();
        var broken = Story.Trigger<BrokenPlatform>(0, 0);
        // Both halves carry a sprite renderer because the fade is read from its colour alpha.
        broken.first = Scene.Make<SpriteRenderer>().gameObject;
        broken.second = Scene.Make<SpriteRenderer>().gameObject;
        broken.lifeTime = 1;
        var walker = Walker(0, 0);
        // A single step of overlap already drops the first half to half opacity.
        Host.Step();
        Assert.Equal(0.5f, broken.first.GetComponent<SpriteRenderer>().color.a);
        // One second later the platform has hidden itself.
        Scene.Seconds(1);
        Assert.False(broken.gameObject.activeSelf);
        // Afterwards lifeTime and alphalevel are expected to read 2 and 1, not the lifeTime of 1
        // set above.
        Assert.Equal((2f, 1f), (broken.lifeTime, broken.alphalevel));
    }

    [Fact]
    public void TeleportMovesThePlayerOntoThePlane()
    {
        Scene.Fresh();
        var door = Story.Trigger<teleport>(0, 0);
        door.newposition = Scene.Obj("exit").transform;
        // The exit has z = 7, but the player must land on the z = 0 plane, taking only x and y
        // from the exit.
        door.newposition.position = new Vector3(30, 4, 7);
        var walker = Walker(0, 0);
        Host.Step();
        Assert.Equal(new Vector3(30, 4, 0), walker.transform.position);
    }

    [Fact]
    public void TriggerShowsItsObjectAndHideHidesTwo()
    {
        Scene.Fresh();
        var show = Story.Trigger<trigger>(0, 0);
        show.Object = Scene.Obj("shown");
        show.Object.SetActive(false);
        var hide = Story.Trigger<hide>(0, 0);
        hide.object1 = Scene.Obj();
        hide.object2 = Scene.Obj();
        hide.object3 = Scene.Obj();
        // Both triggers share the walker's spot, so one step fires both. hide is expected to
        // switch off its first two objects and leave object3 active.
        Walker(0, 0);
        Host.Step();
        Assert.True(show.Object.activeSelf);
        Assert.Equal((false, false, true), (hide.object1.activeSelf, hide.object2.activeSelf, hide.object3.activeSelf));
    }

    [Fact]
    public void EnableFollowsWhatTheCameraSees()
    {
        Scene.Fresh();
        // The camera follows a target at the origin, so the sign, also at the origin, starts in
        // view.
        var camera = Story.Camera(Scene.Obj("target"));
        var sign = Scene.Make<enable>();
        sign.gameObject.AddComponent<SpriteRenderer>();
        sign.this1 = Scene.Obj("shown");
        sign.this1.SetActive(false);
        Host.Step();
        Assert.True(sign.this1.activeSelf);
        // Moving the target 100 units away drags the camera off the sign, so one step later this1
        // is hidden again.
        camera.target.transform.position = new Vector3(100, 0, 0);
        Host.Step();
        Assert.False(sign.this1.activeSelf);
    }

    [Fact]
    public void TimerSwitchesItsObjectEveryThreeSeconds()
    {
        Scene.Fresh();
        var timer = Scene.Make<timer>();
        timer.this1 = Scene.Obj("blade");
        // The blade is hidden on the first step, shown once three seconds have passed, and hidden
        // again after 3.1 more seconds. The extra tenth keeps the check clear of the switch
        // moment.
        Host.Step();
        Assert.False(timer.this1.activeSelf);
        Scene.Seconds(3);
        Assert.True(timer.this1.activeSelf);
        Scene.Seconds(3.1f);
        Assert.False(timer.this1.activeSelf);
    }

    [Fact]
    public void DestroyAndInactiveOverTime()
    {
        Scene.Fresh();
        var smoke = Scene.Make<DestroyOverTime>();
        smoke.lifeTime = 0.5f;
        var flash = Scene.Make<inActiveOverTime>();
        flash.lifeTime = 0.5f;
        // At 0.4 s both objects are still there. At 0.6 s, past the 0.5 s lifetime, the smoke
        // object is destroyed, which Unity's object-to-bool check reports as false. The flash is
        // only deactivated, and its lifeTime then reads 2.
        Scene.Seconds(0.4f);
        Assert.True(smoke && flash.gameObject.activeSelf);
        Scene.Seconds(0.2f);
        Assert.False(smoke);
        Assert.Equal((false, 2f), (flash.gameObject.activeSelf, flash.lifeTime));
    }

    [Fact]
    public void FadeInClearsTheBlackScreenThenHidesIt()
    {
        Scene.Fresh();
        var fade = Scene.Make<Image>();
        // This is a one-second fade on a UI image. About half the alpha is gone after 0.5 s, and
        // after 1.1 s in all the image's object is switched off.
        fade.gameObject.AddComponent<FadeIn>().fadeTime = 1;
        Scene.Seconds(0.5f);
        Assert.InRange(fade.color.a, 0.4f, 0.6f);
        Scene.Seconds(0.6f);
        Assert.False(fade.gameObject.activeSelf);
    }

    [Fact]
    public void ParallaxMovesBackgroundsByTheirDepth()
    {
        Scene.Fresh();
        var camera = Scene.Obj("camera");
        var one = camera.AddComponent<Parallaxing>();
        var two = camera.AddComponent<Parallaxing2>();
        one.backgrounds = new[] { Scene.Obj("far").transform };
        two.backgrounds = new[] { Scene.Obj("far2").transform };
        one.backgrounds[0].position = two.backgrounds[0].position = new Vector3(0, 0, -2);
        // Both scripts sit on the same camera object, and each moves one background at z = -2 with
        // smoothing 1.
        one.smoothing = two.smoothing = 1;
        // A step before the move lets both scripts run once at the starting position, so the
        // change below is seen as a single move of (1, 1).
        Host.Step();
        camera.transform.position = new Vector3(1, 1, 0);
        Host.Step();
        // With depth -2, each unit of camera motion shifts the background by -2. Parallaxing does
        // this only on x, giving (-2, 0); Parallaxing2 does it on x and y, giving (-2, -2). z is
        // untouched.
        Assert.Equal(new Vector3(-2, 0, -2), one.backgrounds[0].position);
        Assert.Equal(new Vector3(-2, -2, -2), two.backgrounds[0].position);
    }

    [Fact]
    public void CameraFollowCopiesXAndY()
    {
        Scene.Fresh();
        var follow = Scene.Make<CameraFollow>();
        // Only x and y come from the target, so the camera's own z of -10 must survive the
        // target's z of 5.
        follow.transform.position = new Vector3(0, 0, -10);
        follow.target = Scene.Obj("target").transform;
        follow.target.position = new Vector3(3, 4, 5);
        Host.Step();
        Assert.Equal(new Vector3(3, 4, -10), follow.transform.position);
    }

    [Fact]
    public void CameraControllerFollowsHoldsAndShakes()
    {
        Scene.Fresh();
        var target = Scene.Obj("target");
        var camera = Story.Camera(target);
        target.transform.position = new Vector3(3, 4, 0);
        // Story.Camera starts at z = -10, and following keeps that z.
        Host.Step();
        Assert.Equal(new Vector3(3, 4, -10), camera.transform.position);
        // State 2 is expected to hold the camera still, so the target's jump to (9, 9) leaves x at
        // 3.
        camera.State = 2;
        target.transform.position = new Vector3(9, 9, 0);
        Host.Step();
        Assert.Equal(3f, camera.transform.position.x);
        // ShakeCamera(0.5, 1) must move the camera off its held spot, but x must stay within 0.5
        // of 3.
        camera.ShakeCamera(0.5f, 1);
        Host.Step();
        Assert.NotEqual(new Vector3(3, 4, -10), camera.transform.position);
        Assert.InRange(camera.transform.position.x, 2.5f, 3.5f);
    }

    [Fact]
    public void LadderZoneSetsTheMotorsZone()
    {
        Scene.Fresh();
        var ladder = Story.Trigger<LadderZone>(0, 0);
        // The trigger is set to Top and the motor starts at Bottom, so a changed value proves the
        // overlap was handled.
        ladder.zone = PlatformerMotor2D.LadderZone.Top;
        var motor = Walker(0, 0).AddComponent<PlatformerMotor2D>();
        motor.ladderZone = PlatformerMotor2D.LadderZone.Bottom;
        Host.Step();
        Assert.Equal(PlatformerMotor2D.LadderZone.Top, motor.ladderZone);
    }

    [Fact]
    public void FourKillsCountedInCheckShowTheClue()
    {
        Scene.Fresh();
        var level = Story.Trigger<triggerLevel1>(0, 0);
        level.first = Scene.Obj("first");
        level.second = Scene.Obj("second");
        level.clue = Scene.Obj("clue");
        // All three start hidden, so any later true was caused by the trigger.
        foreach (var shown in new[] { level.first, level.second, level.clue }) shown.SetActive(false);
        level.waitToMove = 1;
        Walker(0, 0);
        // The first overlap shows first at once, and second follows after waitToMove, 1 s here.
        Host.Step();
        Assert.Equal((true, false), (level.first.activeSelf, level.second.activeSelf));
        Scene.Seconds(1);
        Assert.True(level.second.activeSelf);
        // A saved check of 4 gives the four kills of the test's name. Within 2.1 s the trigger is
        // expected to swap first for the clue, which hides again after three more seconds.
        PlayerPrefs.SetFloat("check", 4);
        Scene.Seconds(2.1f);
        Assert.Equal((false, true), (level.first.activeSelf, level.clue.activeSelf));
        Scene.Seconds(3);
        Assert.False(level.clue.activeSelf);
    }

    [Fact]
    public void HangHoldsThePlayerUnlessHit()
    {
        Scene.Fresh();
        // Level1 puts the player on ground at the origin, and the rope's hang-tagged trigger is 3
        // units above it.
        var player = Story.Level1();
        var rope = Story.Trigger<hang>(0, 3, "hang");
        // With hit set, a jump into the rope must not grab it.
        rope.hit = true;
        Input.PressButton("Jump");
        Host.Step(15);
        Assert.False(player.Hang);
        // 100 steps let the player land before the second try.
        Host.Step(100);
        rope.hit = false;
        Input.PressButton("Jump");
        Host.Step(15);
        // A grab parents the player to the rope and zeroes gravity. A further jump lets go and
        // clears the parent.
        Assert.True(player.Hang);
        Assert.Equal(rope.transform, player.transform.parent);
        Assert.Equal(0f, player.myRigidbody.gravityScale);
        Input.PressButton("Jump");
        Host.Step(30);
        Assert.Null(player.transform.parent);
    }
}
