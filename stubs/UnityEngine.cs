// Stand-in for the Unity engine, not rebuilt: what the scripts call, run by the host's Engine.Frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> Scene = new();
    internal static readonly List<(double due, MonoBehaviour target, string method)> Invokes = new();
    internal static double Clock;

    public static void Reset()
    {
        Scene.Clear();
        Invokes.Clear();
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
    }

    // A frame: Start on new components, 0.02 s times timeScale, due Invoke calls, then Update.
    public static void Frames(int count)
    {
        for (int f = 0; f < count; f++)
        {
            foreach (var c in Live().Where(c => !c.started).ToList())
            {
                c.started = true;
                Call(c, "Start");
            }
            Time.deltaTime = 0.02f * Time.timeScale;
            Clock += 0.02 * Time.timeScale;
            foreach (var i in Invokes.Where(i => i.due <= Clock + 1e-6).OrderBy(i => i.due).ToList())
            {
                Invokes.Remove(i);
                if (i.target.gameObject.activeSelf)
                {
                    Call(i.target, i.method);
                }
            }
            foreach (var c in Live().ToList())
            {
                Call(c, "Update");
            }
        }
    }

    internal static IEnumerable<Component> Live() => Scene.Where(g => g.activeSelf).SelectMany(g => g.components);

    internal static void Call(Component target, string method, params object[] args)
    {
        var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(target, m.GetParameters().Length == 0 ? null : args);
    }
}

public class Object
{
    public virtual string name { get; set; }
    /// <summary>
    /// Only null converts to false here, unlike Unity, where destroyed objects also test false.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Copies only the name, tag and position, unlike Unity, which clones every component and
        // child.
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        return copy;
    }

    /// <summary>
    /// Removes a GameObject from the scene at once and ignores components, unlike Unity, which
    /// destroys either kind at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.Scene.Remove(obj as GameObject);
    public static T FindObjectOfType<T>() => Engine.Live().OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform();
        Engine.Scene.Add(this);
    }

    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    /// <summary>
    /// A message that no component takes is dropped silently, unlike Unity, which logs an error by
    /// default.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components.ToList())
        {
            Engine.Call(c, methodName, value);
        }
    }
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name => gameObject.name;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.Invokes.Add((Engine.Clock + time, this, methodName));
}

public class Transform
{
    public Vector3 position;
    public Vector3 forward = new Vector3(0, 0, 1);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public float magnitude => MathF.Sqrt(Dot(this, this));
    /// <summary>
    /// A zero vector gives NaN components here, while Unity's normalized returns a zero vector.
    /// </summary>
    public Vector3 normalized => this * (1 / magnitude);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    /// <summary>
    /// Gives all-zero components, unlike Unity's identity, which has w = 1.
    /// </summary>
    public static Quaternion identity => default;
}

public struct Color
{
    public static Color red => default;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

public static class Time
{
    public static float timeScale = 1, fixedDeltaTime = 0.02f, deltaTime;
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new();
    /// <summary>
    /// Values live only in memory, unlike Unity, which stores prefs on disk.
    /// </summary>
    public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public class Animator : Component
{
    internal readonly Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
}

// A sphere of this radius around its object's position.
public class Collider : Component
{
    public float radius = 0.5f;
}

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point;
    public float distance;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        var d = direction.normalized;
        foreach (var c in Engine.Live().OfType<Collider>())
        {
            var toCenter = c.transform.position - origin;
            float along = Vector3.Dot(toCenter, d);
            // NaN where the ray passes the sphere by: no comparison holds.
            float t = along - MathF.Sqrt(c.radius * c.radius - Vector3.Dot(toCenter, toCenter) + along * along);
            if (t >= 0 && t <= maxDistance && (!hitInfo.collider || t < hitInfo.distance))
            {
                hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
            }
        }
        return hitInfo.collider;
    }
}

public static class Application
{
    // There is no browser or store here.
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
}

// Stand-in for the sign-in and leaderboard service: nobody is signed in unless a test says so.
public static class Social
{
    public static readonly LocalUser localUser = new();
    public static readonly Dictionary<string, long> Scores = new();

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
        Scores[board] = score;
        callback(true);
    }
}

public class LocalUser
{
    public bool authenticated;
}
