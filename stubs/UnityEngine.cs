// Stand-in for the game engine (UnityEngine): not the engine, only the members that the game's
// scripts and the example call. Frames run on a plain game clock in one process; there is no
// rendering, physics integration, sound or animation, only the state the scripts read and write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop and the loaded scene; the example registers scenes and runs frames here.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static double clock;
        internal static string nextScene;
        internal static bool building;
        static List<MonoBehaviour> starts = new List<MonoBehaviour>();
        static List<(MonoBehaviour who, IEnumerator work, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static List<(MonoBehaviour who, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static List<(Object what, double at)> destroys = new List<(Object, double)>();

        public static void Frame(float dt)
        {
            clock += dt;
            Time.deltaTime = dt;
            while (starts.Count > 0)
            {
                var now = starts.ToArray();
                starts.Clear();
                foreach (var m in now)
                {
                    if (Alive(m) && !m.started)
                    {
                        m.started = true;
                        Send(m, "Start");
                    }
                }
            }
            // FixedUpdate runs exactly once per frame, before Update. Unity runs it on its own
            // fixed step (0.02 s by default), zero or more times per frame.
            Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.ToArray())
            {
                if (Due(r.at) && routines.Remove(r) && Alive(r.who))
                {
                    Step(r.who, r.work);
                }
            }
            foreach (var i in invokes.ToArray())
            {
                if (Due(i.at) && invokes.Remove(i) && Alive(i.who))
                {
                    Send(i.who, i.method);
                }
            }
            Each("LateUpdate");
            foreach (var d in destroys.ToArray())
            {
                if (Due(d.at) && destroys.Remove(d))
                {
                    Remove(d.what);
                }
            }
            if (nextScene != null)
            {
                Load();
            }
        }

        static bool Due(double at)
        {
            return at <= clock + 1e-6;
        }

        static bool Alive(Component c)
        {
            return c.gameObject.activeInHierarchy && c.gameObject.components.Contains(c);
        }

        static void Each(string method)
        {
            foreach (var g in objects.ToArray())
            {
                foreach (var c in g.components.ToArray())
                {
                    if (c is MonoBehaviour m && m.started && Alive(m))
                    {
                        Send(m, method);
                    }
                }
            }
        }

        /// <summary>
        /// Calls a message method by name, public or private, as the engine does; an exception is
        /// printed and the frame goes on.
        /// </summary>
        internal static void Send(Component c, string method, object arg = null)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour m)
            {
                Send(m, "Awake");
                starts.Add(m);
            }
        }

        internal static void Step(MonoBehaviour who, IEnumerator work)
        {
            if (work.MoveNext())
            {
                routines.Add((who, work, clock + (work.Current is WaitForSeconds w ? w.seconds : 1e-4)));
            }
        }

        internal static void Invoke(MonoBehaviour who, string method, float seconds)
        {
            invokes.Add((who, method, clock + seconds));
        }

        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        static void Load()
        {
            scene = nextScene;
            nextScene = null;
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            starts.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            building = true;
            SceneManagement.SceneManager.builders[scene]();
            building = false;
            foreach (var g in objects.ToArray())
            {
                if (g.activeSelf)
                {
                    g.Wake();
                }
            }
        }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object o, float t = 0f)
        {
            if (o != null)
            {
                Engine.destroys.Add((o, Engine.clock + t));
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return original.Copy(position, rotation);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal bool woken, destroyed;
        internal List<Component> components = new List<Component>();

        /// <summary>
        /// A new object joins the loaded scene; one made while a scene is built wakes with it.
        /// </summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            woken = !Engine.building;
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && !woken && !Engine.building)
            {
                Wake();
            }
        }

        internal void Wake()
        {
            woken = true;
            components.ToList().ForEach(Engine.Wake);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (woken && activeSelf)
            {
                Engine.Wake(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public void SendMessage(string method, object arg)
        {
            // The message reaches every component that has a method of that name, and nothing
            // happens when none has one; Unity's default option logs an error when no receiver is
            // found.
            components.ToList().ForEach(c => Engine.Send(c, method, arg));
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.Find(g => g.activeInHierarchy && g.tag == tag);
        }

        /// <summary>
        /// Instantiate: copies of the components, with references among them pointed at the copies.
        /// </summary>
        internal GameObject Copy(Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, unlike Unity, which appends (Clone); the example
            // counts cars and buildings by these names.
            var g = new GameObject(name) { tag = tag, activeSelf = activeSelf, woken = false };
            g.components.Clear();
            var copies = components.ToDictionary(c => c, c => c.Clone(g));
            foreach (var k in copies.Values)
            {
                foreach (var f in k.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (f.GetValue(k) is Component v && copies.ContainsKey(v))
                    {
                        f.SetValue(k, copies[v]);
                    }
                }
            }
            g.transform = (Transform)copies[transform];
            g.transform.position = position;
            g.transform.rotation = rotation;
            if (activeSelf)
            {
                g.Wake();
            }
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone(GameObject owner)
        {
            // Every field, private and non-serialized ones included, is copied shallowly. Unity's
            // Instantiate copies only serialized fields and leaves the others at their initial
            // values.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            owner.components.Add(c);
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            // Adds the translation along world axes, whatever relativeTo is and ignoring rotation.
            // In Unity, the default Space.Self moves the object along its own rotated axes.
            position = position + translation;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = "";

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        string state;

        public AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name) => name == state;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider
    {
        public float height;
        public Vector3 center;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void Play()
        {
            // Prints the object's name instead of playing a clip.
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Camera : Behaviour
    {
        public float aspect;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Time
    {
        public static float time => (float)Engine.clock;
        public static float deltaTime;
    }

    /// <summary>
    /// Keys held and touches on the screen, as the example sets them for a frame.
    /// </summary>
    public static class Input
    {
        public static HashSet<string> keys = new HashSet<string>();
        public static List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;

        /// <summary>
        /// Any name counts as a key here, unlike Unity, which throws an ArgumentException for a key
        /// name it does not know.
        /// </summary>
        public static bool GetKey(string name) => keys.Contains(name);
        public static Touch GetTouch(int index) => touches[index];
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum Space { World, Self }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0f, -1f, 0f);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Saved values in a plain key=value file in the working directory, written on each Set.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, string> values;

        /// <summary>
        /// The file is read once, at the first call of a start; each Set writes it whole.
        /// </summary>
        static Dictionary<string, string> Read()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    var kv = line.Split('=', 2);
                    if (kv.Length == 2)
                    {
                        values[kv[0]] = kv[1];
                    }
                }
            }
            return values;
        }

        static void Write(string key, IFormattable value)
        {
            Read()[key] = value.ToString(null, CultureInfo.InvariantCulture);
            // The file is rewritten on every Set. Unity keeps changes in memory until
            // PlayerPrefs.Save runs or the application quits.
            File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Read().TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static void SetInt(string key, int value) => Write(key, value);
        public static void SetFloat(string key, float value) => Write(key, value);
        public static void DeleteAll()
        {
            File.Delete(file);
            values = null;
        }
    }

    /// <summary>
    /// Passes each call to the platform that is made active (the games service's Activate).
    /// </summary>
    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Scene builders by name, registered by the example in place of the scene files.
        /// </summary>
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
