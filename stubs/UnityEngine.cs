// Stand-in for the Unity engine, which cannot run here: objects, components, the frame loop, timers,
// coroutines, input, a flat 2D physics step and PlayerPrefs, with only the members that src/, example/
// and tests/ call. It renders nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // As in the engine, a destroyed object compares equal to null and is false as a bool.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object o) { DestroyImmediate(o); }

        public static void DestroyImmediate(Object o)
        {
            if (IsNull(o))
                return;
            o.destroyed = true;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    DestroyImmediate(child.gameObject);
                foreach (Component c in go.components)
                    c.destroyed = true;
                go.transform.SetParent(null);
                Engine.objects.Remove(go);
            }
            else if (o is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class Coroutine { internal Coroutine() { } }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Invoke, InvokeRepeating and StartCoroutine find the method by name, private ones too.
        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }

        public Coroutine StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName, true));
            return new Coroutine();
        }
    }

    public class Transform : Component
    {
        Vector3 localToWorld;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // Positions are world positions; moving a parent moves its children with it.
        public Vector3 position
        {
            get { return localToWorld; }
            set
            {
                Vector3 delta = value - localToWorld;
                localToWorld = value;
                foreach (Transform child in children)
                    child.position += delta;
            }
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    /// <summary>
    /// The host's side of the engine: loads a scene, runs frames of a fixed step and quits.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static bool hasQuit { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static List<Component> awakeQueue;
        static double now;

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double at;
            public float repeat;
        }
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Builds a scene and then wakes what it made, as a scene load does. A new launch first
        /// destroys everything and starts the clock at 0; otherwise objects kept by
        /// DontDestroyOnLoad live on.
        /// </summary>
        public static void LoadScene(Action build, bool newLaunch = true)
        {
            foreach (GameObject go in objects.ToList())
                if (newLaunch || !go.persistent)
                    Object.DestroyImmediate(go);
            if (newLaunch)
            {
                timers.Clear();
                now = 0;
                Time.time = 0;
                hasQuit = false;
            }
            awakeQueue = new List<Component>();
            build();
            List<Component> woken = awakeQueue;
            awakeQueue = null;
            foreach (Component c in woken)
                if (!c.destroyed)
                    Call(c, "Awake", false);
        }

        internal static void Added(Component c)
        {
            if (awakeQueue != null)
                awakeQueue.Add(c);
            else
                Call(c, "Awake", false);
        }

        /// <summary>
        /// One frame: physics, Start for new behaviours, every Update, then due Invokes and coroutines.
        /// </summary>
        public static void Frame()
        {
            now += step;
            Time.time = (float)now;
            Time.deltaTime = step;
            List<Component> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (Rigidbody2D body in live.OfType<Rigidbody2D>())
                body.Step(step);
            List<MonoBehaviour> behaviours = live.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.destroyed && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", false);
                }
            foreach (MonoBehaviour b in behaviours)
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                    Call(b, "Update", false);
            foreach (Timer t in timers.ToList())
            {
                if (t.owner.destroyed)
                    timers.Remove(t);
                else if (t.at <= now + 1e-4)
                {
                    if (t.routine != null || t.repeat < 0)
                        timers.Remove(t);
                    else
                        t.at += t.repeat;
                    if (t.routine != null)
                        Resume(t.owner, t.routine);
                    else
                        Call(t.owner, t.method, true);
                }
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Ends the game: OnApplicationQuit on every live behaviour, then PlayerPrefs are written.
        /// </summary>
        public static void Quit()
        {
            if (hasQuit)
                return;
            hasQuit = true;
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                Call(b, "OnApplicationQuit", false);
            PlayerPrefs.Save();
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, at = now + delay, repeat = repeat });
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null || !routine.MoveNext())
                return;
            // `yield return null` waits for the next frame, WaitForSeconds for its game time.
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 1e-3;
            timers.Add(new Timer { owner = owner, routine = routine, at = now + wait });
        }

        internal static object Call(object target, string method, bool required)
        {
            (Type, string) key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            if (m == null)
            {
                if (required)
                    Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return null;
            }
            try
            {
                return m.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, an exception in a script is logged and the frame goes on.
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>
    /// Mouse button 0 and the keys as the host sets them for the next frame.
    /// </summary>
    public static class Input
    {
        static bool down, held, up;
        static KeyCode? keyUp;
        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyUp(KeyCode key) { return keyUp == key; }

        public static void Press(Vector3 position) { mousePosition = position; down = held = true; }
        public static void Release(Vector3 position) { mousePosition = position; held = false; up = true; }
        public static void ReleaseKey(KeyCode key) { keyUp = key; }

        internal static void EndFrame()
        {
            down = up = false;
            keyUp = null;
        }
    }

    /// <summary>
    /// Screen points are world points: the ray goes straight into the screen at the same x and y.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z)); }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Ray(Vector3 origin) { this.origin = origin; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the first active BoxCollider whose rectangle (position plus or minus half its size) holds the ray's x and y.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            BoxCollider box = Object.FindObjectsOfType<BoxCollider>().FirstOrDefault(b =>
                Mathf.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2 &&
                Mathf.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2);
            hitInfo = new RaycastHit { collider = box };
            return box != null;
        }
    }

    /// <summary>
    /// A body that only turns about z. A unit of torque adds one degree per second of angular velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float angularVelocity;
        public float angularDrag = 0.05f;
        public float rotation;

        public void AddTorque(float torque) { angularVelocity += torque; }

        internal void Step(float h)
        {
            rotation += angularVelocity * h;
            angularVelocity *= 1f / (1f + h * angularDrag);
            // Below a degree per second the body goes to sleep and stops.
            if (Mathf.Abs(angularVelocity) < 1f)
                angularVelocity = 0f;
            transform.rotation = Quaternion.Euler(0, 0, rotation);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    /// <summary>
    /// Makes no sound: it only keeps its pitch and whether it plays, and an inactive object plays nothing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        bool playing;
        public float pitch = 1f;
        public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }
        public void Play() { playing = gameObject.activeInHierarchy; }
        public void Stop() { playing = false; }
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        public static void Quit() { Engine.Quit(); }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    /// <summary>
    /// Kept in the file that the setting PREFS_FILE names (playerprefs.txt in the working folder by
    /// default), read at first use and written by Save and at quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Environment.GetEnvironmentVariable("PREFS_FILE") ?? "playerprefs.txt"; } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t', 2);
                            if (parts.Length == 2)
                                values[parts[0]] = parts[1];
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f; }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save() { File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value)); }
    }
}
