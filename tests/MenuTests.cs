/*
 * Drives the menu scene through the public methods its buttons call, then follows the choices into
 * LVL1 and back through the kept Manager object. Each test starts from Play.Menu or Play.Level,
 * which clear the scene and the keys first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OneWindowAtATimeAndClosingTheNamerFillsEmptyNames()
    {
        var menu = Play.Menu();
        var windows = new[] { "main", "p_selec", "levels", "credits", "menu" };
        // Going backwards starts at menu, so the first call must already hide main, the window
        // shown at start.
        foreach (var window in windows.Reverse())
        {
            menu.chngWindw(window);
            Assert.Equal(new[] { window }, windows.Where(w => Play.Find(w).activeSelf));
        }
        menu.savename("");
        menu.chngWindw("cnamer");
        Assert.False(Play.Find("Namer").activeSelf);
        Assert.Equal("player 1", menu.name1);
        Assert.Equal("JUGADOR2", menu.name2);
    }

    [Fact]
    public void PicksAlternateShowTheirPreviewAndThePlayButtonFollowsPlayer2()
    {
        var menu = Play.Menu();
        Assert.False(Play.Find("Play").activeSelf);
        // Picks alternate between the players: the first goes to player 1, c2 shows index 1,
        // P1Pick2.
        menu.playerSelector1("c2");
        Assert.Equal(new[] { "P1Pick2" }, Play.Shown("P1Pick"));
        Assert.False(Play.Find("Play").activeSelf);
        menu.playerSelector1("c4");
        Assert.Equal(new[] { "P2Pick4" }, Play.Shown("P2Pick"));
        Assert.Equal((1, 3, 1), (menu.n1, menu.n2, menu.cu_player));
        Assert.True(Play.Find("Play").activeSelf);

        menu.playerSelector1("rnd");
        Assert.Equal(new[] { "P1Pick" + (menu.n1 + 1) }, Play.Shown("P1Pick"));
        Assert.Equal(2, menu.cu_player);
    }

    [Fact]
    public void TheLevelShowsTheChoicesHandedOnThroughManag()
    {
        // Level 2 shows Level3, since the names start at 1 and the indexes at 0.
        var cons = Play.Level(pick1: "c2", pick2: "c3", level: "2");
        var manager = Play.Get<Manag>("Manager");
        Assert.Equal((1, 2, 2, "Ana", "Bo"), (manager.p1, manager.p2, manager.nivel, manager.usr1, manager.usr2));
        Assert.Equal(new[] { "P1Char2" }, Play.Shown("P1Char"));
        Assert.Equal(new[] { "P2Char3" }, Play.Shown("P2Char"));
        Assert.Equal(new[] { "Level3" }, Play.Shown("Level"));
        Assert.Equal(("Gui2", "Gui3"), (cons.UI1.sprite.name, cons.UI2.sprite.name));
        Assert.False(Play.Find("WonGui").activeSelf);
        Assert.Equal(new[] { "Ana", "Bo" }, Play.Get<Combate>("Player2").nams);
    }

    [Fact]
    public void TheMusicGetsItsClipAndTheFartButtonPlays()
    {
        var menu = Play.Menu();
        Assert.Same(menu.clip, Play.Get<AudioSource>("Music").clip);
        menu.frtpl();
        Assert.True(Play.Get<AudioSource>("Fart").isPlaying);
    }

    [Fact]
    public void ToMenuLeavesTheLevelAndKeepsManag()
    {
        Play.Level();
        var manager = Play.Find("Manager");
        Play.Get<TOMENU>("ToMenu").ToMenu();
        Assert.Null(Play.Find("Player1"));
        Assert.NotNull(Play.Find("MainMenu"));
        // The kept Manager comes before the new menu's objects in Engine.Objects, so Find returns
        // it.
        Assert.Same(manager, Play.Find("Manager"));
        Assert.Equal("Ana", manager.GetComponent<Manag>().usr1);
    }
}
