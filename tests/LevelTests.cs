/*
 * Enters LVL1 through Play.Level with players Ana and Bo, then checks damage, lives, points, the
 * box, the background and the platforms. Contacts go straight to sensor objects with a hitbox's
 * tag or killer, so nothing has to overlap. Each frame lasts 0.02 seconds, so 20 frames make 0.4
 * seconds. Random rolls are checked by ranges, or against the roll that the script stored.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void APunchOnAWallSensorKnocksBackAndAKnockoutCostsALifeAndRespawns()
    {
        var cons = Play.Level();
        var combate = Play.Get<Combate>("Player1");
        // 30 frames (0.6 seconds) pass first so that a punch is allowed; b is player 2's punch
        // key.
        Engine.Frame(30);
        Engine.Hold("b");
        Engine.Frame();
        Assert.True(Play.Find("P2PunchRight").activeSelf);

        Engine.Contact(Play.Find("P1WallLeft"), Play.Find("P2PunchRight").tag, true);
        // The range matches one DamageControl(3) at combo 1, as the combo test further down shows.
        Assert.InRange(combate.damage, 3, 4);
        Assert.Equal(combate.damage + "%", combate.indicador.text);
        Assert.True(Play.Get<Nmove>("Player1").golpe);

        // With 300 damage the test expects a knockout without looking at the roll.
        combate.damage = 300;
        Engine.Contact(Play.Find("P1WallLeft"), "dam2", true);
        Assert.Equal((2, 0f, "0%"), (combate.vidas, combate.damage, combate.indicador.text));
        // 300 plus the hit's 3 to 4 gives 303 to 304, truncated as SavePts truncates 40.9 to 40,
        // and credited to slot 1.
        Assert.InRange(cons.puntos[1], 303, 304);
        Assert.Equal(Play.Find("Respawn1").transform.position, Play.Find("Player1").transform.position);
    }

    [Fact]
    public void AFallRespawnsCostsALifeAndCreditsTheDamageToTheOpponent()
    {
        var cons = Play.Level();
        var combate = Play.Get<Combate>("Player2");
        combate.damage = 12.5f;
        Engine.Contact(Play.Find("P2Feet"), "killer", true);
        Assert.Equal((2, 0f, "0%"), (combate.vidas, combate.damage, combate.indicador.text));
        // 12.5 becomes 12 in slot 0, since player 2 fell.
        Assert.Equal(new[] { 12, 0 }, cons.puntos);
        Assert.Equal(Play.Find("Respawn2").transform.position, Play.Find("Player2").transform.position);
    }

    [Fact]
    public void AtNoLivesTheWinnerPanelShowsBothPlayersAndPoints()
    {
        Play.Level();
        Play.Get<Combate>("Player2").damage = 20;
        // Three falls use up the three lives; only the first carries 20 damage, so Ana gets 20 and
        // Bo 0.
        for (int i = 0; i < 3; i++) Engine.Contact(Play.Find("P2Feet"), "killer", true);
        Assert.True(Play.Find("WonGui").activeSelf);
        var shown = new[] { "Winner", "WinnerPoints", "Loser", "LoserPoints" }.Select(n => Play.Get<UnityEngine.UI.Text>(n).text);
        Assert.Equal(new[] { "Ana", "20", "Bo", "0" }, shown);
    }

    [Fact]
    public void APunchBreaksABoxThatLeavesACopyAtARandomSpot()
    {
        Play.Level();
        var box = Play.Find("Box");
        Engine.Contact(box, "dam", true);
        Assert.True(box.GetComponent<Animator>().GetBool("dest"));
        Engine.Contact(box, "dam2", true);
        var copy = Assert.Single(Engine.Objects, o => o.name == "Box(Clone)");
        Assert.InRange(copy.transform.position.x, -20, 19);
        Assert.InRange(copy.transform.position.y, -2, 11);
        // The box is still there after 19 frames (0.38 s) and gone after 20 (0.4 s), so its
        // destroy delay ends in that span.
        Engine.Frame(19);
        Assert.NotNull(Play.Find("Box"));
        Engine.Frame();
        Assert.Null(Play.Find("Box"));
        // The copy's Animator starts with no flags set, so dest reads false there.
        Assert.False(copy.GetComponent<Animator>().GetBool("dest"));
    }

    [Fact]
    public void TheBackgroundScrollsAtATenthOfItsSpeed()
    {
        Play.Level();
        var material = Play.Get<Renderer>("Background").material;
        float before = material.mainTextureOffset.x;
        Engine.Frame(50);
        // 50 frames make one second, so the offset moves 0.05 a second, checked to 4 decimals.
        Assert.Equal(0.05f, material.mainTextureOffset.x - before, 4);
    }

    [Fact]
    public void PlatformsGoBackAndForthOrJumpBackToTheirStart()
    {
        Play.Level();
        var platform = new List<float>();
        var lift = new List<float>();
        for (int i = 0; i < 80; i++)
        {
            Engine.Frame();
            platform.Add(Play.Find("Platform").transform.position.x);
            lift.Add(Play.Find("Lift").transform.position.y);
        }
        // MoveTowards lands exactly on the target, so x reaches 1 exactly before it heads back.
        int turn = platform.IndexOf(1);
        Assert.True(turn > 0 && platform[turn + 1] < 1 && platform.Last() < platform[turn + 1]);
        // In 80 frames (1.6 s) the lift climbs past -1, never reaches 0 and is seen again at -2.
        Assert.Contains(-2, lift);
        Assert.True(lift.Max() > -1 && lift.Max() < 0);
    }

    [Fact]
    public void CombateMultipliesByTheComboRootAndKnocksOutWhenTheRollIsUnderAThirdOfTheDamage()
    {
        Play.Level();
        var combate = Play.Get<Combate>("Player1");
        combate.DamageControl(3);
        Assert.InRange(combate.damage, 3, 4);
        Assert.Equal((1, 3), (combate.combo, combate.vidas));

        combate.damage = 0; combate.combo = 4;
        combate.DamageControl(3);
        Assert.InRange(combate.damage, 6, 7);

        combate.damage = 200;
        combate.DamageControl(3);
        // Holds for either roll, as it compares the script's stored roll and probability.
        Assert.Equal(combate.ran < combate.prob, combate.vidas == 2);
    }

    [Fact]
    public void LvConsCreditsTheOtherSlotAndEndGameNamesEitherLoser()
    {
        var cons = Play.Level();
        cons.SavePts(1, 40.9f);
        cons.SavePts(2, 7);
        // Each call credits the other player's slot: 40.9 becomes 40 in slot 1, and 7 lands in
        // slot 0.
        Assert.Equal(new[] { 7, 40 }, cons.puntos);
        cons.EndGame(1);
        Assert.Equal(("Ana", "7", "Bo", "40", "21"), (cons.perdedor.text, cons.perdedor_pts.text, cons.ganador.text, cons.ganador_pts.text, cons.multiplier.text));
    }
}
