using UnityEngine;
using Xunit;

// One class, so that the tests never share the engine's scene at once.
public class JobTests
{
  [Fact]
  public void TitleClickLoadsStageSelect()
  {
    Scenes.Load("title");
    Assert.Null(Scenes.Frame(""));
    Assert.Equal("select", Scenes.Frame("mouse0"));
  }
}
