// A plain stand-in for the Unity engine, which no registry serves in a form that runs: only the
// members that the game's scripts call, plus the host's frame loop. It draws, plays and simulates
// nothing: labels, sounds, triggers, the resolution and logs are written to the console, and the
// host sends collisions and triggers itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public override string ToString() => $"({x}, {y})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public class GameObject
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name, tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => live.Find(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => live.Find(o => o.tag == tag);

        // Calls the method on every component that has one, private or not.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                component.Call(methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public class MonoBehaviour : Component
    {
        bool started;
        readonly List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }

        // One frame: Start once on each new behaviour, then Update, then the due coroutines, then OnGUI.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var all = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in all.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in all) behaviour.Call("Update");
            foreach (var behaviour in all)
                foreach (var routine in behaviour.routines.ToList())
                    if (!(routine.Current is WaitForSeconds wait && (wait.left -= deltaTime) > 0) && !routine.MoveNext())
                        behaviour.routines.Remove(routine);
            foreach (var behaviour in all) behaviour.Call("OnGUI");
            Input.click = null;
        }
    }

    public class WaitForSeconds
    {
        internal float left;

        public WaitForSeconds(float seconds) { left = seconds; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position { get => transform.position; set => transform.position = value; }

        // ForceMode2D.Force over one 0.02 s physics step, on a mass of 1.
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }

    public class Collider2D : Component
    {
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
    }

    public class Collision2D
    {
        public Collider2D collider { get; }

        public Collision2D(Collider2D collider) { this.collider = collider; }
    }

    public class Camera : Component { }

    public class GUISkin { }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"Play {clip?.name} at pitch {pitch}");
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Console.WriteLine($"Trigger {name}");
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void Label(Rect position, string text) => Console.WriteLine($"Label {position}: {text.Replace("\n", "\\n")}");

        public static bool Button(Rect position, string text) => Input.click is Vector2 point && position.Contains(point);
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        // A click lasts one frame.
        public static Vector2? click;

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : class
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
            return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new AudioClip { name = path } as T : null;
        }
    }

    public enum FullScreenMode { Windowed = 3 }

    public static class Screen
    {
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate) =>
            Console.WriteLine($"Resolution {width} x {height}, {fullscreenMode}, {preferredRefreshRate} Hz");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes' builders, by build index; the host sets them.
        public static Action[] buildScenes;

        public static void LoadScene(int sceneBuildIndex)
        {
            GameObject.live.Clear();
            buildScenes[sceneBuildIndex]();
        }
    }
}
