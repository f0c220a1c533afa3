/*
 * Builds scenes with Scenes.Load, drives them with Scenes.Frame lines of held keys and mouse
 * points, and asserts on the returned scene names, the selected button, positions, active flags,
 * and the player's body and animator. Engine state is static, so each test loads its own scene
 * before running any frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests never share the engine's scene at once.
public class JobTests
{
  /// <summary>
  /// A key held across repeated lines counts as pressed on the first frame only.
  /// </summary>
  static void Frames(int count, string line)
  {
    for (int i = 0; i < count; i++) Scenes.Frame(line);
  }

  static Vector3[] Places(GameManager manager) =>
    new[] { manager.ground1, manager.ground2, manager.ie, manager.player2, manager.waku, manager.kabe }
      .Select(o => o.transform.position).ToArray();

  [Fact]
  public void TitleClickLoadsStageSelect()
  {
    Scenes.Load("title");
    Assert.Null(Scenes.Frame(""));
    Assert.Equal("select", Scenes.Frame("mouse0"));
  }

  [Fact]
  public void ReturnLoadsTheSceneOfTheSelectedButton()
  {
    Scenes.Load("select");
    // Start runs before Engine.Step checks for return, so this single frame clicks Button1, which
    // passes "tutorial".
    Assert.Equal("tutorial", Scenes.Frame("return"));
  }

  [Theory]
  [InlineData("select")]
  [InlineData("clear")]
  public void MenuKeepsButton1Selected(string scene)
  {
    Scenes.Load(scene);
    Scenes.Frame("");
    var button1 = GameObject.Find("/Canvas/Button1").GetComponent<Button>();
    Assert.Same(button1, Button.selected);
    GameObject.Find("/Canvas/Button2").GetComponent<Button>().Select();
    Scenes.Frame("mouse1");
    Assert.Same(button1, Button.selected);
  }

  [Fact]
  public void SpaceShowsTheFrameAndAnArrowShiftsTheGroundOnce()
  {
    Scenes.Load("stage1");
    var manager = GameObject.Find("GameManager").GetComponent<GameManager>();
    Scenes.Frame("space");
    Assert.True(manager.waku.activeSelf);
    Scenes.Frame("space leftarrow");
    // With leftarrow, ground1 moves from (0, -0.5) to (3, -0.5) and ie from (-3, 1) to (1, -1).
    // The next frame's rightarrow, with space still held, must leave every place as it is.
    var left = new[] { new Vector3(3, -0.5f, 0), new Vector3(-3, -3, 0), new Vector3(1, -1, 0), new Vector3(-6, -1, 0), new Vector3(2, 0, 0), new Vector3(0, -1, 0) };
    Assert.Equal(left, Places(manager));
    Scenes.Frame("space rightarrow");
    Assert.Equal(left, Places(manager));
    Scenes.Frame("");
    Assert.False(manager.waku.activeSelf);
    Scenes.Load("stage1");
    manager = GameObject.Find("GameManager").GetComponent<GameManager>();
    Scenes.Frame("space");
    // Both arrows in one frame give the rightarrow shift, so ground1 goes to (-3, -0.5).
    Scenes.Frame("space rightarrow leftarrow");
    var right = new[] { new Vector3(-3, -0.5f, 0), new Vector3(3, -3, 0), new Vector3(-6, -1, 0), new Vector3(1, -2, 0), new Vector3(-3, 0, 0), new Vector3(-6, -1, 0) };
    Assert.Equal(right, Places(manager));
  }

  [Fact]
  public void ClickTogglesChiDirectlyOrThroughPa()
  {
    Scenes.Load("stage1");
    var chi = GameObject.Find("chi");
    Scenes.Frame("");
    // Empty frames between clicks make each mouse0 a fresh press. With the camera at the origin,
    // (2, 5) is inside chi's box, (9, 9) is inside no box, and (0, 5) is inside pa's box.
    Scenes.Frame("mouse0 2,5");
    Assert.False(chi.activeSelf);
    Scenes.Frame("");
    Scenes.Frame("mouse0 9,9");
    Assert.False(chi.activeSelf);
    Scenes.Frame("");
    Scenes.Frame("mouse0 0,5");
    Assert.True(chi.activeSelf);
  }

  [Fact]
  public void UnlitTilesHideOnlyWhileThePlayerIsInNoLiteTile1()
  {
    Scenes.Load("tutorial");
    // The tiles are found before any frame, as GameObject.Find skips hidden objects. At the 4
    // units a second asserted below, or 0.08 a frame, the player is near x 0.8, inside the
    // trigger, after 10 frames, and near 2.8, past it, after 35.
    var tiles = new[] { "NoLiteTile1", "NoLiteTile2", "NoLiteTile3", "Spike1" }.Select(GameObject.Find).ToArray();
    Frames(10, "rightarrow");
    Assert.All(tiles, tile => Assert.False(Scenes.Shown(tile)));
    Frames(25, "rightarrow");
    Assert.All(tiles, tile => Assert.True(Scenes.Shown(tile)));
  }

  [Fact]
  public void ReachingGoalLoadsClearAndTheGroundLoadsNothing()
  {
    Scenes.Load("stage1");
    Assert.Null(Scenes.Frame(""));
    // Touching ground1 from the first frame loads nothing. Forty frames at 0.08 carry the player
    // past x 3, and only the frame that loads clear returns a name.
    Assert.Equal(new[] { "clear" }, Enumerable.Range(0, 40).Select(_ => Scenes.Frame("rightarrow")).Where(s => s != null));
  }

  [Fact]
  public void PlayerRunsTurnsJumpsOnceAndFalls()
  {
    Scenes.Load("tutorial");
    var player = GameObject.Find("player");
    var body = player.GetComponent<Rigidbody2D>();
    var animator = player.GetComponent<Animator>().parameters;
    Frames(2, "rightarrow");
    Assert.Equal((4f, 1f, true), (body.velocity.x, player.transform.localScale.x, animator["Dash"]));
    Assert.True(Camera.main.transform.position.x > 0);
    Scenes.Frame("leftarrow");
    Assert.Equal((-4f, -1f), (body.velocity.x, player.transform.localScale.x));
    Scenes.Frame("");
    Assert.Equal((0f, false), (body.velocity.x, animator["Dash"]));
    Scenes.Frame("space");
    Assert.True(animator["Jump"] && animator["isJumping"]);
    var rise = body.velocity.y;
    Scenes.Frame("");
    Scenes.Frame("space");
    Assert.Equal(rise, body.velocity.y);
    // Engine.Step applies no gravity, so a downward velocity is set by hand.
    body.velocity = new Vector2(0, -1);
    Scenes.Frame("");
    Assert.True(animator["isFalling"]);
  }
}
