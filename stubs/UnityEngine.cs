// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls, doing what Unity
// does with them, and Player, the frame runner that the start and the tests drive. There is no
// renderer and no audio device: sounds, addresses and quitting are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object counts as null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Puts a prefab that Resources.Load built into the scene and wakes it.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, whose Instantiate returns a clone and leaves original untouched, this
            // stub places, activates and returns original itself. That works only because
            // Resources.Load here builds a new inactive copy on every call, where Unity hands back
            // the same asset each time.
            GameObject prefab = (GameObject)original;
            prefab.transform.position = position;
            prefab.transform.rotation = rotation;
            prefab.SetActive(true);
            return prefab;
        }

        /// <summary>
        /// Unity's Destroy also accepts a component and removes just that component. Here anything
        /// that is not a GameObject fails the cast and throws InvalidCastException.
        /// </summary>
        public static void Destroy(Object obj) => Player.destroying.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        // While a scene or a prefab is being built, nothing wakes: its fields are set first.
        internal static bool loading;

        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (!loading && activeInHierarchy)
            {
                component.Enable();
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Deactivating calls nothing here, where Unity calls OnDisable on the object's enabled
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                if (value)
                {
                    Wake();
                }
            }
        }

        // The object has just become active: its components and its active children's wake.
        internal void Wake()
        {
            if (loading || !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                component.Enable();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
        }

        /// <summary>
        /// Killing calls no OnDisable or OnDestroy, which Unity calls on each script of a destroyed
        /// object.
        /// </summary>
        internal void Kill()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Kill();
            }
            transform.parent?.children.Remove(transform);
            all.Remove(this);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }
    }

    public class Component : Object
    {
        internal bool awake;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        // Lifecycle methods are private and called by name.
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) =>
            Player.invokes.Add((this, methodName, Player.time + (int)Math.Round(time * 1000)));

        // The first step runs now, then one a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // routine.Current is never read, so every yielded value, WaitForSeconds included,
            // waits exactly one frame; Unity waits as the yielded instruction asks. Unity also
            // returns a Coroutine, where this returns nothing.
            if (routine.MoveNext())
            {
                Player.coroutines.Add((this, routine));
            }
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; }

        // Setting it keeps the world position.
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // World position is only the sum of the local positions up the chain; Unity also
            // applies each parent's rotation and scale. Example: a child at local (1,0,0) under a
            // parent at (2,0,0) with scale 2 is at (3,0,0) here, but at (4,0,0) in Unity.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
        /// <summary>
        /// Unity pauses the editor at this call; this stub only prints a line, and play goes on.
        /// </summary>
        public static void Break() => Console.WriteLine("Debug.Break: play pauses");
    }

    /// <summary>
    /// Kept in a file in the program's folder, one key and value a line, so they last between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue) =>
            Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;

        public static void SetInt(string key, int value) => Write(key, value.ToString());

        public static string GetString(string key, string defaultValue) =>
            Read().TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => Write(key, value);
    }

    public static class Resources
    {
        // The prefabs, by path; the scenes stand-in registers them.
        internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        /// <summary>
        /// A new inactive copy of the prefab registered for path, else a TextAsset read from
        /// Resources/path.* in the program's folder, else null.
        /// </summary>
        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out Func<GameObject> build))
            {
                bool wasLoading = GameObject.loading;
                GameObject.loading = true;
                GameObject prefab = build();
                prefab.SetActive(false);
                GameObject.loading = wasLoading;
                return prefab;
            }

            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    // Blank placeholders: there is no art and no sound here.
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume { get; set; } = 1;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("Opens " + url);

        public static void Quit()
        {
            Console.WriteLine("The game quits");
            Player.quit = true;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    /// <summary>
    /// The player loop: Play loads the first scene, Run plays frames of a fixed time step, each
    /// running pending Starts, Update, due Invokes, coroutine steps, then destroys and scene loads.
    /// </summary>
    public static class Player
    {
        public const int frameMilliseconds = 20;

        public static bool quit;
        public static string scene;

        internal static int time;
        internal static string sceneToLoad;
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static List<(MonoBehaviour owner, string method, int due)> invokes = new List<(MonoBehaviour, string, int)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static List<GameObject> destroying = new List<GameObject>();

        public static void Play(string sceneName)
        {
            Scenes.Register();
            quit = false;
            Load(sceneName);
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds * 1000 / frameMilliseconds); frames > 0 && !quit; frames--)
            {
                Frame();
            }
        }

        static void Frame()
        {
            // What a click between frames destroyed or loaded goes first, as within its frame.
            EndOfFrame();
            time += frameMilliseconds;

            MonoBehaviour[] behaviours = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<MonoBehaviour>().Where(b => b.awake).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b))
            {
                behaviour.Call("Update");
            }

            foreach (var call in invokes.Where(i => i.due <= time).ToArray())
            {
                invokes.Remove(call);
                if (call.owner)
                {
                    call.owner.Call(call.method);
                }
            }

            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy || !coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }

            EndOfFrame();
        }

        static void EndOfFrame()
        {
            GameObject[] dying = destroying.ToArray();
            destroying.Clear();
            Array.ForEach(dying, g => g.Kill());

            if (sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
        }

        // Every object not kept by DontDestroyOnLoad goes, then the scene is built and woken.
        static void Load(string sceneName)
        {
            sceneToLoad = null;
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToArray())
            {
                root.Kill();
            }

            int first = GameObject.all.Count;
            GameObject.loading = true;
            SceneManagement.SceneManager.scenes[sceneName]();
            GameObject.loading = false;
            scene = sceneName;
            foreach (GameObject root in GameObject.all.Skip(first).Where(g => g.transform.parent == null).ToArray())
            {
                root.Wake();
            }

            loads.ForEach(op => op.isDone = true);
            loads.Clear();
        }
    }
}
