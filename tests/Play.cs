using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Starts the game as the example does, through its scenes and the stand-in's host surface.
static class Play
{
    /// <summary>A fresh start at MainMenu, with the sensors' static flags cleared.</summary>
    public static MainMenu Menu()
    {
        Engine.Clear();
        Checkground.isGrounded = Checkground1.isGrounde = false;
        CheckWall_l.wallChecked_l = CheckWall_r.wallChecked_r = false;
        CheckWall_l1.wallChecked_l = CheckWall_r1.wallChecked_r = false;
        Engine.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene("MainMenu");
        return Get<MainMenu>("MainMenu");
    }

    /// <summary>From the menu into LVL1 with these names and picks, as the buttons do.</summary>
    public static LvCons Level(string name1 = "Ana", string name2 = "Bo", string pick1 = "c1", string pick2 = "c2", string level = "0")
    {
        var menu = Menu();
        menu.savename(name1);
        menu.savename2(name2);
        menu.playerSelector1(pick1);
        menu.playerSelector1(pick2);
        menu.Sender(level);
        menu.Scene();
        return Get<LvCons>("Constructor");
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static string[] Shown(string prefix) =>
        Engine.Objects.Where(o => o.name.StartsWith(prefix) && o.activeSelf).Select(o => o.name).ToArray();
}
