// The game's two scenes, built in code as the engine loads them from its scene files: the objects,
// their tags and the wiring that the inspector sets. Speeds and positions are plain values.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in creation order, which Engine.Objects keeps, so Start, Update and lookups by
/// name meet objects in the order they are made here.
/// </summary>
public static class Scenes
{
    /// <summary>Builds MainMenu or LVL1, then runs one frame so that every Start has run.</summary>
    public static void Build(string scene)
    {
        // Any other scene name builds nothing, yet one frame still runs over whatever objects the
        // load kept.
        if (scene == "MainMenu") BuildMenu();
        if (scene == "LVL1") BuildLevel();
        // This frame also runs one FixedUpdate and one Update on every active object, so each
        // scene is 0.02 seconds in when Build returns.
        Engine.Frame();
    }

    /// <summary>
    /// The constructor registers the object before its tag, position and active flag are set, and
    /// components added to it get Awake at once.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool active = true, float x = 0, float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        // Hidden objects stay in Engine.Objects, but frames send them no messages and
        // FindGameObjectWithTag skips them.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Names run from 1 to 4 and indexes from 0 to 3, so index 1 holds P1Pick2.
    /// </summary>
    static GameObject[] Four(string name, bool active) => Enumerable.Range(1, 4).Select(i => Make(name + i, active: active)).ToArray();

    static Text Label(string name) => Make(name).AddComponent<Text>();

    static void BuildMenu()
    {
        var manager = Make("Manager", "info");
        manager.AddComponent<Manag>();
#pragma warning disable CS0612 // db_con.im is marked obsolete in the scripts, and the scene still sets it
        // The NoConnection object is made active and is reached only through this field.
        manager.AddComponent<db_con>().im = Make("NoConnection");
#pragma warning restore CS0612
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.fuente = Make("Music").AddComponent<AudioSource>();
        menu.fart = Make("Fart").AddComponent<AudioSource>();
        menu.clip = new AudioClip { name = "MenuMusic" };
        // Only main starts shown, and the order of the names fixes the indexes handed to main,
        // levelgui and creditos on the next line.
        menu.ventanas = new[] { "main", "p_selec", "levels", "credits", "menu" }.Select(w => Make(w, active: w == "main")).ToArray();
        menu.main = menu.ventanas[0]; menu.levelgui = menu.ventanas[2]; menu.creditos = menu.ventanas[3];
        menu.namerwd = Make("Namer");
        menu.bt_play = Make("Play");
        menu.cpl1 = Four("P1Pick", false);
        menu.cpl2 = Four("P2Pick", false);
        Make("Leader").AddComponent<Leader>().board = new[] { Label("Board1"), Label("Board2") };
    }

    static void BuildLevel()
    {
        var cons = Make("Constructor", "Constructor").AddComponent<LvCons>();
        cons.UI1 = Make("P1Hud").AddComponent<Image>();
        cons.UI2 = Make("P2Hud").AddComponent<Image>();
        cons.ganador = Label("Winner"); cons.perdedor = Label("Loser");
        cons.ganador_pts = Label("WinnerPoints"); cons.perdedor_pts = Label("LoserPoints");
        cons.multiplier = Label("Multiplier");
        // Sprites run from Gui1 to Gui4; MenuTests expects picks c2 and c3 to give Gui2 and Gui3.
        cons.Guis = Enumerable.Range(1, 4).Select(i => new Sprite { name = "Gui" + i }).ToArray();
        // All twelve start shown; MenuTests expects one of each group to be left shown after the
        // first frame.
        cons.P1 = Four("P1Char", true);
        cons.P2 = Four("P2Char", true);
        cons.Nivel = Four("Level", true);
        cons.WonGui = Make("WonGui");

        var player1 = Player("Player1", "player1", -5, "P1Damage", 1);
        var move1 = player1.AddComponent<Nmove>();
        // player is 0 here while Combate's pl is 1, and each is set on its own.
        move1.player = 0; move1.animator = player1.GetComponent<Animator>();
        // PlayerTests expects these as velocities: 5 walking, 9 running, 12 jumping.
        move1.h_speed = 5; move1.r_speed = 9; move1.j_speed = 12;
        // Hitboxes go left then right; tags dam and dam2 are what the tests send to the other
        // player's wall sensors.
        move1.golp = new[] { Make("P1PunchLeft", "dam"), Make("P1PunchRight", "dam") };
        var player2 = Player("Player2", "player2", 5, "P2Damage", 2);
        var move2 = player2.AddComponent<Nmove1>();
        move2.player = 1; move2.animator = player2.GetComponent<Animator>();
        move2.h_speed = 5; move2.r_speed = 9; move2.j_speed = 12;
        move2.golp = new[] { Make("P2PunchLeft", "dam2"), Make("P2PunchRight", "dam2") };

        // The feet reach their player only through este; each respawn point is 5 units above that
        // player's start.
        var feet1 = Make("P1Feet", "p1").AddComponent<Checkground>();
        feet1.este = player1.transform; feet1.respawn = Make("Respawn1", x: -5, y: 5).transform;
        var feet2 = Make("P2Feet", "p2").AddComponent<Checkground1>();
        feet2.este = player2.transform; feet2.respawn = Make("Respawn2", x: 5, y: 5).transform;
        // These sensors get no links here; their state sits in static fields, which Play clears
        // before each test.
        Make("P1WallLeft").AddComponent<CheckWall_l>();
        Make("P1WallRight").AddComponent<CheckWall_r>();
        Make("P2WallLeft").AddComponent<CheckWall_l1>();
        Make("P2WallRight").AddComponent<CheckWall_r1>();

        var box = Make("Box", x: 3, y: 2);
        box.AddComponent<Destroyer>();
        box.AddComponent<Animator>();
        var background = Make("Background");
        // The Renderer is added first, so it already exists when Background's Awake runs.
        background.AddComponent<Renderer>();
        background.AddComponent<Background>();
        // Platform moves in mode 1 between x -1 and 1; Lift moves in mode 2 from y -2 toward 0.
        Mover("Platform", 1, Make("PointA", x: -1, y: -1), Make("PointB", x: 1, y: -1));
        Mover("Lift", 2, Make("LiftBottom", x: 8, y: -2), Make("LiftTop", x: 8, y: 0));
        Make("ToMenu").AddComponent<TOMENU>();
    }

    static GameObject Player(string name, string tag, float x, string damage, int pl)
    {
        var o = Make(name, tag, x: x);
        // These come before Combate so they exist when its Awake runs; Transform is already at
        // index 0.
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Animator>();
        var combate = o.AddComponent<Combate>();
        combate.pl = pl;
        combate.indicador = Label(damage);
        return o;
    }

    static void Mover(string name, int mode, GameObject a, GameObject b)
    {
        // The mover starts on point a; both points are separate objects, held by their transforms.
        var mover = Make(name, x: a.transform.position.x, y: a.transform.position.y).AddComponent<ObjMoves>();
        mover.mode = mode; mover.point_a = a.transform; mover.point_b = b.transform;
    }
}
