using UnityEngine;
using UnityEngine.UI;

public class StageSelect : MonoBehaviour
{
  Button tutorial;
  Button stage_1;

  // Start is called before the first frame update
  void Start()
  {
    // The buttons are found by absolute path under /Canvas; a renamed button makes Start throw.
    tutorial = GameObject.Find("/Canvas/Button1").GetComponent<Button>();
    stage_1 = GameObject.Find("/Canvas/Button2").GetComponent<Button>();

    tutorial.Select();
  }

  // Update is called once per frame
  void Update()
  {
    // Any held mouse button reselects the tutorial button, so keyboard or pad navigation always
    // starts from it after a click.
    if (Input.GetMouseButton(0))
    {
      tutorial.Select();
    }
    if (Input.GetMouseButton(1))
    {
      tutorial.Select();
    }
    if (Input.GetMouseButton(2))
    {
      tutorial.Select();
    }
  }
}
