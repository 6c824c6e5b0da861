// A plain stand-in for the Unity engine and its UI, which cannot run here. It is not Unity: it holds only
// the members this project's code, its example and its tests call, plus Player, a small player loop that
// does the host's part (Awake, Start, then frames of Update, LateUpdate and due Invoke calls).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object { public string name; }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; }
        public bool activeSelf => active;
        public void SetActive(bool value) { active = value; }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // A behaviour is only registered here, and Awake waits for Player.Begin; Unity calls
            // Awake at once when a component is added to an active object.
            if (component is MonoBehaviour behaviour) Player.Add(behaviour);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// The child is appended to the new parent's list only: the old parent keeps it, and no
        /// world position is kept as Unity does.
        /// </summary>
        public void SetParent(Transform parent) { parent.children.Add(this); }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) { Player.Schedule(this, methodName, time); }
        public void CancelInvoke(string methodName) { Player.Cancel(this, methodName); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    // The host: runs the behaviours of the loaded scene on scaled game time.
    public static class Player
    {
        public const float step = 0.02f;
        public static int sceneLoaded = -1; // the scene Application.LoadLevel asked for, for the host to build
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

        internal static void Add(MonoBehaviour behaviour) { behaviours.Add(behaviour); }
        internal static void Schedule(MonoBehaviour target, string method, float delay) { invokes.Add((Time.time + delay, target, method)); }
        internal static void Cancel(MonoBehaviour target, string method) { invokes.RemoveAll(c => c.target == target && c.method == method); }
        public static void Clear() { behaviours.Clear(); invokes.Clear(); sceneLoaded = -1; }

        public static void Begin()
        {
            foreach (var behaviour in behaviours.ToList()) Call(behaviour, "Awake");
            foreach (var behaviour in behaviours.ToList()) Call(behaviour, "Start");
        }

        // Runs frames for the given seconds of the frame clock; stops when a scene load is asked for.
        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / step) && sceneLoaded < 0; frame++)
            {
                Time.deltaTime = step * Time.timeScale;
                Time.time += Time.deltaTime;
                foreach (var call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToList())
                {
                    invokes.Remove(call);
                    Call(call.target, call.method);
                }
                // Update and LateUpdate reach every registered behaviour, even on inactive
                // objects, which Unity would skip.
                foreach (var behaviour in behaviours.ToList()) Call(behaviour, "Update");
                foreach (var behaviour in behaviours.ToList()) Call(behaviour, "LateUpdate");
            }
        }

        static void Call(MonoBehaviour target, string method)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            target.GetType().GetMethod(method, flags, Type.EmptyTypes)?.Invoke(target, null);
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Turns z degrees about Z, then x about X, then y about Y.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material
    {
        public Color color;
        public Texture mainTexture;
    }

    public class MeshRenderer : Component { public Material[] materials; }

    public class AudioSource : Component
    {
        public void Play() { Console.WriteLine("sound: " + gameObject.name); }
    }

    public static class AudioListener { public static float volume = 1; }
    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Time { public static float timeScale = 1, deltaTime, time; }

    public static class Application
    {
        public static int loadedLevel;

        public static void LoadLevel(int index)
        {
            // No scene is loaded here, unlike Unity; this only ends the current scene's behaviours
            // and invokes, records the index and stops Player.Run, leaving the host to build the
            // next scene.
            Player.Clear();
            loadedLevel = Player.sceneLoaded = index;
            Console.WriteLine("scene " + index);
        }

        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    // Saved values in one plain text file in the working folder, a key=value line each.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() { File.Delete(file); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Dropdown : Component { public int value; }
    public class Scrollbar : Component { public float value; }

    public class Image : Component
    {
        public Sprite overrideSprite;
        public Color color;
    }
}
