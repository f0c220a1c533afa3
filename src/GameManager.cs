/*
 * Shows a frame object while Space is held and, on the first frame an arrow key is held during
 * that hold, shifts two ground pieces three units in opposite directions and puts the other
 * objects at fixed positions. Right wins if both arrows are held.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
  public GameObject waku;
  public GameObject ground1;
  public GameObject ground2;
  public GameObject ie;
  public GameObject player2;
  public GameObject player3;
  public GameObject kabe;
  int spaceHeld = 0;
  int moved = 0;
  private string stmt = "ground1";

  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetKeyDown(KeyCode.Space))
    {
      spaceHeld = 1;
      waku.SetActive(true);
    }
    else if (Input.GetKeyUp(KeyCode.Space))
    {
      spaceHeld = 0;
      waku.SetActive(false);
    }
    if (spaceHeld == 1 && moved == 0)
    {
      if (Input.GetKey(KeyCode.RightArrow))
      {
        // The ground pieces move relative to where they are, while the objects below get absolute
        // positions.
        ground1.transform.position += new Vector3(-3, 0, 0);
        ground2.transform.position += new Vector3(3, 0, 0);
        ie.transform.position = new Vector3(-6, -1, 0);
        player2.transform.position = new Vector3(1, -2, 0);
        waku.transform.position = new Vector3(-3, 0, 0);
        kabe.transform.position = new Vector3(-6, -1, 0);
        // Nothing resets this flag, so the shift happens only once per component lifetime.
        moved = 1;
      }
      else if (Input.GetKey(KeyCode.LeftArrow))
      {
        ground1.transform.position += new Vector3(3, 0, 0);
        ground2.transform.position += new Vector3(-3, 0, 0);
        ie.transform.position = new Vector3(1, -1, 0);
        player2.transform.position = new Vector3(-6, -1, 0);
        waku.transform.position = new Vector3(2, 0, 0);
        kabe.transform.position = new Vector3(0, -1, 0);
        moved = 1;
      }
    }
  }
}
