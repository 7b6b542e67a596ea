// A plain stand-in for the Unity engine: the members the scripts call, what example/Player.cs needs, and a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 (float x, float y)
{
    public float x = x, y = y;
}

public struct Vector3 (float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
}

public struct Rect (float x, float y, float width, float height)
{
    public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public struct Quaternion { public Vector3 eulerAngles; }

public static class Mathf
{
    /// <summary>
    /// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
    /// </summary>
    public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
}

public static class Time { public static float timeScale = 1f; }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
    public Vector2 position, deltaPosition;
    public TouchPhase phase;
}

public static class Input { public static Touch[] touches = new Touch[0]; }

public class HideInInspector : Attribute { }

public class Object
{
    /// <summary>
    /// Only a null check; Unity also gives false for a destroyed object.
    /// </summary>
    public static implicit operator bool (Object o) => o != null;

    public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var clone = new GameObject (source.name + "(Clone)");
        // Adds fresh components by type without copying field values, unlike Unity's Instantiate.
        foreach (var c in source.components.Where (c => !(c is Transform)))
            clone.AddComponent (c.GetType ());
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new List<GameObject> ();
    public string name;
    public List<Component> components = new List<Component> ();

    public GameObject (string name)
    {
        this.name = name;
        scene.Add (this);
        AddComponent<Transform> ();
    }

    public static GameObject Find (string name) => scene.Find (g => g.name == name);
    public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);
    public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

    public Component AddComponent (Type type)
    {
        var c = (Component)Activator.CreateInstance (type);
        c.gameObject = this;
        components.Add (c);
        (c as MonoBehaviour)?.Call ("Awake");
        return c;
    }

    public Transform transform => GetComponent<Transform> ();
    public Rigidbody rigidbody => GetComponent<Rigidbody> ();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Rigidbody rigidbody => gameObject.rigidbody;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Quaternion localRotation { get => rotation; set => rotation = value; }
    /// <summary>
    /// Keeps angles as set; Unity reads them back in 0 to 360.
    /// </summary>
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }
    public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

    public Vector3 forward { get {
        var r = eulerAngles * (MathF.PI / 180);
        return new Vector3 (MathF.Sin (r.y) * MathF.Cos (r.x), 0 - MathF.Sin (r.x), MathF.Cos (r.y) * MathF.Cos (r.x));
    } }
}

public class Camera : Component
{
    /// <summary>
    /// Takes the first camera and throws if none; Unity takes the camera tagged MainCamera, or
    /// gives null.
    /// </summary>
    public static Camera main => GameObject.scene.Select (g => g.GetComponent<Camera> ()).First (c => c);
}

public class GUITexture : Component
{
    public Rect rect;
    public Rect GetScreenRect () => rect;
}

public class Rigidbody : Component
{
    public bool freezeRotation;
    public Vector3 force;
    public void AddForce (Vector3 f) => force = force + f;
}

public class Animation : Component
{
    public string clip;
    public void Play (string name) => clip = name;
}

public class AudioSource : Component
{
    public int plays;
    public void Play () => plays++;
}

public class MonoBehaviour : Component
{
    bool started;

    internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
    /// <summary>
    /// Calls at once; Unity waits the delay first.
    /// </summary>
    public void Invoke (string method, float delay) => Call (method);

    public static void Frame ()
    {
        foreach (var b in GameObject.scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ()) {
            if (!b.started) {
                b.started = true;
                b.Call ("Start");
            }
            b.Call ("Update");
        }
    }
}
