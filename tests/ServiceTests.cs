/*
 * Runs the game's menu and level objects against a live score service and checks the resulting
 * leaderboard text. Each test sets up a scene through Play, triggers name saving, contacts or
 * direct point credits, then reads the board through Board(). Every name gets this run's suffix,
 * so entries left by earlier runs on the same server can't satisfy the assertions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Needs the score service on localhost:3000 (README); each test's names carry this run's mark.
public class ServiceTests
{
    /// <summary>
    /// The first 8 hex characters of a fresh GUID, such as "3f9a1c0b", are shared by every test in
    /// this process.
    /// </summary>
    static readonly string run = Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// CallerFilePath is filled at compile time with this source file's path, so db.php is found
    /// relative to the tests folder whatever the working directory is.
    /// </summary>
    static string Page([CallerFilePath] string file = "") =>
        Path.Combine(Path.GetDirectoryName(file), "..", "Assets", "Scripts", "db.php");

    static string Name(string who) => who + "-" + run;

    /// <summary>The leaderboard's lines, as the menu's Leader button shows them on both boards.</summary>
    static string[] Board()
    {
        Play.Menu();
        Play.Get<Leader>("Leader").SCour();
        string text = Play.Get<Text>("Board1").text;
        Assert.Equal(text, Play.Get<Text>("Board2").text);
        // RemoveEmptyEntries drops blank lines, so each element is one "name points" line.
        return text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void SeterRegistersBothNamesWithNoPoints()
    {
        var menu = Play.Menu();
        menu.savename(Name("Nadia"));
        menu.savename2(Name("Nico"));
        menu.seter();
        var board = Board();
        Assert.Contains(Name("Nadia") + " 0", board);
        Assert.Contains(Name("Nico") + " 0", board);
    }

    [Fact]
    public void TheMenuAsksTheServerAtStartAndAnErrorReplyKeepsTheNotice()
    {
        Play.Menu();
        Assert.False(Play.Find("NoConnection").activeSelf);
        Assert.Contains("Test 0", Board());

        var start = new ProcessStartInfo("php", Page()) { RedirectStandardOutput = true };
        // The test treats the page's output with an unreachable database as an error reply.
        start.Environment["SCORES_DB"] = "/nonexistent/scores.sqlite";
        string reply = Process.Start(start).StandardOutput.ReadToEnd();
        // The notice is switched on first, so the assertion checks that conSet leaves it on.
        Play.Find("NoConnection").SetActive(true);
        Play.Get<db_con>("Manager").conSet(reply);
        Assert.True(Play.Find("NoConnection").activeSelf, reply);
    }

    [Fact]
    public void AFallCreditsTheFallersDamageToTheOtherPlayersName()
    {
        Play.Level(Name("Fabio"), Name("Flor"));
        Play.Get<Combate>("Player2").damage = 12.5f;
        // Player2 falling credits Player2's 12.5 damage to Player1's name, shown as 12.
        Engine.Contact(Play.Find("P2Feet"), "killer", true);
        Play.Get<Combate>("Player1").damage = 7;
        Engine.Contact(Play.Find("P1Feet"), "killer", true);
        var board = Board();
        Assert.Contains(Name("Fabio") + " 12", board);
        Assert.Contains(Name("Flor") + " 7", board);
    }

    [Fact]
    public void ABoxBrokenByPlayer2GivesPlayer2sName100()
    {
        Play.Level(Name("Bruno"), Name("Bea"));
        Engine.Contact(Play.Find("Box"), "dam2", true);
        var board = Board();
        Assert.Contains(Name("Bea") + " 100", board);
        Assert.DoesNotContain(board, line => line.StartsWith(Name("Bruno")));
    }

    [Fact]
    public void TheLeaderboardListsPlayersHighestFirst()
    {
        Play.Menu();
        var db = Play.Get<db_con>("Manager");
        db.addPoints(Name("Lia"), 5);
        db.addPoints(Name("Leo"), 30);
        db.addPoints(Name("Luz"), 10);
        var mine = new[] { Name("Leo") + " 30", Name("Luz") + " 10", Name("Lia") + " 5" };
        // Where keeps only this run's lines in board order, so other players' entries don't affect
        // the order check.
        Assert.Equal(mine, Board().Where(mine.Contains));
    }

    [Fact]
    public void ASecondCreditAddsToTheFirstAndANameWithASpaceOrAmpersandArrivesWhole()
    {
        Play.Menu();
        var db = Play.Get<db_con>("Manager");
        string name = Name("Ana María & Co");
        db.addPoints(name, 5);
        db.addPoints(name, 7);
        Assert.Contains(name + " 12", Board());
    }
}
