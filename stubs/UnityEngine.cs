// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: objects, components,
// messages, coroutines, scenes, time, input and player prefs, with only the members that src/
// calls, plus the host's side (Host, Input.Hold/Press, Collision's constructor) with which the
// example and the tests play a scene as the engine would. See shared/standin.md.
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

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
        public static Object FindObjectOfType(Type type)
        {
            return GameObject.ActiveComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        }

        // A destroyed object equals null, as in the engine.
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        // Starts inactive, as the host builds a scene: components, fields and parents first, then SetActive.
        public GameObject(string name)
        {
            // Unity makes a new GameObject active at once, calling Awake as components are added;
            // here nothing wakes until SetActive(true).
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                (component as MonoBehaviour)?.Activate();
            return component;
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public T GetComponentInChildren<T>()
        {
            return transform.GetComponentInChildren<T>();
        }
        /// <summary>
        /// Compares the whole name, so a path with slashes finds nothing here, while Unity follows
        /// it down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        // The components of type T on active objects, in the order the objects were made.
        internal static IEnumerable<T> ActiveComponents<T>()
        {
            return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());
        }
        // Messages reach every script on an active object, enabled or not, as in the engine.
        public void SendMessage(string methodName, object value)
        {
            // A message that no script defines is ignored here, while Unity by default logs an
            // error that it has no receiver.
            if (activeInHierarchy)
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                    script.Call(methodName, value);
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
                HierarchyChanged(!wasActive);
        }
        void HierarchyChanged(bool active)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                    script.Activate();
                else
                    script.Deactivate();
            }
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelf)
                    child.gameObject.HierarchyChanged(active);
        }
        /// <summary>
        /// Only flags the object and its components; OnDisable and OnDestroy are not called, though
        /// Unity calls them when a scene unloads.
        /// </summary>
        internal void Destroy()
        {
            destroyed = true;
            foreach (Component component in components)
                component.destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }
        // Itself first, then its active children, depth first.
        public T GetComponentInChildren<T>()
        {
            // The object's own component is returned even when the object is inactive, while Unity
            // returns only components on active objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeInHierarchy)
                    found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (gameObject.activeInHierarchy)
                    (this as MonoBehaviour)?.Call(value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public IEnumerator body;
            public float wait;
            public int frame;
        }
        readonly List<Routine> routines = new List<Routine>();
        bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Finds a message by name, private or public, and prints what it throws, as the engine does.
        internal void Call(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled && gameObject.activeInHierarchy)
                Call("OnEnable");
        }
        internal void Deactivate()
        {
            if (enabled)
                Call("OnDisable");
            routines.Clear();
        }

        // Runs the routine up to its first yield now; Host.Frame resumes it after Update.
        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { body = routine };
            routines.Add(r);
            Step(r);
        }
        public void StopCoroutine(IEnumerator routine)
        {
            routines.RemoveAll(r => r.body == routine);
        }
        void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                routines.Remove(r);
                return;
            }
            r.frame = Host.frameCount;
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
        }
        // null, WaitForFixedUpdate: the next frame; WaitForSeconds: once that much scaled time has passed
        // (WaitForSecondsRealtime: unscaled).
        internal void RunCoroutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (r.frame == Host.frameCount || !routines.Contains(r))
                    continue;
                r.wait -= r.body.Current is WaitForSecondsRealtime ? Time.unscaledDeltaTime : Time.deltaTime;
                if (r.wait <= 0.0001f)
                    Step(r);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // A WaitForSeconds counted in unscaled time.
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }
    }

    public class WaitForFixedUpdate
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static float unscaledDeltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values end with the process; Unity saves them between runs.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }
        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        internal static string[] scenes = new string[0];
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        // Destroys the current scene's objects; the host then builds the scene asked for.
        public static void LoadLevel(int index)
        {
            // Objects are destroyed at once, while Unity completes a load in the next frame, so
            // here the caller's scene is gone as soon as the call returns.
            foreach (GameObject g in GameObject.all)
                g.Destroy();
            GameObject.all.Clear();
            loadedLevel = index;
            loadedLevelName = scenes[index];
        }
        public static void LoadLevel(string name)
        {
            // A name missing from the list gives index -1 and the array access throws, where Unity
            // logs that the scene cannot be loaded.
            LoadLevel(Array.IndexOf(scenes, name));
        }
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
        public static void Quit()
        {
            // Only logs; the process keeps running, where a Unity player would quit.
            Debug.Log("Quit");
        }
        public static void CaptureScreenshot(string filename, int superSize)
        {
            // Only logs; no image file is written.
            Debug.Log("CaptureScreenshot " + filename + " at supersize " + superSize);
        }
    }

    public enum KeyCode
    {
        Escape,
        H,
        K,
        L,
        R,
        Return
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
        public static bool GetButtonDown(string buttonName)
        {
            return buttonsDown.Contains(buttonName);
        }

        // Host side: a key held until released, and a key or button that went down this frame.
        public static void Hold(KeyCode key, bool isHeld)
        {
            if (isHeld)
                held.Add(key);
            else
                held.Remove(key);
        }
        public static void Press(KeyCode key)
        {
            down.Add(key);
        }
        public static void PressButton(string buttonName)
        {
            buttonsDown.Add(buttonName);
        }
        internal static void Clear(bool keysHeldToo)
        {
            down.Clear();
            buttonsDown.Clear();
            if (keysHeldToo)
                held.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
        /// <summary>
        /// Draws nothing; Unity shows the line in the scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    /// <summary>
    /// The host's side of the engine: starts the game on the build's scene list and runs frames.
    /// </summary>
    public static class Host
    {
        internal static int frameCount;

        // A fresh start: the scene list, no objects, prefs or held keys, time and volume at 1, an ad ready.
        public static void Launch(string[] scenes)
        {
            Application.scenes = scenes;
            Application.LoadLevel(0);
            Application.platform = RuntimePlatform.LinuxPlayer;
            PlayerPrefs.DeleteAll();
            Input.Clear(true);
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Advertisements.Advertisement.ready = true;
        }

        // One frame: Start, FixedUpdate, Update, coroutines, LateUpdate, OnPostRender on cameras.
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            // Scripts that a Start turns on start in the same frame.
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(s => !s.started && s.isActiveAndEnabled).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in fresh)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            // FixedUpdate runs once per frame with the frame's delta, where Unity runs it zero or
            // more times at a fixed timestep.
            Send("FixedUpdate");
            Send("Update");
            foreach (MonoBehaviour script in Scripts())
                if (script.gameObject.activeInHierarchy)
                    script.RunCoroutines();
            Send("LateUpdate");
            foreach (MonoBehaviour script in Scripts())
                if (script.isActiveAndEnabled && script.GetComponent<Camera>()?.enabled == true)
                    script.Call("OnPostRender");
            Input.Clear(false);
        }
        public static void Run(float seconds, float frameSeconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameSeconds); i++)
                Frame(frameSeconds);
        }
        static List<MonoBehaviour> Scripts()
        {
            return GameObject.ActiveComponents<MonoBehaviour>().ToList();
        }
        static void Send(string message)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.isActiveAndEnabled)
                    script.Call(message);
        }
    }
}
