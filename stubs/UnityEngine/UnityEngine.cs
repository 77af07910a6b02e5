// Stand-in for the Unity engine, which cannot be had here: only the members that the game's
// scripts and the example call. No rendering, gravity or collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator /(Vector3 a, float f) => new(a.x / f, a.y / f, a.z / f);
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(x, y, z) };
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
}

public static class Time
{
    /// <summary>
    /// This is always 0.02 here. In Unity it varies from frame to frame and gives the fixed
    /// timestep only inside FixedUpdate.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public enum KeyCode
{
    W, A, S, D, Space
}

public static class Input
{
    // The keys the host holds this frame.
    public static HashSet<KeyCode> held = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;

    // One frame, as Unity's player runs it.
    public static void RunFrame()
    {
        var all = GameObject.scene.SelectMany(o => o.components).ToList();
        var behaviours = all.OfType<MonoBehaviour>().ToList();
        foreach (var b in behaviours.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        // FixedUpdate runs once a frame here, while Unity runs it on its own timestep, zero or
        // more times a frame.
        behaviours.ForEach(b => b.Call("FixedUpdate"));
        foreach (var body in all.OfType<Rigidbody>())
        {
            body.transform.position += body.velocity * Time.deltaTime;
        }
        behaviours.ForEach(b => b.Call("Update"));
        behaviours.ForEach(b => b.invokes.ForEach(due => due()));
    }
}

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max)
    {
    }
}

public class GameObject
{
    // The objects that the frames run.
    public static List<GameObject> scene = new();
    public string name;
    public bool activeSelf = true;
    public List<Component> components = new();
    public Transform transform;
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }
    /// <summary>
    /// This only sets the flag, so scripts on an inactive object still run here, while Unity stops
    /// updating them.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1, 1, 1);
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Vector3 angularVelocity;
    // Mass 1.
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.deltaTime;
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal List<Action> invokes = new();

    // Found by name, as the scripts' are private.
    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        float left = time;
        invokes.Add(() =>
        {
            // Slack, as steps of deltaTime don't add up to the rate exactly.
            for (; left < 0.0001f; left += repeatRate)
            {
                Call(methodName);
            }
            left -= Time.deltaTime;
        });
    }

    /// <summary>
    /// This copies only position, rotation and scale into a bare object, unlike Unity, which also
    /// clones the original's components and children.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        var made = copy.transform;
        (made.position, made.rotation, made.localScale) = (position, rotation, original.transform.localScale);
        GameObject.scene.Add(copy);
        return copy;
    }
}
