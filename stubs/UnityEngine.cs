// A plain stand-in for the Unity engine, which is not rebuilt: only the members the scripts call,
// and what the example needs to play the engine's part (AddComponent, SendMessage, Input's state).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Debug.Log(message);
}

public class GameObject
{
    readonly List<Component> components = new List<Component>();

    public bool activeInHierarchy { get; private set; } = true;

    public void SetActive(bool value) => activeInHierarchy = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the named method, private or public, of each component that has one.
    public void SendMessage(string methodName)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

public class GUITexture : Component
{
    public Rect pixelInset;

    public Rect GetScreenRect() => pixelInset;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

    public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public static class Input
{
    // Set by the engine's part each frame: the mouse button released in it (-1 for none) and where.
    public static int releasedButton = -1;
    public static Vector3 mousePosition;

    public static bool GetMouseButtonUp(int button) => button == releasedButton;
}

// Kept in memory: a missing key reads as 0 or "".
public static class PlayerPrefs
{
    static readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public static void SetInt(string key, int value) => values[key] = value;
    public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
    public static void SetString(string key, string value) => values[key] = value;
    public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
    public static void DeleteAll() => values.Clear();
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
