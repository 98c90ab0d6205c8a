// Stand-in for the Unity engine, not the engine itself: the objects and components that the
// scripts in src/ use, holding their values. No physics solver and no renderer.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone is active even when the original is not, unlike Unity, which copies the
            // active state.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            foreach (var c in copy.components) Engine.Send(c, "Awake");
            return copy;
        }

        /// <summary>
        /// Only GameObjects are taken: a component passed here throws InvalidCastException, while
        /// Unity destroys just that component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Engine.doomed.TryAdd((GameObject)obj, t);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            AddComponent<Transform>();
            if (live) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // Awake runs even on an inactive object here, while Unity waits until the object
            // becomes active.
            Engine.Send(c, "Awake");
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the coroutine through at once: every WWW it yields has already finished.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Component { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
    }

    public class Animator : Component
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        // A copy starts from the controller's defaults, as a new object's animator does.
        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.bools = new Dictionary<string, bool>();
            return a;
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true from here on, while in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}
