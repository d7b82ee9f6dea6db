// A plain stand-in for the Unity engine: only the members that the scripts and the example call,
// and a fixed-step loop (MonoBehaviour.Step). No rendering, collisions, gravity or hierarchy.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static float Distance(Vector3 a, Vector3 b) => new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        return new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public static class Time
{
    public const float fixedDeltaTime = 0.02f;
}

public record WaitForSeconds(float seconds);

public class SerializeField : Attribute;

public enum ForceMode2D { Impulse }

public class Object
{
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// This is only a null check, while Unity's operator also gives false for destroyed objects.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null;

    // A prefab is no part of the scene; its copy is, and active.
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject();
        copy.components.Clear();
        copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
        return copy;
    }

    public static T FindObjectOfType<T>() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

    // The editor's part: fills a serialized field, as loading a scene does.
    public void Load(string field, object value) => GetType().GetField(field, Members)!.SetValue(this, value);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = [];
    internal readonly List<Component> components = [];

    public GameObject()
    {
        all.Add(this);
        AddComponent<Transform>();
    }

    public bool activeSelf { get; private set; } = true;
    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        (c as MonoBehaviour)?.Call("Awake");
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// This searches only this object, because the stub has no hierarchy, whereas Unity also
    /// searches children.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponent<T>();

    internal Component CopyTo(GameObject g) { var c = (Component)MemberwiseClone(); c.gameObject = g; return c; }
}

public class Transform : Component
{
    public Vector3 position;
    /// <summary>
    /// This is fixed and ignores rotation, unlike Unity, whose axis turns with the object.
    /// </summary>
    public Vector3 right => new(1, 0, 0);
}

public class LineRenderer : Component
{
    Vector3[] points = [];
    public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
    public void SetPosition(int index, Vector3 position) => points[index] = position;
    public void GetPositions(Vector3[] positions) => points.CopyTo(positions, 0);
}

public class EdgeCollider2D : Component { public Vector2[] points = []; }

public class Rigidbody2D : Component
{
    public float mass = 1;
    public Vector2 velocity;
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new(velocity.x + force.x / mass, velocity.y + force.y / mass);
}

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class MonoBehaviour : Component
{
    static float now;
    static List<(IEnumerator routine, float due)> waiting = [];
    bool started;

    internal object Call(string method) => GetType().GetMethod(method, Members)?.Invoke(this, null);

    public void StartCoroutine(string method) => Resume((IEnumerator)Call(method));

    static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting.Add((routine, now + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
    }

    public static void Step()
    {
        now += Time.fixedDeltaTime;
        foreach (var b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
        {
            if (!b.gameObject.activeSelf)
                continue;
            if (!b.started)
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator start)
                    Resume(start);
            }
            b.Call("FixedUpdate");
        }
        // Coroutines stay queued after their object is deactivated, whereas Unity stops them.
        var due = waiting.FindAll(r => r.due <= now);
        waiting.RemoveAll(r => r.due <= now);
        due.ForEach(r => Resume(r.routine));
    }
}
