using UnityEngine;
using Xunit;

// The stand-in and the sensors hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    [Fact]
    public void Player1WalksRunsJumpsAndAnimatesFromItsOwnFeet()
    {
        Engine.Clear();
        var player1 = new GameObject("Player1") { tag = "player1" };
        var body = player1.AddComponent<Rigidbody2D>();
        var sprite = player1.AddComponent<SpriteRenderer>();
        var move = player1.AddComponent<Nmove>();
        move.animator = player1.AddComponent<Animator>();
        move.h_speed = 5; move.r_speed = 9; move.j_speed = 12;
        move.golp = new[] { new GameObject("P1PunchLeft"), new GameObject("P1PunchRight") };
        new GameObject("Player2") { tag = "player2" };
        var feet1 = new GameObject("P1Feet");
        feet1.AddComponent<Checkground>();
        var feet2 = new GameObject("P2Feet");
        feet2.AddComponent<Checkground1>();
        Engine.Frame();
        Engine.Contact(feet1, "floor", true);
        Engine.Contact(feet2, "floor", true);

        Engine.Hold("d");
        Engine.Frame();
        Assert.Equal(5, body.velocity.x);
        Assert.True(sprite.flipX);
        Assert.True(move.animator.GetBool("Run"));

        Engine.Hold("d", "LeftShift");
        Engine.Frame();
        Assert.Equal(9, body.velocity.x);

        Engine.Hold("w");
        Engine.Frame();
        Assert.Equal(12, body.velocity.y);

        Engine.Contact(feet1, "floor", false);
        Engine.Hold("d");
        Engine.Frame();
        Assert.False(move.animator.GetBool("Run"));
    }
}
