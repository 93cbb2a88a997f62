/*
 * Drives the story-mode player through simulated axes, buttons and taps, then reads its velocity,
 * scale, parent, rotation and flags to check movement, attacks, shield and animation events.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PlayerRunsBothWaysJumpsAndDoubleJumps()
    {
        Scene.Fresh();
        var player = Story.Level1();
        Input.SetAxis("Horizontal", 1);
        Host.Step();
        // Running right gives velocity 5 and scale 0.9, and running left mirrors both.
        Assert.Equal((5f, 0.9f), (player.myRigidbody.velocity.x, player.transform.localScale.x));
        Input.SetAxis("Horizontal", -1);
        Host.Step();
        Assert.Equal((-5f, -0.9f), (player.myRigidbody.velocity.x, player.transform.localScale.x));
        Input.SetAxis("Horizontal", 0);
        Input.PressButton("Jump");
        Host.Step();
        Assert.Equal(10f, player.myRigidbody.velocity.y);
        // Ten steps into the jump, a second press gives 8 instead of 10 and sets doubleJump.
        Host.Step(10);
        Input.PressButton("Jump");
        Host.Step();
        Assert.Equal(8f, player.myRigidbody.velocity.y);
        Assert.True(player.doubleJump);
    }

    [Fact]
    public void SpecialAttacksWaitForTheirMeterToDrainAtTheSavedSpeed()
    {
        Scene.Fresh();
        // currentload is the saved drain speed for hit2's meter.
        PlayerPrefs.SetInt("currentload", 50);
        var player = Story.Level1();
        var buttons = Object.FindObjectOfType<ButtonControl>();
        // hit2 attacks and sets button state 2, with its meter nearly full at between 0.9 and 1.
        Input.PressButton("hit2");
        Host.Step(2);
        Assert.True(player.onAttack);
        Assert.Equal(2f, buttons.state);
        Assert.InRange(buttons.button1loading.GetComponent<Image>().fillAmount, 0.9f, 1f);
        // Once the attacking event ends, hit2 does nothing while the meter drains; two seconds
        // later state is 0 and hit2 attacks again.
        player.gameObject.SendMessage("attacking");
        Input.PressButton("hit2");
        Host.Step();
        Assert.False(player.onAttack);
        Scene.Seconds(2);
        Assert.Equal(0f, buttons.state);
        Input.PressButton("hit2");
        Host.Step();
        Assert.True(player.onAttack);

        // hit3 drains at currentload2, which nothing has saved: its meter never comes back.
        Input.PressButton("hit3");
        Host.Step();
        Assert.True(player.kick2);
        Scene.Seconds(5);
        Assert.Equal(2f, buttons.state2);
    }

    [Fact]
    public void ShieldOnlyOnTheGround()
    {
        Scene.Fresh();
        var player = Story.Level1();
        // The shield rises on the ground, drops once the player is airborne and can't be raised
        // mid-air.
        Input.PressButton("shield");
        Host.Step();
        Assert.True(player.shield);
        Input.PressButton("Jump");
        Host.Step(10);
        Assert.False(player.shield);
        Input.PressButton("shield");
        Host.Step();
        Assert.False(player.shield);
    }

    [Fact]
    public void AnimationEventsSwitchTheHitboxThrowTheSpearAndClimb()
    {
        Scene.Fresh();
        var player = Story.Level1();
        player.gameObject.SendMessage("attack");
        Assert.True(player.PlayerHurt.activeSelf);
        player.gameObject.SendMessage("unattack");
        Assert.False(player.PlayerHurt.activeSelf);

        // BhalaShoot spawns the spear and its impact at once; a step later the player recoils at
        // -3 and the level manager is invincible.
        player.gameObject.SendMessage("BhalaShoot");
        Assert.NotNull(GameObject.Find("teer(Clone)"));
        Assert.NotNull(GameObject.Find("Bhalaimpact(Clone)"));
        Host.Step();
        Assert.Equal(-3f, player.myRigidbody.velocity.x);
        Assert.True(Object.FindObjectOfType<LevelManager>().invincible);

        Scene.Seconds(1.1f);
        // A hang1 zone on the player sets hang; newPosition clears EdgeActive and moves the player
        // by (1, 1).
        Story.Zone(player.transform.position.x, player.transform.position.y, "hang1");
        Host.Step();
        Assert.True(player.hang);
        player.theEdge.EdgeActive = true;
        Vector3 before = player.transform.position;
        player.gameObject.SendMessage("newPosition");
        Assert.False(player.theEdge.EdgeActive);
        Assert.Equal(before + new Vector3(1, 1, 0), player.transform.position);
        Input.SetAxis("Horizontal", 1);
        Host.Step(20);
        Assert.Equal(5f, player.myRigidbody.velocity.x);
    }

    [Fact]
    public void WallSlidePlatformsSlopesAndTapToFace()
    {
        Scene.Fresh();
        var player = Story.Level1();
        // A wall 20 high at x = 1.1: jumping and then pushing right into it makes the player
        // wall-slide at -0.7.
        var wall = Story.Block(1.1f, 10, 1);
        wall.transform.localScale = new Vector3(1, 20, 1);
        Input.PressButton("Jump");
        Host.Step(20);
        Input.SetAxis("Horizontal", 1);
        Host.Step();
        Assert.True(player.wallSliding);
        Assert.Equal(-0.7f, player.myRigidbody.velocity.y);
        Input.SetAxis("Horizontal", 0);
        Object.Destroy(wall);
        Host.Step(60);

        // The moving platform parents the player and carries it 2 units along; jumping clears the
        // parent within two steps.
        var platform = Story.Block(0, 0.5f, 4, "MovingPlatform");
        Host.Step();
        Assert.Equal(platform.transform, player.transform.parent);
        platform.transform.position += new Vector3(2, 0, 0);
        Assert.Equal(2f, player.transform.position.x, 3);
        Input.PressButton("Jump");
        Host.Step(2);
        Assert.Null(player.transform.parent);

        Object.Destroy(platform);
        Host.Step(150);
        // A slope tilts the player to 15 degrees.
        Story.Block(2, 0.5f, 4, "slope");
        Host.Step();
        Assert.Equal(Quaternion.Euler(0, 0, 15), player.transform.rotation);

        // In state 5 a tap at screen x 100 turns the player left.
        player.state = 5;
        Input.Click(new Vector3(100, 540, 0));
        Host.Step();
        Assert.Equal(-0.9f, player.transform.localScale.x);
    }
}
