// A plain stand-in for the Unity engine, the host of src/: only the members that src/, example/ and tests/ call.
global using Mathf = System.MathF;
global using Vector2 = System.Numerics.Vector2;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    protected static readonly List<GameObject> scene = new();

    /// <summary>
    /// Removes the object at once, where Unity destroys it only at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject g) => scene.Remove(g);

    public static T[] FindObjectsOfType<T>() => scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var g = new GameObject { tag = original.tag };
        g.transform.position = position;
        g.transform.rotation = rotation;
        foreach (var c in original.components)
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = g;
            g.components.Add(copy);
        }
        return g;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public string tag;
    public Transform transform = new();

    public GameObject() => scene.Add(this);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A component without the method is skipped silently, where Unity by default logs an error
    /// when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var c in components.ToArray())
        {
            var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Collider : Component
{
    public bool isTrigger;
}

public enum ForceMode { Impulse }

public class Rigidbody : Component
{
    public float mass = 1;
    public Vector3 velocity;

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force * (1 / mass);
}

public class SkinnedMeshRenderer : Component
{
    readonly Dictionary<int, float> weights = new();

    public void SetBlendShapeWeight(int index, float value) => weights[index] = value;

    public float GetBlendShapeWeight(int index) => weights.GetValueOrDefault(index);
}

public class Collision
{
    public GameObject gameObject;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new();
    public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
    /// <summary>
    /// A zero vector gives NaN here, while Unity returns a zero vector for a tiny magnitude.
    /// </summary>
    public Vector3 normalized => this * (1 / magnitude);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
}

public static class Time
{
    /// <summary>
    /// Writable here, so the game and the tests can set the clock; in Unity this property is
    /// read-only.
    /// </summary>
    public static float time;
}

public static class Input
{
    public static bool leftButtonDown;

    public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonDown;
}

public static class Physics
{
    public static Vector3 gravity = new(0, -9.81f, 0);
}

public class SerializeFieldAttribute : System.Attribute { }

public class TooltipAttribute : System.Attribute { public TooltipAttribute(string tooltip) { } }

public class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }
