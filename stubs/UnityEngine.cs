// Stand-in for the Unity engine (namespace UnityEngine): a plain host, written for this game only, that
// lets the game's scripts run outside Unity. It holds the members the scripts call and a few host-side
// members, each marked "Host-side", that the example and the tests use to build scenes and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Host-side: the engine's frame loop, clock, scenes and Resources assets.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.1f;
        /// <summary>Host-side: where what the player sees or hears is written.</summary>
        public static TextWriter Output = Console.Out;
        internal static int frame;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static string sceneName = "";
        internal static bool building, loadingAsset;
        internal static List<Timed> timers = new List<Timed>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Func<Object>> assets = new Dictionary<string, Func<Object>>();
        static string pendingScene;

        public static void Show(string line) { Output.WriteLine(line); }
        /// <summary>Host-side: the builder SceneManager.LoadScene runs for this scene name.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        /// <summary>Host-side: the builder Resources.Load runs for this asset name.</summary>
        public static void RegisterAsset(string name, Func<Object> build) { assets[name] = build; }
        /// <summary>Host-side: holds or releases a key for Input.GetKey.</summary>
        public static void Hold(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }

        internal static void RequestScene(string name) { pendingScene = name; }

        /// <summary>Host-side: runs frames until the given seconds have passed on the engine clock.</summary>
        public static void Run(float seconds)
        {
            // Only whole frames run: 0.04 s rounds to no frame, and 0.26 s rounds to three.
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        /// <summary>Host-side: one frame: Start where due, Update, then invokes and coroutines, then a scene load.</summary>
        public static void Step()
        {
            frame++;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) b.Call("Update");
            foreach (Timed t in timers.ToArray())
                if (timers.Contains(t) && t.at <= Time.time) t.Run();
            if (pendingScene != null) Load();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            // The old scene's objects are dropped without calling OnDisable or OnDestroy, unlike
            // Unity, which calls OnDestroy on the scripts of a scene it unloads.
            foreach (GameObject g in scene) { Object.all.Remove(g); Object.all.ExceptWith(g.components); }
            scene.Clear();
            timers.Clear();
            sceneName = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject g in scene.ToList()) Wake(g);
            Show("Scene loaded: " + name);
        }

        /// <summary>Puts an object and its children into the scene; made while playing, they wake at once.</summary>
        internal static void Place(GameObject g)
        {
            Add(g);
            if (!building) Wake(g);
        }

        static void Add(GameObject g)
        {
            if (!g.placed) { g.placed = true; scene.Add(g); }
            foreach (GameObject c in g.children) Add(c);
        }

        /// <summary>Awake, once, for each behaviour on this active object and its active children.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            // Only Awake is called, never OnEnable, unlike Unity, which calls OnEnable right after
            // Awake and again each time an object is activated.
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
            foreach (GameObject c in g.children.ToList()) Wake(c);
        }
    }

    /// <summary>An Invoke (routine null) or a coroutine step due at a time on the engine clock.</summary>
    class Timed
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator routine;
        public float at;

        public void Run()
        {
            if (routine == null) { Engine.timers.Remove(this); owner.Call(name); return; }
            bool more = false;
            try { more = routine.MoveNext(); } catch (Exception e) { Debug.LogError(e); }
            if (!more) { Engine.timers.Remove(this); return; }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            at = Time.time + (wait == null ? 0 : wait.seconds);
            if (!Engine.timers.Contains(this)) Engine.timers.Add(this);
        }
    }

    public class Object
    {
        internal static HashSet<Object> all = new HashSet<Object>();
        public Object() { all.Add(this); }
        public virtual string name { get; set; }

        /// <summary>Places an object loaded from Resources in the active scene and returns it.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject g = original as GameObject ?? (original as Component)?.gameObject;
            if (g != null) Engine.Place(g);
            // The given object itself comes back, not a copy, unlike Unity, which clones the
            // original. Only because each Resources.Load builds a new object do two instances stay
            // apart.
            return original;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.Active().SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool placed;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            if (!Engine.loadingAsset) Engine.Place(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (parent == null || parent.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            // Deactivating calls no OnDisable and reactivating calls no OnEnable, unlike Unity.
            // Only a first Awake can follow.
            activeSelf = value;
            if (value && placed && !Engine.building) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (placed && !Engine.building && c is MonoBehaviour) Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        /// <summary>This object first, then its children in order; inactive ones only when asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Tree(includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return Enumerable.Empty<GameObject>();
            return new[] { this }.Concat(children.SelectMany(c => c.Tree(includeInactive)));
        }

        public static GameObject Find(string name) { return Active().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(g => g.tag == tag).ToArray(); }
        internal static IEnumerable<GameObject> Active() { return Engine.scene.Where(g => g.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localPosition;

        /// <summary>Setting it moves the object under another.</summary>
        public Transform parent
        {
            get { return gameObject.parent?.transform; }
            set
            {
                gameObject.parent?.children.Remove(gameObject);
                gameObject.parent = value?.gameObject;
                value?.gameObject.children.Add(gameObject);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition, anchorMin, anchorMax, pivot;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls a method of this script by name, private ones too; as in Unity, an exception is logged and the game goes on.</summary>
        internal object Call(string method)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                try { if (m != null) return m.Invoke(this, null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
            }
            return null;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Timed { owner = this, name = methodName, at = Time.time + time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.routine == null && t.name == methodName);
        }

        /// <summary>Runs the routine to its first yield now, then on later frames.</summary>
        public void StartCoroutine(IEnumerator routine) { Start(routine, null); }
        public void StartCoroutine(string methodName) { if (Call(methodName) is IEnumerator r) Start(r, methodName); }
        void Start(IEnumerator routine, string name) { new Timed { owner = this, routine = routine, name = name }.Run(); }

        public void StopCoroutine(string methodName)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.routine != null && t.name == methodName);
        }

        public void StopAllCoroutines() { Engine.timers.RemoveAll(t => t.owner == this && t.routine != null); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Blank placeholder audio: a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float until = -1;
        public bool isPlaying { get { return Time.time < until; } }

        public void Play()
        {
            until = Time.time + (clip == null ? 0 : clip.length);
            Engine.Show("Sound: " + clip?.name);
        }

        public void Stop() { until = -1; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public static class Resources
    {
        /// <summary>A fresh copy of the asset registered under this name, not yet in the scene; null if unknown.</summary>
        public static Object Load(string path)
        {
            if (!Engine.assets.TryGetValue(path, out Func<Object> build)) return null;
            Engine.loadingAsset = true;
            try { return build(); } finally { Engine.loadingAsset = false; }
        }

        public static Object[] FindObjectsOfTypeAll(Type type) { return Object.all.Where(type.IsInstanceOfType).ToArray(); }
    }

    /// <summary>Kept in a file, as a phone keeps them.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string path;

        /// <summary>Host-side: the file the prefs are kept in; setting it reads that file.</summary>
        public static string FilePath
        {
            get { return path; }
            set
            {
                path = value;
                prefs.Clear();
                if (!File.Exists(path)) return;
                foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                    prefs[f[0]] = f[1] == "i" ? int.Parse(f[2]) : (object)f[2];
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }

        public static void Save()
        {
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
        }
    }

    public static class Time
    {
        /// <summary>The engine clock, in seconds.</summary>
        public static float time { get { return Engine.frame * Engine.FrameTime; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
    }

    public static class Application
    {
        /// <summary>
        /// Only the address is printed; no browser opens, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Engine.Show("URL opened: " + url); }
        /// <summary>
        /// The line is printed and the program keeps running, unlike a Unity player, which closes.
        /// </summary>
        public static void Quit() { Engine.Show("Application quit"); }
    }

    /// <summary>The phone: a vibration is shown, not felt.</summary>
    public static class Handheld
    {
        public static void Vibrate() { Engine.Show("Vibrate"); }
    }

    public class WWW
    {
        public string error;
        public AudioClip audioClip;

        /// <summary>Reads file: URLs; no other address is reached from here.</summary>
        public WWW(string url)
        {
            string file = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : null;
            if (file == null) error = "Cannot connect to destination host";
            else if (!File.Exists(file)) error = "Couldn't open file " + file;
            else audioClip = new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public static class ColorUtility
    {
        /// <summary>#RRGGBB or #RRGGBBAA.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0, 0, 0);
            string hex = htmlString.TrimStart('#');
            // Only six or eight hex digits are accepted, unlike Unity, which also takes #RGB,
            // #RGBA and color names such as red.
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out uint _)) return false;
            float[] c = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToInt32(hex.Substring(i * 2, 2), 16) / 255f).ToArray();
            color = new Color(c[0], c[1], c[2], c.Length == 4 ? c[3] : 1);
            return true;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public class Canvas : Behaviour { }
    public class TextEditor { }
    public static class Random { }
    public enum FontStyle { Normal, Bold }
}
