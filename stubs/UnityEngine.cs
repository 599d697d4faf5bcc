// Stand-in for the Unity player (namespace UnityEngine): a plain replacement with only the members
// that the game's scripts call, so they build and run outside the engine. EngineLoop is the
// stand-in's own frame runner, driven by the host; it is no Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Unity's Destroy also takes a component, defers destruction to the end of the frame and
        /// then sends OnDestroy. Here the cast throws InvalidCastException for anything but a
        /// GameObject, removal is immediate, and only OnDisable is sent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.SendToAll("OnDisable", false);
            go.destroyed = true;
            GameObject.scene.Remove(go);
        }

        // There is one scene, so nothing is ever unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.scene)
            {
                Component c = go.GetComponent(type);
                if (go.activeSelf && c != null)
                    return c;
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                EngineLoop.behaviours.Add(behaviour);
                EngineLoop.Send(behaviour, "Awake");
                if (active && !destroyed)
                {
                    behaviour.enabledSent = true;
                    EngineLoop.Send(behaviour, "OnEnable");
                }
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            SendToAll(value ? "OnEnable" : "OnDisable", value);
        }

        internal void SendToAll(string message, bool enabling)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour behaviour = c as MonoBehaviour;
                if (behaviour != null && behaviour.enabledSent != enabling)
                {
                    behaviour.enabledSent = enabling;
                    EngineLoop.Send(behaviour, message);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return scene.Find(go => go.active && go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool enabledSent;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => EngineLoop.Send(this, methodName)));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            // Unity reads each yielded value (WaitForSeconds, WaitForEndOfFrame and others). Here
            // every yield resumes on the next RunFrame, whatever it returns.
            if (routine.MoveNext())
                EngineLoop.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }
    }

    /// <summary>
    /// The stand-in's frame runner, in the place of the Unity player loop.
    /// </summary>
    public static class EngineLoop
    {
        public static float frameTime = 1f / 60f;
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
        internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

        static bool Live(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.destroyed && behaviour.gameObject.activeSelf;
        }

        /// <summary>
        /// Runs one frame: time, the mouse button edges, Start and Update, due Invokes, coroutines.
        /// </summary>
        public static void RunFrame()
        {
            Time.time += frameTime * Time.timeScale;
            Input.buttonDown = Input.mousePressed && !Input.buttonHeld;
            Input.buttonUp = !Input.mousePressed && Input.buttonHeld;
            Input.buttonHeld = Input.mousePressed;

            behaviours.RemoveAll(b => b.gameObject.destroyed);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!Live(behaviour))
                    continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Send(behaviour, "Update");
            }

            foreach (KeyValuePair<float, Action> invoke in invokes.ToArray())
            {
                if (invoke.Key <= Time.time)
                {
                    invokes.Remove(invoke);
                    invoke.Value();
                }
            }

            foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in coroutines.ToArray())
            {
                if (!Live(routine.Key) || !routine.Value.MoveNext())
                    coroutines.Remove(routine);
            }
        }

        /// <summary>
        /// Sends OnApplicationPause to every behaviour, as the player does when the app is
        /// backgrounded (true) or resumed (false).
        /// </summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                Send(behaviour, "OnApplicationPause", paused);
        }

        /// <summary>
        /// Calls a message method, private ones included; an exception is logged as Unity does.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            // Unlike Unity, a Start or other message declared as IEnumerator is not run as a
            // coroutine: the returned enumerator is discarded, so its body never executes.
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        // Set by the host: the pointer's state this frame.
        public static bool mousePressed;
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        internal static bool buttonHeld, buttonDown, buttonUp;

        /// <summary>
        /// Only button 0 is modelled. Unity also reports the right and middle buttons, but here any
        /// other index gives false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values unless the host changes them, whereas Unity reports the real
        /// screen size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
        /// <summary>
        /// This is always the screen's width over its height. Unity's aspect follows the camera's
        /// own pixel rect and can also be set.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogException(Exception exception) { Console.WriteLine(exception.GetType().FullName + ": " + exception.Message); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : zero; } }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis * (1f / axis.magnitude);
            float half = angle * (float)Math.PI / 360f;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ", " + w + ")"; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        // The state last played, for the host to read.
        public string currentState;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Debug.Log("Animator " + gameObject.name + " " + name + " = " + value);
        }

        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }

        /// <summary>
        /// This only records the name, so any name is accepted. Unity blends into a defined state
        /// over the given normalized duration.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            currentState = stateName;
            Debug.Log("Animator " + gameObject.name + " plays " + stateName);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        // The clip last played, for the host to read.
        public AudioClip lastPlayed;

        /// <summary>
        /// Nothing is heard; the clip is only recorded and logged.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
            Debug.Log("AudioSource " + gameObject.name + " plays " + clip.name);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public enum SystemLanguage
    {
        English, German, French, Spanish, Italian, Dutch, Portuguese, Russian, Japanese, Chinese
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "Game");
        /// <summary>
        /// Fixed to English here; Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Reads path + ".txt" from the Resources folder beside the program; null where there is
        /// no such file.
        /// </summary>
        public static T Load<T>(string path) where T : TextAsset
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file))
                return null;
            TextAsset asset = new TextAsset();
            asset.name = path;
            asset.text = File.ReadAllText(file);
            return asset as T;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }
}
