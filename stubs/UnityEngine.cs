// A plain stand-in for the Unity engine, which can't run here: only the members the scripts call, and
// Engine, with which the example drives it. Nothing is drawn or heard; what would be shown is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static bool Quit;
    internal static List<GameObject> Objects = new();
    internal static int Scene, Load;
    static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new();
    static Action[] scenes;
    static double now;

    public static void Start(params Action[] buildOrder)
    {
        scenes = buildOrder;
        Objects.Clear();
        routines.Clear();
        Quit = false;
        Time.timeScale = 1;
        now = 0;
        Load = 0;
        EndFrame();
    }

    public static void Step()
    {
        if (Time.deltaTime > 0)
        {
            Broadcast("FixedUpdate");
            foreach (var body in Object.FindObjectsOfType<Rigidbody>()) body.Step();
        }
        Broadcast("Update");
        now += Time.deltaTime;
        foreach (var r in routines.Where(r => r.at <= now).ToList())
        {
            routines.Remove(r);
            Resume(r.owner, r.routine);
        }
        EndFrame();
    }

    // A UI button: calls that public method on the script that has it.
    public static void Click(string method)
    {
        var script = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method) != null);
        script?.GetType().GetMethod(method).Invoke(script, null);
        EndFrame();
    }

    // Scenes load at the end of a frame; then all new scripts get Awake, then Start.
    static void EndFrame()
    {
        var index = Load;
        Load = -1;
        if (index < 0) return;
        if (index >= scenes.Length)
        {
            Console.WriteLine($"Scene with build index: {index} couldn't be loaded because it has not been added to the build settings.");
            return;
        }
        Objects.RemoveAll(o => !o.kept);
        Scene = index;
        scenes[index]();
        var made = Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.gameObject.kept).ToList();
        foreach (var b in made) Send(b, "Awake");
        foreach (var b in made.Where(b => Objects.Contains(b.gameObject))) Send(b, "Start");
    }

    static void Broadcast(string message)
    {
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) Send(b, message);
    }

    internal static void Send(Component c, string message, params object[] args)
    {
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (owner.gameObject.active && Objects.Contains(owner.gameObject) && routine.MoveNext())
            routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}

public class Object
{
    /// <summary>
    /// Removes the object at once, unlike Unity, which destroys it only after the current Update
    /// loop.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.Objects.Remove(obj);
    public static void DontDestroyOnLoad(Component target) => target.gameObject.kept = true;

    /// <summary>
    /// The copy has no components and ignores rotation, unlike Unity, which clones the object with
    /// all its components.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject(original.name + "(Clone)") { transform = { position = position } };

    public static T[] FindObjectsOfType<T>() =>
        Engine.Objects.Where(o => o.active).SelectMany(o => o.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public string name;
    public string tag;
    internal bool active = true, kept;
    internal List<Component> components = new();
    public Transform transform { get; } = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.Objects.Add(this);
    }

    public void SetActive(bool value) => active = value;
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.active && o.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class Transform
{
    public Vector3 position, eulerAngles;
    /// <summary>
    /// Adds the angles straight to eulerAngles with no wrap into 0 to 360, which Unity applies when
    /// it reports them.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);
}

public class Collider : Component
{
    public bool isTrigger;
    public Vector3 size;

    internal bool Contains(Vector3 p)
    {
        var c = transform.position;
        return Math.Abs(p.x - c.x) * 2 <= size.x && Math.Abs(p.y - c.y) * 2 <= size.y && Math.Abs(p.z - c.z) * 2 <= size.z;
    }
}

public enum ForceMode { VelocityChange }

public class Rigidbody : Component
{
    Vector3 velocity;
    HashSet<Collider> inside = new();

    public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;

    internal void Step()
    {
        var colliders = Object.FindObjectsOfType<Collider>();
        // There is no collision response here: falling stops only while the body's centre lies
        // inside a solid box, whereas Unity's physics would push the body out of colliders.
        if (!colliders.Any(c => !c.isTrigger && c.Contains(transform.position))) velocity.y -= 9.81f * Time.deltaTime;
        transform.position = transform.position + velocity * Time.deltaTime;
        foreach (var c in colliders.Where(c => c.isTrigger))
        {
            if (!c.Contains(transform.position)) inside.Remove(c);
            else if (inside.Add(c))
                foreach (var script in gameObject.components.OfType<MonoBehaviour>()) Engine.Send(script, "OnTriggerEnter", c);
        }
    }
}

public class Animator : Component
{
    // The animation events of the clip that a trigger starts.
    public Dictionary<string, Action> Events = new();

    public void SetTrigger(string name)
    {
        Console.WriteLine(gameObject.name + " animation: " + name);
        // Events run at once, whereas Unity fires animation events later, at their times in the
        // clip.
        if (Events.TryGetValue(name, out var animationEvent)) animationEvent();
    }
}

public class AudioSource : Component
{
    public float volume = 1;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    public static Quaternion identity;
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// Fixed at 0.02 seconds times timeScale, unlike Unity, where it is the measured length of the
    /// last frame.
    /// </summary>
    public static float deltaTime => 0.02f * timeScale;
}

public static class PlayerPrefs
{
    const string Path = "PlayerPrefs.txt";

    static Dictionary<string, int> Read() => !File.Exists(Path) ? new()
        : File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

    public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out var v) ? v : defaultValue;

    public static void SetInt(string key, int value)
    {
        var all = Read();
        all[key] = value;
        File.WriteAllLines(Path, all.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    /// <summary>
    /// Prints the address instead of opening it as Unity does.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("open " + url);
    public static void Quit() => Engine.Quit = true;
}

// The platform's sign-in and leaderboard service, not rebuilt.
public static class Social
{
    public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard shown");
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class SpaceAttribute : Attribute { }
