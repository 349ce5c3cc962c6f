// A plain stand-in for the Unity engine.
global using Vector2 = UnityEngine.Vector3; // Unity's Vector2: a Vector3, z 0
using System.Reflection;
using static UnityEngine.SceneManagement.SceneManager;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name;

    /// <summary>
    /// Only a null check here; Unity's also reports false for a destroyed object.
    /// </summary>
    public static implicit operator bool(Object obj) => obj != null;
    /// <summary>
    /// Removes the object from the scene list at once, where Unity destroys it after the current
    /// frame's update.
    /// </summary>
    public static void Destroy(GameObject obj) => objects.Remove(obj);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = (GameObject)original.MemberwiseClone();
        copy.Add(original.components.Select(c => (Component)c.MemberwiseClone()));
        copy.transform.position = position;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public int layer;
    public bool activeSelf = true;
    internal List<Component> components;

    public GameObject(string name, params Type[] types)
    {
        this.name = name;
        Add(types.Prepend(typeof(Transform)).Select(t => (Component)Activator.CreateInstance(t)));
    }

    internal void Add(IEnumerable<Component> parts)
    {
        components = parts.ToList();
        components.ForEach(c => c.gameObject = this);
        objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject FindGameObjectWithTag(string tag) => objects.Find(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public bool enabled = true; // Behaviour's in Unity

    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    bool started;

    public static void print(object message) => Console.WriteLine(message);

    internal void Send(string message, params object[] args)
    {
        if (!started) { started = true; Send("Start"); }
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Vector3 localScale = new(1f, 1f);

    public Vector3 position
    {
        get => parent ? parent.position + localPosition : localPosition;
        set => localPosition = parent ? value - parent.position : value;
    }

    public Transform Find(string name) => objects.Find(g => g.transform.parent == this && g.name == name)?.transform;
}

public struct Vector3(float x, float y, float z = 0f)
{
    public float x = x, y = y, z = z;

    public static Vector3 zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

    public static float Distance(Vector3 a, Vector3 b) => new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();
}

public struct Quaternion { public static Quaternion identity; }

/// <summary>
/// Fixed at 0.02 s; in Unity it varies per frame outside FixedUpdate.
/// </summary>
public static class Time { public const float deltaTime = .02f; }

public enum KeyCode { None, Space }

public static class Input
{
    public static float horizontal;
    public static KeyCode keyDown;

    /// <summary>
    /// Ignores the axis name and returns the one value the host sets, where Unity reads the named
    /// input axis.
    /// </summary>
    public static float GetAxisRaw(string axisName) => horizontal;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public struct LayerMask
{
    static string[] layers = { "Default", "Ground", "Player" };

    public int value;

    public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
}

public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;

    public float linearVelocityX => linearVelocity.x;
    public float linearVelocityY => linearVelocity.y;
}

public class Sprite : Object { }

public class SpriteRenderer : Component { public Sprite sprite; }

public class Collider2D : Component
{
    public Vector2 size = new(1f, 1f);
    public bool isTrigger;

    internal bool Touches(Vector2 center, Vector2 otherSize)
    {
        var d = center - transform.position;
        return MathF.Abs(d.x) < (size.x + otherSize.x) / 2 && MathF.Abs(d.y) < (size.y + otherSize.y) / 2;
    }
}

public static class Physics2D
{
    static HashSet<(Collider2D, Collider2D)> touching = new();

    /// <summary>
    /// Tests a square of side 2 × radius, not a circle as Unity does, and returns the first match
    /// in scene order.
    /// </summary>
    public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
        Active<Collider2D>().Find(c => (layerMask.value >> c.gameObject.layer & 1) == 1 && c.Touches(point, new(2 * radius, 2 * radius)));

    internal static void Step()
    {
        var colliders = Active<Collider2D>();
        foreach (var rb in Active<Rigidbody2D>())
        {
            var body = rb.GetComponent<Collider2D>();
            rb.linearVelocity.y -= 9.81f * Time.deltaTime;
            rb.transform.position += new Vector3(rb.linearVelocity.x * Time.deltaTime, rb.linearVelocity.y * Time.deltaTime);
            foreach (var c in colliders)
                if (!c.isTrigger && c != body && body.Touches(c.transform.position, c.size) && rb.linearVelocity.y < 0f)
                {
                    rb.transform.position = new Vector3(rb.transform.position.x, c.transform.position.y + (c.size.y + body.size.y) / 2);
                    rb.linearVelocity.y = 0f;
                }
        }
        var now = new HashSet<(Collider2D, Collider2D)>();
        foreach (var a in colliders)
            foreach (var b in colliders)
                if ((a.isTrigger || b.isTrigger) && a != b && a.Touches(b.transform.position, b.size) && now.Add((a, b)) && !touching.Contains((a, b)))
                    a.GetComponent<MonoBehaviour>()?.Send("OnTriggerEnter2D", b);
        touching = now;
    }
}
