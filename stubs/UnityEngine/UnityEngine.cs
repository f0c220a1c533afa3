// A plain stand-in for the Unity engine, which does not run here: only the members that the scripts
// in src/ and the example call, with boxes for colliders and one frame step. No gravity, no
// collision response, no drawing.
using System.Reflection;

namespace UnityEngine
{
  public struct Vector2
  {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => $"({x}, {y})";
  }

  public struct Vector3
  {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x}, {y}, {z})";
  }

  public struct LayerMask
  {
    public int value;
  }

  public enum KeyCode { Space, LeftArrow, RightArrow }

  /// <summary>
  /// What is held in this frame and the last one, by name: space, leftarrow, rightarrow, return,
  /// mouse0, mouse1, mouse2.
  /// </summary>
  public static class Input
  {
    internal static HashSet<string> held = new(), last = new();
    public static Vector3 mousePosition;
    public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLower());
    public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
    public static bool GetKeyDown(string name) => held.Contains(name) && !last.Contains(name);
    public static bool GetKeyUp(KeyCode key) => last.Contains(key.ToString().ToLower()) && !GetKey(key);
    public static bool GetMouseButton(int button) => held.Contains("mouse" + button);
    public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse" + button);
    public static float GetAxisRaw(string axisName) => (held.Contains("rightarrow") ? 1 : 0) - (held.Contains("leftarrow") ? 1 : 0);
  }

  public static class Debug
  {
    public static void Log(object message) => Console.WriteLine(message);
  }

  public class GameObject
  {
    public string name, tag;
    public int layer;
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }
    internal readonly List<Component> components = new();

    public GameObject(string name, Transform parent = null)
    {
      this.name = name;
      transform = new Transform { gameObject = this, parent = parent };
      Engine.objects.Add(this);
    }

    string path => transform.parent?.gameObject.path + "/" + name;

    /// <summary>
    /// An active object by name, or by its path from the root where the name starts with '/'.
    /// </summary>
    public static GameObject Find(string name) =>
      Engine.objects.FirstOrDefault(o => o.activeSelf && (name[0] == '/' ? o.path : o.name) == name);

    /// <summary>Hiding an object parts the triggers on it at once, as its colliders go.</summary>
    public void SetActive(bool value)
    {
      activeSelf = value;
      if (!value) Engine.Part(this);
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
      var component = new T { gameObject = this };
      components.Add(component);
      return component;
    }
  }

  public class Component
  {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
  }

  public class MonoBehaviour : Component { }

  public class Transform : Component
  {
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Transform parent;
    public Vector3 up => new Vector3(0, 1, 0);

    /// <summary>A child by name, hidden or not.</summary>
    public Transform Find(string name) =>
      Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
  }

  public class SpriteRenderer : Component
  {
    public bool enabled = true;
  }

  public class Camera : Component
  {
    public static Camera main => Engine.Active<Camera>().FirstOrDefault();

    /// <summary>The screen is measured in world units from the camera's position.</summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => position + transform.position;
  }

  public class Rigidbody2D : Component
  {
    public Vector2 velocity;

    /// <summary>A force over one fixed step, on a mass of 1.</summary>
    public void AddForce(Vector2 force) => velocity += force * Engine.fixedStep;
  }

  public class Animator : Component
  {
    public readonly Dictionary<string, bool> parameters = new();
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetTrigger(string name) => parameters[name] = true;
  }

  /// <summary>A box of the given size, centred on its object's position.</summary>
  public class Collider2D : Component
  {
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;

    public static implicit operator bool(Collider2D collider) => collider != null;

    internal bool Overlaps(Vector2 centre, Vector2 otherSize = default) =>
      Math.Abs(centre.x - transform.position.x) * 2 <= size.x + otherSize.x &&
      Math.Abs(centre.y - transform.position.y) * 2 <= size.y + otherSize.y;
  }

  public class Collision2D
  {
    public GameObject gameObject;
  }

  public static class Physics2D
  {
    public static Collider2D OverlapPoint(Vector2 point) =>
      Engine.Active<Collider2D>().FirstOrDefault(c => c.Overlaps(point));

    // The line's bounds: exact for the upright lines of transforms that never rotate.
    public static bool Linecast(Vector2 start, Vector2 end, LayerMask layerMask) =>
      Engine.Active<Collider2D>().Any(c => (layerMask.value >> c.gameObject.layer & 1) == 1 &&
        c.Overlaps((start + end) * 0.5f, new Vector2(Math.Abs(start.x - end.x), Math.Abs(start.y - end.y))));
  }

  /// <summary>
  /// The loaded scene's objects and one frame step, run by whoever plays the engine's part.
  /// </summary>
  public static class Engine
  {
    internal const float fixedStep = 0.02f;
    public static readonly List<GameObject> objects = new();
    static readonly HashSet<MonoBehaviour> started = new();
    static readonly HashSet<(Collider2D body, Collider2D other)> contacts = new();

    internal static IEnumerable<T> Active<T>() =>
      objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());

    /// <summary>Empties the scene, so that another one can be built.</summary>
    public static void Clear()
    {
      objects.Clear();
      started.Clear();
      contacts.Clear();
      UI.Button.selected = null;
      SceneManagement.SceneManager.requested = null;
    }

    /// <summary>
    /// One frame with these keys and mouse buttons held: Start, FixedUpdate, the bodies' moves,
    /// contacts, Update, then a press of return clicks the selected button.
    /// </summary>
    public static void Step(IEnumerable<string> held)
    {
      Input.last = Input.held;
      Input.held = new HashSet<string>(held);
      Send(Active<MonoBehaviour>().Where(started.Add), "Start");
      Send(Active<MonoBehaviour>(), "FixedUpdate");
      foreach (var body in Active<Rigidbody2D>())
        body.transform.position += (Vector3)(body.velocity * fixedStep);
      Touch();
      Send(Active<MonoBehaviour>(), "Update");
      if (Input.GetKeyDown("return")) UI.Button.selected?.onClick();
    }

    /// <summary>A body's behaviours hear when a trigger's box parts from it, or its object hides.</summary>
    internal static void Part(GameObject hidden = null)
    {
      foreach (var (body, other) in contacts.Where(c => c.other.gameObject == hidden || !c.body.Overlaps(c.other.transform.position, c.other.size)).ToList())
      {
        contacts.Remove((body, other));
        if (other.isTrigger) Send(body.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerExit2D", other);
      }
    }

    /// <summary>A body's behaviours hear when its box starts overlapping an active collider.</summary>
    static void Touch()
    {
      Part();
      foreach (var body in Active<Rigidbody2D>().Select(r => r.GetComponent<Collider2D>()).ToList())
        foreach (var other in Active<Collider2D>().Where(o => o != body && o.Overlaps(body.transform.position, body.size)).ToList())
          if (contacts.Add((body, other)))
            Send(body.gameObject.components.OfType<MonoBehaviour>(), other.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D",
              other.isTrigger ? other : new Collision2D { gameObject = other.gameObject });
    }

    /// <summary>Calls the method of that name on each behaviour that has one, private or not.</summary>
    static void Send(IEnumerable<MonoBehaviour> behaviours, string message, params object[] args)
    {
      foreach (var behaviour in behaviours.ToList())
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
  }
}

namespace UnityEngine.SceneManagement
{
  public static class SceneManager
  {
    /// <summary>The scene asked for in this frame; it loads once the frame ends.</summary>
    public static string requested;
    public static void LoadScene(string sceneName) => requested = sceneName;
  }
}

namespace UnityEngine.UI
{
  public class Button : Component
  {
    public static Button selected;
    /// <summary>What a click does, as the scene wires it.</summary>
    public Action onClick;
    public void Select() => selected = this;
  }
}
