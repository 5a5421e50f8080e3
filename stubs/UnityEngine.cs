// A plain stand-in for the Unity engine: what src/ and its start call, and a frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public class GameObject {
    public string name, tag;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject(string name) {
        this.name = name;
        SceneManager.objects.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);
}

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform {
    public Vector3 position;

    public void Translate(float x, float y, float z) {
        position = new Vector3(position.x + x, position.y + y, position.z + z);
    }
}

public class MonoBehaviour : Component { }
public class Rigidbody : Component { public Vector3 velocity; }
// A box centred on its object
public class Collider : Component { public Vector3 size; }
public class Collision { public Collider collider; }
public class TextMesh : Component { public string text; }
public enum KeyCode { R, Escape }

// The start sets the keys held in each frame
public static class Input {
    public static string[] keys = { };
    /// <summary>
    /// Returns exactly 1, -1 or 0 at once, whereas Unity's GetAxis eases toward the held direction
    /// unless the axis has no smoothing.
    /// </summary>
    public static float GetAxis(string name) => name == "Vertical" ? Axis("w", "s") : Axis("up", "down");
    static float Axis(string up, string down) => keys.Contains(up) ? 1 : keys.Contains(down) ? -1 : 0;
    /// <summary>
    /// True in every frame the key is listed, whereas Unity's GetKeyDown is true only in the frame
    /// the key goes down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLower());
}

/// <summary>
/// Fixed at 0.02 seconds, whereas Unity measures deltaTime anew each frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }

public static class Random {
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application {
    public static bool quitting;
    public static void Quit() => quitting = true;
}

public static class PlayerLoop {
    static HashSet<MonoBehaviour> started = new();

    public static void Frame() {
        List<MonoBehaviour> behaviours = All<MonoBehaviour>().ToList();
        // Start runs once for each new behaviour
        behaviours.Where(started.Add).ToList().ForEach(b => Call(b, "Start"));
        behaviours.ForEach(b => Call(b, "Update"));
        All<Rigidbody>().ToList().ForEach(Move);
        if (SceneManager.pending != null) {
            SceneManager.objects.Clear();
            SceneManager.scenes[SceneManager.pending]();
            SceneManager.pending = null;
        }
    }

    static IEnumerable<T> All<T>() => SceneManager.objects.SelectMany(o => o.components).OfType<T>();

    // Moves the body, bouncing it off each box it runs into
    static void Move(Rigidbody body) {
        Collider box = body.GetComponent<Collider>();
        Vector3 from = body.transform.position;
        body.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
        foreach (Collider wall in All<Collider>()) {
            Vector3 at = wall.transform.position, to = body.transform.position;
            float width = box.size.x + wall.size.x, height = box.size.y + wall.size.y;
            bool wasInX = Near(from.x, at.x, width);
            if (wall == box || wasInX && Near(from.y, at.y, height) || !Near(to.x, at.x, width) || !Near(to.y, at.y, height)) {
                continue;
            }
            if (wasInX) {
                body.velocity.y *= -1;
            }
            else {
                body.velocity.x *= -1;
            }
            // Only the wall's scripts get OnCollisionEnter here, whereas Unity sends it to both
            // objects in the collision.
            wall.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, "OnCollisionEnter", new Collision { collider = box }));
        }
    }

    static bool Near(float a, float b, float sizes) => Math.Abs(a - b) < sizes / 2;

    // Script methods are private, so they are found by name
    static void Call(MonoBehaviour behaviour, string method, params object[] args) {
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, args);
    }
}
