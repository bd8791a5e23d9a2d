// Stand-in for the Unity 4 engine (UnityEngine): a single-threaded player loop with no rendering,
// sound or physics, holding only the members that the game's scripts call. Positions add up
// along the parents; rotation and scale do not carry over to the children. Player is the host's
// side, which Unity keeps to itself: it registers the scene builders and advances the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        public override string ToString() => name;

        /// <summary>
        /// Unity destroys at the end of the current frame and calls OnDestroy. This stub removes
        /// the object, its children and its components at once and calls only OnDisable, so code
        /// after Destroy in the same frame already sees null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) gameObject.Remove();
            else if (obj is Component component && !component.destroyed) component.gameObject.Remove(component);
        }

        public static Object FindObjectOfType(Type type) =>
            Player.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = !ReferenceEquals(a, null) && !a.destroyed, bLive = !ReferenceEquals(b, null) && !b.destroyed;
            return aLive || bLive ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();

        public static GameObject Find(string name) => Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy) behaviour.Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            var tree = Tree().ToList();
            var was = tree.Select(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != was[i]) tree[i].Notify(!was[i]);
        }

        /// <summary>Calls the named method on every behaviour of this active object, passing value where the method takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity by default logs an error when no behaviour has the method, but here a missing
            // method is skipped silently.
            if (!activeInHierarchy) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName, value);
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        void Notify(bool on)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                if (on) behaviour.Wake(); else behaviour.Sleep();
        }

        internal void Remove(Component component)
        {
            if (component is MonoBehaviour behaviour && activeInHierarchy) behaviour.Sleep();
            components.Remove(component);
            component.destroyed = true;
        }

        internal void Remove()
        {
            if (destroyed) return;
            var tree = Tree().ToList();
            foreach (var o in tree.Where(o => o.activeInHierarchy).ToList()) o.Notify(false);
            foreach (var o in tree)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                Player.objects.Remove(o);
            }
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Collider collider => GetComponent<Collider>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { owner = this, body = routine };
            if (running.Step()) Player.routines.Add(running);
        }

        internal void Wake()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled && !destroyed && gameObject.activeInHierarchy) Call("OnEnable");
        }

        internal void Sleep()
        {
            if (awoken && enabled) Call("OnDisable");
            Player.routines.RemoveAll(r => r.owner == this);
        }

        /// <summary>Finds a message by name, public or private, as Unity does; an IEnumerator result runs as a coroutine.</summary>
        internal void Call(string message, object value = null)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            var arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            // An exception thrown by a message goes straight out of Player.Frame to Commands.Run
            // and ends the rest of that frame; Unity logs it and goes on with the other scripts.
            if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine) StartCoroutine(routine);
        }
    }

    class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal float wait;

        internal bool Step()
        {
            if (!body.MoveNext()) return false;
            wait = body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;
        Vector3 angles;
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => up;
            set { var keep = position; up?.children.Remove(this); up = value; value?.children.Add(this); position = keep; }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
        }

        public Quaternion rotation { get => new Quaternion { euler = angles }; set => eulerAngles = value.euler; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Component[] GetComponentsInChildren(Type type) =>
            gameObject.Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>A key read as another type than it was stored gives the default, as in Unity.</summary>
    public static class PlayerPrefs
    {
        static T Get<T>(string key, T defaultValue) => Player.prefs.TryGetValue(key, out var value) && value is T stored ? stored : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Player.prefs[key] = value;
        public static void SetFloat(string key, float value) => Player.prefs[key] = value;
        public static void SetString(string key, string value) => Player.prefs[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// This is always Android, whatever the machine.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int loadedLevel { get; private set; }

        /// <summary>Destroys every object that DontDestroyOnLoad does not keep, then builds the scene.</summary>
        public static void LoadLevel(int index)
        {
            foreach (var o in Player.objects.Where(o => o.transform.parent == null && !o.kept).ToList()) o.Remove();
            loadedLevel = index;
            Player.scenes[index]();
        }

        /// <summary>
        /// It only sets the flag that ends Program's read loop, and no OnApplicationQuit message is
        /// sent as Unity does.
        /// </summary>
        public static void Quit() => Player.quit = true;
        /// <summary>
        /// It prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Player.held.Contains(key);
    }

    public class WWW
    {
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Camera : Component { public float depth; }
    public class Texture : Object { }
    public class Material : Object { public Texture mainTexture; }
    public class Collider : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play ignores any clip, and isPlaying stays true until Stop, whereas in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// The animation name is ignored, and isPlaying stays true until Stop; Unity plays the
        /// named clip and reports false once it ends.
        /// </summary>
        public void Play(string animation) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>
    /// The host's side of the player, which Unity has no public call for: scene builders, frames,
    /// the stored preferences and whether the game asked to quit.
    /// </summary>
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Action> later = new List<Action>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static KeyCode[] held = new KeyCode[0];
        public static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
        public static bool quit;

        /// <summary>Every object of the loaded scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(int scene, Action build) => scenes[scene] = build;

        /// <summary>Runs one frame of the given unscaled length with the given keys held.</summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            held = keys;
            Time.deltaTime = seconds * Time.timeScale;
            var answers = later.ToList();
            later.Clear();
            answers.ForEach(answer => answer());
            var waiting = routines.ToList();
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
                if (!b.started && Live(b)) { b.started = true; b.Call("Start"); }
            foreach (var b in behaviours)
                if (b.started && Live(b)) b.Call("Update");
            foreach (var r in waiting)
                if (routines.Contains(r) && (r.wait -= Time.deltaTime) <= 0 && !r.Step()) routines.Remove(r);
            held = new KeyCode[0];
        }

        static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Clears every object, coroutine, answer and preference, and time, for a new start.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(o => o.Remove());
            routines.Clear();
            later.Clear();
            prefs.Clear();
            quit = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
        }
    }
}
