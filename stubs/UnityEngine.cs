// Stand-in for the Unity engine, not the real one: the plainest working form of the members that the
// game's scripts call. The host (the example or a test) drives the frame loop through EngineLoop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        static bool Dead(Object o) => o is null || o.destroyed;

        /// <summary>
        /// Unlike Unity, which delays destruction until the end of the current frame, this stub
        /// marks the object, its components and its child objects destroyed at once. It also drops
        /// the object from the scene list straight away.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                EngineLoop.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
                go.transform.children.ForEach(c => Destroy(c.gameObject));
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// Any object is marked kept here, whereas Unity keeps only root objects and the components
        /// on them.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object =>
            EngineLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes. Unlike Unity, no OnEnable or OnDisable is called here.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Awake runs here even on an inactive object, whereas Unity delays Awake until the object
        /// is first active. So the inactive result and counter-table panels wake as soon as their
        /// behaviours are added.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        // A path of child names such as "bg/close btn"; null where there is none.
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.gameObject.name == part);
                if (found == null) return null;
            }
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal bool running => !destroyed && gameObject.activeInHierarchy;

        public void Invoke(string methodName, float time) => EngineLoop.Schedule(time, () => Call(methodName), this);

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    /// <summary>
    /// The engine's frame loop and its state, which are static as in Unity. The host calls Frame; a
    /// test calls Reset first for an empty scene and empty PlayerPrefs.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double due, Action action, Object owner)> timers = new List<(double, Action, Object)>();
        static double time;

        internal static void Schedule(float seconds, Action action, Object owner) => timers.Add((time + seconds, action, owner));

        // One frame of that many seconds: Start once on each active behaviour not yet started, then
        // Update, then whatever Invoke (or the ad service) scheduled for this time or before.
        public static void Frame(float seconds)
        {
            time += seconds;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                if (!b.running) continue;
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.running))
            {
                b.Call("Update");
            }
            foreach (var timer in timers.Where(t => t.due <= time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                if (timer.owner?.destroyed != true) timer.action();
            }
        }

        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            timers.Clear();
            time = 0;
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.active = "";
            Advertisements.Advertisement.initialized = false;
            Advertisements.Advertisement.viewerOutcome = Advertisements.ShowResult.Finished;
        }

        internal static void LoadScene()
        {
            objects.Where(o => o.transform.parent == null && !o.kept).ToList().ForEach(Object.Destroy);
        }
    }

    // Held in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f);
        public static Color cyan => new Color(0f, 1f, 1f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color magenta => new Color(1f, 0f, 1f);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Unlike Unity, isPlaying never turns false again, because no clip ever ends or stops.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        // The file path + ".json" in the Resources folder beside the running program.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite);
    }
}
