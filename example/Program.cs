// Plays the engine's part: builds each scene that the scripts load, in code, and runs one frame
// for each line typed, printing what changed.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// With no argument the title scene is built. After a frame that loaded nothing, scene is null, so
// its line prints only at the start and after each load.
string line, scene = args.Length > 0 ? args[0] : "title";
Scenes.Load(scene);
// Holds the state line last printed for each object. GetValueOrDefault gives null for an object
// not yet seen, so every object of a freshly built scene prints.
var shown = new Dictionary<GameObject, string>();
while (true)
{
  if (scene != null) Console.WriteLine("scene " + scene);
  foreach (var o in Engine.objects)
    if (shown.GetValueOrDefault(o) != Scenes.State(o)) Console.WriteLine(Scenes.State(o));
  shown = Engine.objects.ToDictionary(o => o, Scenes.State);
  // End of input stops the loop. An empty line still runs a frame, which releases every key.
  if ((line = Console.ReadLine()) == null) break;
  scene = Scenes.Frame(line);
}

public static class Scenes
{
  /// <summary>
  /// Engine.Clear first drops the last scene's objects, started behaviours, contacts, selected
  /// button and pending request. A name the switch lacks leaves the scene empty.
  /// </summary>
  public static void Load(string scene)
  {
    Engine.Clear();
    switch (scene)
    {
      case "title":
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        Make("ChengeScene", 0, 0).AddComponent<ChengeScene>().stage = "select";
        break;
      case "select": Menu<StageSelect>("tutorial", "stage1"); break;
      case "clear": Menu<CleartSelect>("select", "title"); break;
      case "tutorial": case "stage1": Stage(); break;
    }
  }

  /// <summary>
  /// Each button's onClick hands its scene name to the canvas's ButtonFunction. Engine.Step calls
  /// the selected button's onClick on a fresh press of return.
  /// </summary>
  static void Menu<T>(string first, string second) where T : MonoBehaviour, new()
  {
    var canvas = new GameObject("Canvas");
    canvas.AddComponent<T>();
    var function = canvas.AddComponent<ButtonFunction>();
    new GameObject("Button1", canvas.transform).AddComponent<Button>().onClick = () => function.StringArgFunction(first);
    new GameObject("Button2", canvas.transform).AddComponent<Button>().onClick = () => function.StringArgFunction(second);
  }

  /// <summary>The player stands on ground1, and walking right reaches NoLiteTile1, then Goal.</summary>
  static void Stage()
  {
    var camera = Make("Main Camera", 0, 0);
    camera.AddComponent<Camera>();
    // This 20 by 1 box spans y -1 to 0, so the player's box at the origin touches it from the
    // first frame. Layer 8 is the one bit that the mask 1 << 8 = 256 selects in Linecast.
    var ground1 = Make("ground1", 0, -0.5f);
    ground1.AddComponent<Collider2D>().size = new Vector2(20, 1);
    ground1.layer = 8;
    var player = Make("player", 0, 0);
    player.AddComponent<Collider2D>();
    player.AddComponent<Rigidbody2D>();
    player.AddComponent<Animator>();
    var controller = player.AddComponent<PlayerController>();
    controller.groundLayer = new LayerMask { value = 1 << 8 };
    controller.mainCamera = camera;
    player.AddComponent<Goal>().stage = "clear";
    player.AddComponent<Change>();
    // This trigger overlaps the player's 1 by 1 box while the player's x lies from 0.5 to 2.5,
    // since |1.5 − x| · 2 ≤ 1 + 1.
    var tile = Make("NoLiteTile1", 1.5f, 0);
    tile.AddComponent<Collider2D>().isTrigger = true;
    tile.AddComponent<SpriteRenderer>();
    Make("NoLiteTile2", 1.5f, 1);
    Make("NoLiteTile3", 1.5f, 2);
    Make("Spike1", 2.5f, 1);
    // The player's box touches this one once the player's x reaches 3, since |4 − 3| · 2 = 2 ≤ 1 +
    // 1.
    Make("Goal", 4, 0).AddComponent<Collider2D>();
    var manager = Make("GameManager", 0, 0);
    manager.AddComponent<GetClick>();
    var shift = manager.AddComponent<GameManager>();
    shift.ground1 = ground1;
    shift.ground2 = Make("ground2", 0, -3);
    shift.ie = Make("ie", -3, 1);
    shift.player2 = Make("player2", -2, 1);
    shift.kabe = Make("kabe", -4, 1);
    shift.waku = Make("waku", 0, 0);
    shift.waku.SetActive(false);
    var pa = Make("pa", 0, 5);
    pa.tag = "pa";
    pa.AddComponent<Collider2D>();
    // Placed at (2, 5), chi's box does not touch pa's box at (0, 5), so a click point picks one or
    // the other.
    var chi = new GameObject("chi", pa.transform) { tag = "chi" };
    chi.transform.position = new Vector3(2, 5, 0);
    chi.AddComponent<Collider2D>();
  }

  static GameObject Make(string name, float x, float y)
  {
    var o = new GameObject(name);
    o.transform.position = new Vector3(x, y, 0);
    return o;
  }

  /// <summary>
  /// One frame: the words are what is held, and "x,y" where the mouse points on the screen.
  /// Returns the scene that the frame asked for, built in place of the last one, or null.
  /// </summary>
  public static string Frame(string line)
  {
    // A word like 2,5 sets Input.mousePosition to (2, 5, 0), and that position stays for later
    // frames until another such word.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    foreach (var point in words.Where(w => w.Contains(',')).Select(w => w.Split(',')))
      Input.mousePosition = new Vector3(float.Parse(point[0]), float.Parse(point[1]), 0);
    Engine.Step(words);
    // LoadScene only records the name, so Load replaces the scene after the whole frame ends.
    var scene = SceneManager.requested;
    if (scene != null) Load(scene);
    return scene;
  }

  /// <summary>
  /// With no SpriteRenderer, null != false holds, so such an object shows whenever it is active.
  /// </summary>
  public static bool Shown(GameObject o) => o.activeSelf && o.GetComponent<SpriteRenderer>()?.enabled != false;

  public static string State(GameObject o)
  {
    var state = $"{o.name} {(Shown(o) ? "on" : "off")} {o.transform.position}";
    if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
      state += $" scale.x {o.transform.localScale.x} velocity {body.velocity}"
        + string.Concat(o.GetComponent<Animator>().parameters.Select(p => $" {p.Key}={p.Value}"));
    return o.GetComponent<Button>() is Button button && button == Button.selected ? state + " selected" : state;
  }
}
