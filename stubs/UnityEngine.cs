// A plain stand-in for the Unity engine, which can't be had here: only the members that the game's
// scripts and the start call, doing what the scripts rely on. Engine.Frame plays one engine frame;
// Application.sceneLoader is how the start hands the engine its scenes. No physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        /// <summary>
        /// Only the object itself is marked destroyed here: it stays in Engine.objects, and a
        /// GameObject's components and children stay alive, unlike Unity, which destroys them with
        /// it.
        /// </summary>
        public static void DestroyImmediate(Object obj) { obj.destroyed = true; }

        /// <summary>
        /// A component passed here fails the cast, unlike Unity, which keeps the component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject) target).kept = true; }

        // As in the engine, a destroyed object compares equal to null.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.active && o.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.active && o.tag == tag).ToArray(); }

        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script handles is dropped here, while Unity's default options log
            // an error for it.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
        public Transform parent;

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        // The angles of localRotation about x, y and z, each from 0 to 360 as the engine gives them.
        public Vector3 localEulerAngles
        {
            get
            {
                var q = localRotation;
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
                                   Degrees(MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
                                   Degrees(MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
            }
            set { localRotation = Quaternion.Euler(value); }
        }

        static float Degrees(float radians) { return (radians * 180 / MathF.PI + 360) % 360; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

        internal void Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's loop: the scene's objects, the clocks and the waiting coroutines.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
        static float scaledTime;

        public static List<GameObject> Children(GameObject parent) { return objects.Where(o => o.transform.parent == parent.transform).ToList(); }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, scaledTime + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Plays one frame of the given seconds: clocks, Awake and Start, Update, then the coroutines due.</summary>
        public static void Frame(float seconds)
        {
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            var behaviours = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            var fresh = behaviours.Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            // Awake runs here on the first frame an object is active, with Start right after, even
            // for a disabled script. Unity runs Awake when the object loads and Start only once
            // the script is enabled.
            fresh.ForEach(b => b.Call("Awake", null));
            fresh.ForEach(b => b.Call("Start", null));
            foreach (var b in behaviours)
                if (b != null && b.enabled && b.gameObject.active) b.Call("Update", null);
            // Only a destroyed owner drops its coroutine here; Unity also stops coroutines when
            // the object is turned off.
            foreach (var w in waiting.ToList())
                if (w.owner == null || scaledTime >= w.at)
                {
                    waiting.Remove(w);
                    if (w.owner != null) Resume(w.owner, w.routine);
                }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                  a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Turns about z, then x, then y, as the engine does.
        internal static Quaternion Euler(Vector3 e) { return Axis(0, 1, 0, e.y) * Axis(1, 0, 0, e.x) * Axis(0, 0, 1, e.z); }

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, MathF.Cos(half));
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float realtimeSinceStartup;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) { return values.TryGetValue(key, out var value) ? value : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string openedURL;
        /// <summary>Builds a level's objects; the start sets it, as a game's build settings list its scenes.</summary>
        public static Action<int> sceneLoader;

        public static void LoadLevel(int index)
        {
            foreach (var o in Engine.objects.ToList())
                if (!Kept(o))
                {
                    Engine.objects.Remove(o);
                    o.destroyed = true;
                    o.components.ForEach(c => c.destroyed = true);
                }
            loadedLevel = index;
            sceneLoader?.Invoke(index);
        }

        static bool Kept(GameObject o) { return o.kept || o.transform.parent != null && Kept(o.transform.parent.gameObject); }

        // There is no browser here: the address is kept and printed.
        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("opens " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int) Math.Ceiling(f); }
        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv, uv2;
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class AudioClip : Object { }

    // No sound device here: a clip played is printed.
    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("plays " + clip.name); }
    }
}
