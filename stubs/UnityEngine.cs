// A plain stand-in for the Unity engine, not the engine: what src/ calls, and a frame in Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
  internal static List<GameObject> objects = new ();
  static HashSet<(Collider, Collider)> touching = new ();

  public static void Reset () {
    objects.Clear ();
    Input.axes.Clear ();
    Time.time = 0;
  }

  internal static IEnumerable<T> All<T> () => objects.SelectMany (o => o.components).OfType<T> ();

  /// <summary>
  /// Only non-public Start, Update and trigger methods are found and called here, unlike Unity,
  /// which calls them whatever their access.
  /// </summary>
  static void Call (MonoBehaviour mb, string message, params object[] args) =>
    mb.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (mb, args);

  static void Send (Collider self, string message, Collider other) =>
    self.gameObject.components.OfType<MonoBehaviour> ().ToList ().ForEach (mb => Call (mb, message, other));

  public static void Step (float dt) {
    Time.deltaTime = dt;
    Time.time += dt;
    foreach (var mb in All<MonoBehaviour> ()) {
      if (!mb.started) {
        mb.started = true;
        Call (mb, "Start");
      }
      Call (mb, "Update");
      foreach (var routine in mb.routines.ToList ())
        if (Time.time > routine.Value && mb.routines.Remove (routine.Key))
          mb.Resume (routine.Key);
    }
    foreach (var rb in All<Rigidbody> ())
      if (!rb.isKinematic)
        rb.position += rb.velocity * dt;
    var colliders = All<Collider> ();
    foreach (var a in colliders)
      foreach (var b in colliders.SkipWhile (c => c != a).Skip (1))
        if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)) {
          bool near = (a.transform.position + b.transform.position * -1).magnitude < a.radius + b.radius;
          if (near ? touching.Add ((a, b)) : touching.Remove ((a, b))) {
            Send (a, "OnTrigger" + (near ? "Enter" : "Exit"), b);
            Send (b, "OnTrigger" + (near ? "Enter" : "Exit"), a);
          }
        }
    objects.RemoveAll (o => o.dead);
  }
}

public class Object {
  internal bool dead;
  /// <summary>
  /// Destroying a component here only marks it, so it stays on its object and keeps getting Update,
  /// unlike Unity, which removes it.
  /// </summary>
  public static void Destroy (Object obj) => obj.dead = true;
  public static implicit operator bool (Object obj) => obj != null && !obj.dead;
}

public class GameObject : Object {
  /// <summary>
  /// Any tag string is accepted here, unlike Unity, which throws when a tag is not defined in the
  /// project.
  /// </summary>
  public string name, tag;
  public Transform transform;
  internal List<Component> components = new ();

  public GameObject (string name) {
    this.name = name;
    transform = AddComponent<Transform> ();
    Engine.objects.Add (this);
  }

  public T AddComponent<T> () where T : Component, new () {
    var component = new T { gameObject = this };
    components.Add (component);
    return component;
  }

  public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
}

public class Component : Object {
  public GameObject gameObject { get; internal set; }
  public Transform transform => gameObject.transform;
  public string tag => gameObject.tag;
  public T GetComponent<T> () => gameObject.GetComponent<T> ();
  /// <summary>
  /// Searches only this object, unlike Unity, which also searches its children.
  /// </summary>
  public T GetComponentInChildren<T> () => gameObject.GetComponent<T> ();
  public override string ToString () => gameObject.name;
}

public class MonoBehaviour : Component {
  internal bool started;
  internal Dictionary<IEnumerator, float> routines = new ();
  public void StartCoroutine (IEnumerator routine) => Resume (routine);
  public void StopAllCoroutines () => routines.Clear ();

  internal void Resume (IEnumerator routine) {
    if (routine.MoveNext ())
      routines [routine] = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
  }
}

public class Transform : Component {
  public Vector3 position, forward = new (0, 0, 1);

  public void LookAt (Transform target) {
    if (target)
      LookAt (target.position, Vector3.up);
  }

  public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
    Vector3 direction = worldPosition + position * -1;
    if (direction.magnitude > 0)
      forward = direction * (1f / direction.magnitude);
  }
}

public struct Vector3 (float x, float y, float z) {
  public float x = x, y = y, z = z;
  public static Vector3 zero;
  public static Vector3 up => new (0, 1, 0);
  public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
  public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
  public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
  public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

public struct Color { public float a; }

public class Rigidbody : Component {
  public Vector3 velocity;
  public bool isKinematic;
  public Vector3 position { get => transform.position; set => transform.position = value; }
}

public class Collider : Component {
  public bool isTrigger;
  public float radius;
}

public class Camera : Component {
  public static Camera main => Engine.All<Camera> ().FirstOrDefault ();
}

public class AudioClip : Object { }

public class AudioSource : Component {
  public AudioClip clip;
  public bool isPlaying;
  /// <summary>
  /// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends.
  /// </summary>
  public void Play () => isPlaying = true;
}

public static class Time {
  public static float deltaTime, time;
}

public static class Input {
  public static Dictionary<string, float> axes = new ();
  public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
}

public static class Debug {
  public static void Log (object message) => Console.WriteLine (message);
}

public class RangeAttribute : Attribute {
  public RangeAttribute (float min, float max) { }
}

public class WaitForSeconds (float seconds) {
  internal float seconds = seconds;
}

public class WaitForEndOfFrame { }
}

namespace UnityEngine.UI {

public class Text : Component {
  string shown;
  public Color color;
  public string text { get => shown; set => Console.WriteLine ("Text: " + (shown = value)); }
}
}

namespace UnityStandardAssets.Characters.FirstPerson {

public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
