// The example: plays the engine's part for the scripts in src/. It loads MainMenu (Scenes builds
// the scenes), then takes typed commands, one a line, until standard input ends:
//   <object> <method> [argument]   calls that public method, as a button or an input field does
//   <object> enter|exit <tag>      a collider with that tag starts or stops touching the object
//   keys <k1,k2 or -> <n>          holds those keys (- for none) for n frames
//   show                           prints each active object and its components' state
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Engine.SceneBuilder = Scenes.Build;
SceneManager.LoadScene("MainMenu");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (words.Length == 0) continue;
    if (words[0] == "show") Show();
    else if (words[0] == "keys" && words.Length == 3 && int.TryParse(words[2], out int frames))
    {
        Engine.Hold(words[1] == "-" ? new string[0] : words[1].Split(','));
        Engine.Frame(frames);
    }
    else Command(words);
}

static void Command(string[] words)
{
    var target = Engine.Objects.FirstOrDefault(o => o.name == words[0]);
    if (target == null) { Console.WriteLine($"no object named {words[0]}"); return; }
    if (words.Length == 3 && (words[1] == "enter" || words[1] == "exit"))
    {
        Engine.Contact(target, words[2], words[1] == "enter");
        return;
    }
    var name = words.Length > 1 ? words[1] : "";
    var call = target.GetComponents<Component>()
        .Select(c => (component: c, method: c.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
        .FirstOrDefault(found => found.method != null);
    if (call.method == null) { Console.WriteLine($"{words[0]} has no method named {name}"); return; }
    var parameters = call.method.GetParameters();
    if (parameters.Length != words.Length - 2) { Console.WriteLine($"{name} takes {parameters.Length} argument(s)"); return; }
    try
    {
        call.method.Invoke(call.component, parameters.Select(p => Convert.ChangeType(words[2], p.ParameterType)).ToArray());
    }
    catch (Exception e) { Console.WriteLine($"{name}: {(e.InnerException ?? e).Message}"); }
}

static void Show()
{
    foreach (var o in Engine.Objects.Where(o => o.activeSelf))
    {
        Console.WriteLine($"{o.name} [{o.tag}] at {o.transform.position}");
        foreach (var c in o.GetComponents<Component>())
        {
            var state = State(c);
            if (state != null) Console.WriteLine($"  {c.GetType().Name}: {state}");
        }
    }
}

static string State(Component c) => c switch
{
    Text t => $"\"{t.text}\"",
    Image i => $"sprite {i.sprite?.name}",
    Animator a => string.Join(" ", a.bools.Select(b => $"{b.Key}={b.Value}")),
    Rigidbody2D r => $"velocity {r.velocity}",
    AudioSource s => $"clip {s.clip?.name}, playing {s.isPlaying}",
    Renderer r => $"colour {r.material.color}, offset {r.material.mainTextureOffset}",
    _ when c.GetType().Assembly == typeof(Manag).Assembly => string.Join(" ", c.GetType()
        .GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
        .Where(f => Plain(f.FieldType) || f.FieldType.IsArray && Plain(f.FieldType.GetElementType()))
        .Select(f => $"{f.Name}={Value(f.GetValue(c))}")),
    _ => null,
};

static bool Plain(Type t) => t.IsPrimitive || t == typeof(string);

static string Value(object v) => v is IEnumerable list and not string ? $"[{string.Join(", ", list.Cast<object>())}]" : $"{v}";
