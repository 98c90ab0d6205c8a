// Stand-in for the Unity engine, not the engine itself: scene loading, the UI components, and the
// host surface (Engine) with which the example and the tests play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();

        /// <summary>Builds the named scene; LoadScene calls it once the old scene's objects are gone.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>The live objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Holds exactly these keys from the next frame on.</summary>
        public static void Hold(params string[] keys)
        {
            Input.held.Clear();
            Input.held.UnionWith(keys);
        }

        /// <summary>Runs frames: Start where it has not run, then FixedUpdate and Update, on active objects.</summary>
        public static void Frame(int count = 1)
        {
            for (int n = 0; n < count; n++)
            {
                var live = objects.ToList();
                foreach (var o in live)
                    foreach (var c in o.components.ToList())
                        if (o.active && objects.Contains(o) && !c.started) { c.started = true; Send(c, "Start"); }
                foreach (var message in new[] { "FixedUpdate", "Update" })
                    foreach (var o in live)
                        foreach (var c in o.components.ToList())
                            if (o.active && objects.Contains(o) && c.started) Send(c, message);
                foreach (var o in doomed.Keys.ToList())
                    if ((doomed[o] -= Time.deltaTime) <= 0.0001f) { doomed.Remove(o); objects.Remove(o); }
                Input.before = new HashSet<string>(Input.held, StringComparer.OrdinalIgnoreCase);
            }
        }

        /// <summary>A collider tagged tag starts (enter) or stops touching the triggers on target.</summary>
        public static void Contact(GameObject target, string tag, bool enter)
        {
            var other = new GameObject(tag, false) { tag = tag }.AddComponent<Collider2D>();
            if (target.active)
                foreach (var c in target.components.ToList()) Send(c, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
        }

        /// <summary>Empties the scene, kept objects too, and lets go of every key.</summary>
        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            Input.held.Clear();
            Input.before.Clear();
        }

        internal static void Load(string scene)
        {
            objects.RemoveAll(o => !o.kept);
            SceneBuilder?.Invoke(scene);
        }

        // Calls an engine message by name, as the engine does; what a script throws is written out.
        internal static void Send(Component c, string message, params object[] args)
        {
            var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}
