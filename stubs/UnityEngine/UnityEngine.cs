// Stand-in for the Unity engine: only the members that the game's scripts and the other stand-ins
// call, plus Engine, the host's part (scenes by build order and the frame step). It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    /// <summary>The host's part: the scenes in build order, the loaded scene and the frame step.</summary>
    public static class Engine
    {
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<(float due, Action run)> timers = new List<(float, Action)>();

        internal static void Load(int index)
        {
            Objects.Clear();
            timers.Clear();
            Application.loadedLevel = index;
            Scenes[index].build();
        }

        internal static void After(float seconds, Action run) { timers.Add((Time.time + seconds, run)); }

        internal static void Resume(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds, such as null, can resume in the same frame's
            // timer pass, while Unity resumes it on the next frame.
            if (routine.MoveNext())
                After(routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Resume(routine));
        }

        internal static bool Call(object target, string method, object value)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }

        /// <summary>Runs one frame of the given length: Start once, Update, then the due Invoke calls and coroutine steps.</summary>
        public static void Frame(float seconds)
        {
            Time.time += seconds * Time.timeScale;
            var live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in live.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                Call(b, "Update", null);
            foreach (var t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
                if (timers.Remove(t)) t.run();
        }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Removes the object at once, and only when it is a GameObject; Unity destroys after
            // the current update and also removes a component passed to it, which here does
            // nothing.
            Engine.Objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public GameObject parent;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && Engine.Objects.Contains(this) && (parent == null || parent.activeInHierarchy); } }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(b, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Engine.After(time, () => Engine.Call(this, methodName, null)); }

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collider : Component { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Returns true and plays nothing; Unity returns false when no clip of that name exists.
        /// </summary>
        public bool Play(string animation) { return true; }
    }

    public static class Time
    {
        public static float timeScale = 1, time;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept as key=value lines in a file in the working directory, so that prefs outlast a run.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                return prefs ?? (prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>());
            }
        }

        static void Set(string key, string value)
        {
            Prefs[key] = value;
            // Writes the file on every Set, while Unity keeps changes in memory until Save or
            // quitting.
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// A stored value that is not an integer makes int.Parse throw here, where Unity returns
        /// the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue; }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.Delete(file);
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { Engine.Load(index); }
        public static void LoadLevel(string name) { Engine.Load(Engine.Scenes.FindIndex(s => s.name == name)); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
