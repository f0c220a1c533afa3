using UnityEngine;
using UnityEngine.UI;

public class CleartSelect : MonoBehaviour
{
  Button Select;
  Button title;

  // Start is called before the first frame update
  void Start()
  {
    // Both lookups need exact paths under /Canvas; a missing object throws in Start.
    Select = GameObject.Find("/Canvas/Button1").GetComponent<Button>();
    title = GameObject.Find("/Canvas/Button2").GetComponent<Button>();

    Select.Select();
  }

  // Update is called once per frame
  void Update()
  {
    // Any held mouse button reselects Button1, so a click on empty space never leaves the menu
    // with no selected button.
    if (Input.GetMouseButton(0))
    {
      Select.Select();
    }
    if (Input.GetMouseButton(1))
    {
      Select.Select();
    }
    if (Input.GetMouseButton(2))
    {
      Select.Select();
    }
  }
}
