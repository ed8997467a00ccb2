// Stand-in for the Unity engine, which can't be had here: only the members the scripts call, plus
// the frame loop (Engine.Frame) that the host runs. It is no engine: no physics, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unity pushes the attached Rigidbody by this force on every physics step; here nothing reads
    /// the field, so setting it moves nothing.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>A rotation, kept as the three axes that it turns x, y and z into.</summary>
    public struct Quaternion
    {
        Vector3 right, up, forward;
        public static Quaternion identity => new Quaternion { right = Vector3.right, up = Vector3.up, forward = new Vector3(0, 0, 1) };
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 z = forward / forward.magnitude;
            Vector3 x = Vector3.Cross(upwards, z);
            x = x / x.magnitude;
            return new Quaternion { right = x, up = Vector3.Cross(z, x), forward = z };
        }
        public static Vector3 operator *(Quaternion q, Vector3 v) => q.right * v.x + q.up * v.y + q.forward * v.z;
    }

    public struct Color
    {
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        /// <summary>A critically damped spring towards target, reaching it in about smoothTime.</summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Unity approximates the exponential with a polynomial, limits the change by a maximum
            // speed and stops at the target instead of passing it; this stub does none of these
            // and uses the exact exponential.
            float omega = 2f / Math.Max(0.0001f, smoothTime), t = Time.deltaTime;
            float change = current - target, temp = currentVelocity + omega * change;
            float decay = (float)Math.Exp(-omega * t);
            currentVelocity = (currentVelocity - omega * temp * t) * decay;
            return target + (change + temp * t) * decay;
        }
    }

    public static class Time
    {
        public static float deltaTime, fixedDeltaTime = 0.02f;
    }

    public enum Space { World, Self }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        /// <summary>
        /// Unity calls OnEnable or OnDisable on the object's scripts when its active state changes;
        /// this stub only flips the flag and calls neither.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
        /// <summary>
        /// Unity calls Awake, and OnEnable where it applies, on the new component during
        /// AddComponent; this stub calls neither, and the frame loop never calls Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal bool started;
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 right => rotation * Vector3.right;
        /// <summary>Moves in the object's own axes, as the engine does by default, or in the world's.</summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class Sprite { public string name; }

    public class Material
    {
        public string name;
        public Color color;
        public void CopyPropertiesFromMaterial(Material mat) => color = mat.color;
    }

    public class Rigidbody : Component { }
    public class ConstantForce : Behaviour { public Vector3 force; }

    /// <summary>One plain shape: a box of the given size around the object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        /// <summary>
        /// Unity sends trigger messages only when one collider is a trigger and a Rigidbody is
        /// involved; this stub reports every overlapping pair of boxes on active objects.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position, s = (size + other.size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }
    }

    /// <summary>The engine's own part: the objects of the loaded scene and the frame loop.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double fixedTimeLeft;

        /// <summary>Empties the scene, PlayerPrefs and the joystick: a clean start.</summary>
        public static void Reset()
        {
            objects.Clear();
            touching.Clear();
            fixedTimeLeft = 0;
            PlayerPrefs.DeleteAll();
            SceneManager.pending = null;
            CnControls.CnInputManager.joystick = new Vector2(0, 0);
        }

        /// <summary>
        /// Runs one frame of the given length in seconds: Start and Update once, and FixedUpdate once
        /// for each fixed step of Time.fixedDeltaTime that the frame completes.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Pass("Start");
            Pass("Update");
            // Unity runs the fixed steps and their trigger messages before Update in each frame;
            // here Start and Update come first, then the FixedUpdate steps, and trigger messages
            // once at the end of the frame.
            Time.deltaTime = Time.fixedDeltaTime;
            for (fixedTimeLeft += seconds; fixedTimeLeft >= Time.fixedDeltaTime - 1e-6; fixedTimeLeft -= Time.fixedDeltaTime)
                Pass("FixedUpdate");

            List<Collider> colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach ((Collider a, Collider b) in now.Except(touching).ToList()) Touch(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Except(now).ToList()) Touch(a, b, "OnTriggerExit");
            touching = now;

            if (SceneManager.pending != null)
            {
                string scene = SceneManager.pending;
                SceneManager.pending = null;
                objects.Clear();
                touching.Clear();
                SceneManager.builders[scene]();
            }
        }

        static void Pass(string step)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                {
                    if (!o.activeSelf || c is Behaviour b && !b.enabled || (step == "Start") == c.started) continue;
                    c.started = true;
                    Call(c, step);
                }
        }

        static void Touch(Collider a, Collider b, string message)
        {
            foreach (Component c in a.gameObject.components.ToArray()) Call(c, message, b);
            foreach (Component c in b.gameObject.components.ToArray()) Call(c, message, a);
        }

        static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight to the destination at its speed while enabled.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        Vector3? destination;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        void Update()
        {
            if (destination == null) return;
            Vector3 gap = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = gap.magnitude <= step ? destination.Value : transform.position + gap / gap.magnitude * step;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What builds each scene, registered by the host under the scene's name.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pending;
        /// <summary>As in the engine, the scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}

// The ads service is not rebuilt: nothing in it is called.
namespace UnityEngine.Advertisements { }
