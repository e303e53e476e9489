// A plain stand-in for the Unity engine: the members that the scripts call, and a frame loop for the
// host. It draws, plays and simulates nothing: it writes to the console what Unity would show or play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    public override string ToString() => $"({x}, {y})";
}

public struct Rect(float x, float y, float width, float height)
{
    public float x = x, y = y, width = width, height = height;

    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public class GameObject
{
    internal static readonly List<GameObject> live = new();
    internal readonly List<Component> components = new();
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

    /// <summary>
    /// A message that no component takes is dropped silently here; Unity by default logs an error
    /// for a message with no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray()) component.Call(methodName, value);
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // Private methods too, as Unity calls them.
    internal void Call(string method, object value = null) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, value == null ? null : new[] { value });
}

public class Transform : Component
{
    /// <summary>
    /// A Vector2 field here, where Unity's Transform.position is a Vector3 property.
    /// </summary>
    public Vector2 position;
}

public class MonoBehaviour : Component
{
    bool started;
    readonly List<IEnumerator> routines = new();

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

public class WaitForSeconds(float seconds)
{
    internal float left = seconds;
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

public class Collision2D(Collider2D collider)
{
    public Collider2D collider { get; } = collider;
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

    public static void Label(Rect position, string text) => Console.WriteLine($"Label at ({position.x}, {position.y}): {text.Replace("\n", "\\n")}");

    /// <summary>
    /// Draws nothing and returns true when this frame's click point lies in the rectangle.
    /// </summary>
    public static bool Button(Rect position, string text) => Input.click is Vector2 point && position.Contains(point);
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();
    public static Vector2? click;

    public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Time
{
    public static float deltaTime;
}

public static class Random
{
    static readonly System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);

    public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / 0x1000000;
}

public static class Resources
{
    /// <summary>
    /// Gives an AudioClip named by the path, whatever T is, when a file of that name exists under
    /// Assets/Resources beside the program, else null; Unity loads an asset of type T from the
    /// project's Resources folders.
    /// </summary>
    public static T Load<T>(string path) where T : class
    {
        var folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
        return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Any() ? new AudioClip { name = path } as T : null;
    }
}

public enum FullScreenMode { Windowed }

public static class Screen
{
    public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate) =>
        Console.WriteLine($"Resolution {width} x {height}, {fullscreenMode}, {preferredRefreshRate} Hz");
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
