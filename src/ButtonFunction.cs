using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonFunction : MonoBehaviour
{
  /// <summary>
  /// Loads the scene named by s, for use as a UI button's click handler.
  /// </summary>
  public void StringArgFunction(string s)
  {
    SceneManager.LoadScene(s);
  }

  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }
}
