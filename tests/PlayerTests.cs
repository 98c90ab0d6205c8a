/*
 * Checks the players' walking, running, jumping, knockback, wall jumps and punch timing in LVL1 by
 * holding keys for frames and sending contacts to the feet and wall sensors. Player 1 uses w, a,
 * d, z and LeftShift; player 2 uses i, j, l, b and N. A press counts only on the first frame a key
 * is held, since GetKeyDown compares with the previous frame's keys. Each frame lasts 0.02
 * seconds, so frame counts give the times in the test names.
 */
using UnityEngine;
using Xunit;

// The stand-in and the sensors hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    /// <summary>
    /// Any tag reaches the sensor; floor is used for ground and wall contacts alike.
    /// </summary>
    static void Touch(string sensor, bool enter) => Engine.Contact(Play.Find(sensor), "floor", enter);

    [Fact]
    public void Player1WalksRunsJumpsAndAnimatesFromItsOwnFeet()
    {
        Play.Level();
        var body = Play.Get<Rigidbody2D>("Player1");
        var animator = Play.Get<Animator>("Player1");
        Touch("P1Feet", true);
        // Both feet touch, so the release below shows that player 1 reads only P1Feet.
        Touch("P2Feet", true);

        Engine.Hold("d");
        Engine.Frame();
        Assert.Equal(5, body.velocity.x);
        Assert.True(Play.Get<SpriteRenderer>("Player1").flipX);
        Assert.True(animator.GetBool("Run"));

        // The string LeftShift matches KeyCode.LeftShift by its enum name.
        Engine.Hold("a", "LeftShift");
        Engine.Frame();
        Assert.Equal(-9, body.velocity.x);

        Engine.Hold("w");
        Engine.Frame();
        Assert.Equal(12, body.velocity.y);

        Touch("P1Feet", false);
        Engine.Hold("d");
        Engine.Frame();
        Assert.False(animator.GetBool("Run"));
        Assert.True(animator.GetBool("Jump"));
    }

    [Fact]
    public void Player2WalksRunsJumpsAndPunchesOnItsOwnKeys()
    {
        Play.Level();
        var body = Play.Get<Rigidbody2D>("Player2");
        Touch("P2Feet", true);
        // Waits 0.6 seconds so that a punch is allowed later on.
        Engine.Frame(30);

        Engine.Hold("l");
        Engine.Frame();
        Assert.Equal(5, body.velocity.x);
        Assert.True(Play.Get<Animator>("Player2").GetBool("Run"));

        Engine.Hold("j", "N");
        Engine.Frame();
        Assert.Equal(-9, body.velocity.x);

        // i jumps and b punches in one frame; after j the left hitbox comes up.
        Engine.Hold("i", "b");
        Engine.Frame();
        Assert.Equal(12, body.velocity.y);
        Assert.True(Play.Find("P2PunchLeft").activeSelf);
        Assert.False(Play.Find("P1PunchRight").activeSelf);

        // Turning while the punch is held: releasing it ends both sides' hitboxes.
        Engine.Hold("l", "b");
        Engine.Frame();
        Engine.Hold();
        Engine.Frame();
        Assert.Empty(Play.Shown("P2Punch"));
    }

    [Fact]
    public void EachWallSensorKnocksItsPlayerAwayFromTheHitForAFewFrames()
    {
        // A left sensor pushes its player right, a right one left; each player is hit by the
        // other's tag.
        foreach (var (sensor, player, tag, direction) in new[] {
            ("P1WallLeft", "Player1", "dam2", 1), ("P1WallRight", "Player1", "dam2", -1),
            ("P2WallLeft", "Player2", "dam", 1), ("P2WallRight", "Player2", "dam", -1) })
        {
            Play.Level();
            var body = Play.Get<Rigidbody2D>(player);
            var material = Play.Get<SpriteRenderer>(player).material;
            Engine.Contact(Play.Find(sensor), tag, true);
            Engine.Frame();
            Assert.Equal(15 * direction, body.velocity.x);
            Assert.Equal(Color.red, material.color);
            // Red and pushed for the first frame, both are undone within 16 frames (0.32 s).
            Engine.Frame(15);
            Assert.Equal((0f, Color.white), (body.velocity.x, material.color));
        }
    }

    [Fact]
    public void AWallJumpPushesAwayFromTheWallFor0_2Seconds()
    {
        foreach (var (sensor, player, key, direction) in new[] {
            ("P1WallLeft", "Player1", "w", 1), ("P1WallRight", "Player1", "w", -1),
            ("P2WallLeft", "Player2", "i", 1), ("P2WallRight", "Player2", "i", -1) })
        {
            Play.Level();
            var body = Play.Get<Rigidbody2D>(player);
            Touch(sensor, true);
            Engine.Hold(key);
            Engine.Frame();
            Assert.Equal((10f * direction, 10f), (body.velocity.x, body.velocity.y));
            Engine.Hold();
            // The push holds through 10 frames (0.2 s) and is gone by frame 12 (0.24 s).
            Engine.Frame(9);
            Assert.Equal(10f * direction, body.velocity.x);
            Engine.Frame(2);
            Assert.Equal(0, body.velocity.x);
        }
    }

    [Fact]
    public void APunchHitboxLasts0_2SecondsAndTheNextNeeds0_6Seconds()
    {
        Play.Level();
        var hitbox = Play.Find("P1PunchRight");
        Engine.Frame(30);
        Engine.Hold("z");
        Engine.Frame();
        Assert.True(hitbox.activeSelf);
        // The hitbox is up for 9 frames (0.18 s) and down after 11 (0.22 s).
        Engine.Frame(8);
        Assert.True(hitbox.activeSelf);
        Engine.Frame(2);
        Assert.False(hitbox.activeSelf);

        Engine.Hold();
        Engine.Frame(20);
        // This press comes 31 frames (0.62 s) after the first one and is refused.
        Engine.Hold("z");
        Engine.Frame();
        Assert.False(hitbox.activeSelf);
        Engine.Hold();
        Engine.Frame(31);
        // This press comes 32 frames (0.64 s) after the refused one and is taken.
        Engine.Hold("z");
        Engine.Frame();
        Assert.True(hitbox.activeSelf);

        // Turning left mid-punch, then letting go, must leave no player 1 hitbox shown.
        Engine.Hold("a", "z");
        Engine.Frame();
        Engine.Hold();
        Engine.Frame();
        Assert.Empty(Play.Shown("P1Punch"));
    }

    [Fact]
    public void TwoJumpsBeforeLandingAndBothComeBackOnTheGround()
    {
        Play.Level();
        var body = Play.Get<Rigidbody2D>("Player1");
        // One frame held, then one released, so each call is a fresh press.
        void Press() { Engine.Hold("w"); Engine.Frame(); Engine.Hold(); Engine.Frame(); }
        Touch("P1Feet", true);
        Press();
        Touch("P1Feet", false);
        // Velocity is zeroed, as no gravity acts here, so the check sees only the next jump.
        body.velocity = new Vector2(0, 0);
        Press();
        Assert.True(body.velocity.y > 10);
        body.velocity = new Vector2(0, 0);
        Press();
        // A third jump before landing does nothing.
        Assert.Equal(0, body.velocity.y);
        Touch("P1Feet", true);
        // Touching the ground again brings the jumps back.
        Press();
        Assert.True(body.velocity.y > 10);
    }
}
