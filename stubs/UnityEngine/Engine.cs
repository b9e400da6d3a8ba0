// Stand-in for the Unity engine's player loop, scenes, input, saved preferences and settings
// (UnityEngine). A host program registers the scenes, reports input and contacts, and steps frames.
// The console is the screen: each visible change prints one line, and only when something changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own part: what its editor, player loop and physics do in Unity.
    /// </summary>
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        private static readonly List<(MonoBehaviour target, string method, long due)> invokes = new List<(MonoBehaviour, string, long)>();
        private static readonly List<(GameObject body, GameObject trigger)> inside = new List<(GameObject, GameObject)>();
        private static long microseconds;
        private static bool building;
        private static readonly Dictionary<(object, string), string> shown = new Dictionary<(object, string), string>();
        private static readonly Dictionary<(object, string), string> changed = new Dictionary<(object, string), string>();
        internal static int? pending;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        internal static void Print(string line) => Console.WriteLine(line);

        /// <summary>
        /// A state that changed from one line to another. It is shown when the frame ends, and only
        /// when it differs from what the screen shows then, so a value set back within one frame
        /// prints nothing. What a builder sets is the scene's first state, not a change.
        /// </summary>
        internal static void Change(object owner, string aspect, string before, string after)
        {
            var key = (owner, aspect);
            if (building)
                shown[key] = after;
            else
            {
                shown.TryAdd(key, before);
                changed[key] = after;
            }
        }

        public static void Flush()
        {
            foreach (var (key, line) in changed)
                if (shown[key] != line)
                    Console.WriteLine(shown[key] = line);
            changed.Clear();
        }

        /// <summary>
        /// Replaces the scene: the old objects go, the builder makes the new ones, then every
        /// component of an active object gets Awake.
        /// </summary>
        public static void Load(int index)
        {
            objects.Clear();
            shown.Clear();
            invokes.Clear();
            inside.Clear();
            pending = null;
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            building = true;
            scenes[index].build();
            building = false;
            Print($"scene {index} \"{scenes[index].name}\" loaded");
            foreach (var script in Scripts().Where(s => s.gameObject.activeInHierarchy))
                Wake(script);
            Flush();
        }

        /// <summary>
        /// One frame: Start, trigger stays, Update, LateUpdate, then due Invoke calls; a LoadLevel
        /// asked for during the frame takes effect at its end.
        /// </summary>
        public static void Frame()
        {
            var scripts = Scripts();
            foreach (var script in scripts)
                if (Live(script) && !script.started)
                {
                    Wake(script);
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (var (body, trigger) in inside.ToList())
                Touch(trigger, "OnTriggerStay", body.GetComponent<Collider>());
            foreach (var message in new[] { "Update", "LateUpdate" })
                foreach (var script in scripts)
                    if (Live(script) && script.started)
                        Send(script, message);
            microseconds += (long)Math.Round(Time.deltaTime * 1e6);
            foreach (var call in invokes.Where(i => i.due <= microseconds).ToList())
            {
                invokes.Remove(call);
                if (Live(call.target))
                    Send(call.target, call.method);
            }
            Input.keyDown = KeyCode.None;
            Input.touches = new Touch[0];
            Flush();
            if (pending is int index)
                Load(index);
        }

        /// <summary>A body enters a trigger; it stays inside until Exit.</summary>
        public static void Enter(GameObject body, GameObject trigger)
        {
            inside.Add((body, trigger));
            Touch(trigger, "OnTriggerEnter", body.GetComponent<Collider>());
        }

        public static void Exit(GameObject body, GameObject trigger)
        {
            inside.Remove((body, trigger));
            Touch(trigger, "OnTriggerExit", body.GetComponent<Collider>());
        }

        public static void Hit(GameObject body, GameObject target) => Touch(target, "OnCollisionEnter", new Collision(body));

        internal static void Invoke(MonoBehaviour target, string method, float time) =>
            invokes.Add((target, method, microseconds + (long)Math.Round(time * 1e6)));

        private static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        private static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        private static void Wake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        /// <summary>No contact reaches an inactive object or one whose collider is off.</summary>
        private static void Touch(GameObject target, string message, object contact)
        {
            var collider = target.GetComponent<Collider>();
            if (target.activeInHierarchy && collider != null && collider.enabled)
                foreach (var script in target.GetComponents<MonoBehaviour>().Where(Live))
                    Send(script, message, contact);
        }

        /// <summary>Calls the script's own method of that name, as the engine sends its messages.</summary>
        private static void Send(MonoBehaviour script, string message, object argument = null)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Print($"{script.GetType().Name}.{message} threw {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static bool quitRequested;
        public static string openedURL;

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;

        public static void Quit()
        {
            quitRequested = true;
            Engine.Print("quit");
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Engine.Print("open " + url);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.frameTime * timeScale;
    }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>The host sets a key and the touches for one frame.</summary>
    public static class Input
    {
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    /// <summary>Kept in a plain key=value text file, which a user may edit by hand.</summary>
    public static class PlayerPrefs
    {
        private const string path = "PlayerPrefs.txt";
        private static Dictionary<string, string> keys;

        private static Dictionary<string, string> Keys
        {
            get
            {
                if (keys == null)
                {
                    keys = new Dictionary<string, string>();
                    foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                        if (line.Contains('='))
                            keys[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                }
                return keys;
            }
        }

        public static bool HasKey(string key) => Keys.ContainsKey(key);
        public static int GetInt(string key) => int.TryParse(Keys.GetValueOrDefault(key), out var value) ? value : 0;
        public static float GetFloat(string key) =>
            float.TryParse(Keys.GetValueOrDefault(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0f;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Keys.Clear();
            Save();
        }

        private static void Set(string key, string value)
        {
            if (Keys.GetValueOrDefault(key) == value)
                return;
            Keys[key] = value;
            Engine.Print($"saved {key} = {value}");
            Save();
        }

        private static void Save() => File.WriteAllLines(path, Keys.Select(k => k.Key + "=" + k.Value));
    }

    public static class QualitySettings
    {
        private static int level;

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index)
        {
            Engine.Change(typeof(QualitySettings), "level", $"quality {level}", $"quality {index}");
            level = index;
        }
    }

    public static class AudioListener
    {
        private static float level = 1f;

        public static float volume
        {
            get => level;
            set
            {
                Engine.Change(typeof(AudioListener), "volume", Volume(level), Volume(value));
                level = value;
            }
        }

        private static string Volume(float value) => "volume " + value.ToString(CultureInfo.InvariantCulture);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }
}
