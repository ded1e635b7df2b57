// A plain stand-in for the Unity engine: what the scripts and the example call. The console is the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z);
public record struct Quaternion { public static Quaternion identity => default; }
public record struct Rect(float x, float y, float width, float height);
public record GUISkin;
public record WaitForSeconds(float seconds);

/// <summary>
/// Fixed at 800, unlike Unity, which reports the actual screen width.
/// </summary>
public static class Screen { public static int width => 800; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class GUI { public static GUISkin skin; public static void Label(Rect position, string text) => Console.WriteLine(text); }
public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

public static class Input
{
    public static string[] keys = []; // held in this frame
    /// <summary>
    /// True in every frame a key is held, unlike Unity, where it is true only in the frame a key is
    /// first pressed.
    /// </summary>
    public static bool anyKeyDown => keys.Length > 0;
    public static bool GetKey(string name) => keys.Contains(name);
}

public static class Application
{
    public static bool quit;
    public static Action<string> loader;
    public static void Quit() => quit = true;
    public static void LoadLevel(string name) { Object.scene.RemoveAll(o => !o.kept); loader(name); }
}

// The scene and its frame of 1/60 s.
public class Object
{
    public static List<GameObject> scene = [];
    public static Object Instantiate(Transform original, Vector3 position, Quaternion rotation) => original.prefab(position);
    /// <summary>
    /// Removes the object at once and casts to GameObject, unlike Unity, which defers destruction
    /// to the end of the frame and can also destroy components.
    /// </summary>
    public static void Destroy(Object obj) => scene.Remove((GameObject)obj);
    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    static IEnumerable<T> All<T>() => scene.Where(o => o.activeSelf).ToList().SelectMany(o => o.components.OfType<T>());

    public static void Frame()
    {
        foreach (var b in All<MonoBehaviour>().Where(b => !b.started)) { b.started = true; b.Send("Awake"); b.Send("Start"); }
        foreach (var b in All<MonoBehaviour>()) b.Send("Update");
        foreach (var body in All<Rigidbody2D>())
        {
            body.velocity.y -= 9.81f * body.gravityScale / 60;
            body.transform.Translate(new Vector3(body.velocity.x / 60, body.velocity.y / 60, 0));
        }
        var boxes = All<Collider2D>().ToList();
        // Sent in every frame the boxes overlap, unlike Unity, which sends OnTriggerEnter2D only
        // in the first frame of contact.
        foreach (var a in boxes)
            foreach (var b in boxes)
                if (a != b && Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.size.x + b.size.x
                    && Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.size.y + b.size.y)
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) m.Send("OnTriggerEnter2D", b);
        foreach (var b in All<MonoBehaviour>()) b.Resume();
        foreach (var b in All<MonoBehaviour>()) b.Send("OnGUI");
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true, kept;
    public List<Component> components = [];
    public Transform transform;
    public GameObject() { transform = AddComponent<Transform>(); scene.Add(this); }
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public AudioSource audio => gameObject.GetComponent<AudioSource>();
    public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D>();
}

public class Transform : Component
{
    public Vector3 position;
    public Func<Vector3, Object> prefab; // builds a copy at a position
    public void Translate(Vector3 v) => position = new(position.x + v.x, position.y + v.y, position.z + v.z);
}
public class Rigidbody2D : Component { public float gravityScale = 1; public Vector2 velocity; }
public class AudioSource : Component { public int plays; public void Play() => plays++; }
public class Collider2D : Component { public Vector2 size; }

public class MonoBehaviour : Component
{
    public bool started;
    Dictionary<IEnumerator, int> waits = []; // frames left
    public void StartCoroutine(IEnumerator routine)
    {
        waits.Remove(routine);
        if (routine.MoveNext()) waits[routine] = (int)(((WaitForSeconds)routine.Current).seconds * 60);
    }
    // Coroutines end with their object.
    public void Resume()
    {
        foreach (var routine in waits.Keys.ToList())
            if (--waits[routine] < 0 && scene.Contains(gameObject)) StartCoroutine(routine);
    }
    public void Send(string name, params object[] args) => GetType().GetMethod(name)?.Invoke(this, args);
}
