using UnityEngine;

public class Change : MonoBehaviour
{

  GameObject LiteTile1;
  GameObject NoLiteTile1;
  GameObject NoLiteTile1_2;
  GameObject NoLiteTile2;
  GameObject NoLiteTile2_2;
  GameObject NoLiteTile3;
  GameObject NoLiteTile3_2;
  GameObject Spike1;

  // Start is called before the first frame update
  void Start()
  {
    // Find returns only active objects, so every tile must be active when Start runs or later
    // SetActive calls throw.
    LiteTile1 = GameObject.Find("LiteTile1");
    NoLiteTile1 = GameObject.Find("NoLiteTile1");
    NoLiteTile1_2 = GameObject.Find("NoLiteTile1_2");
    NoLiteTile2 = GameObject.Find("NoLiteTile2");
    NoLiteTile2_2 = GameObject.Find("NoLiteTile2_2");
    NoLiteTile3 = GameObject.Find("NoLiteTile3");
    NoLiteTile3_2 = GameObject.Find("NoLiteTile3_2");
    Spike1 = GameObject.Find("Spike1");
  }

  // Update is called once per frame
  void Update()
  {

  }
  /// <summary>
  /// Entering the NoLiteTile1 trigger hides the unlit tiles and the spike; leaving it restores
  /// them, so they stay hidden only while overlapping.
  /// </summary>
  void OnTriggerEnter2D(Collider2D collision)
  {
    if (collision.gameObject.name == "NoLiteTile1")
    {
      // Only its sprite hides: hiding the object would take its trigger, and leave it at once.
      NoLiteTile1.GetComponent<SpriteRenderer>().enabled = false;
      NoLiteTile2.SetActive(false);
      NoLiteTile3.SetActive(false);
      Spike1.SetActive(false);
    }
  }

  void OnTriggerExit2D(Collider2D collision)
  {
    if (collision.gameObject.name == "NoLiteTile1")
    {
      NoLiteTile1.GetComponent<SpriteRenderer>().enabled = true;
      NoLiteTile2.SetActive(true);
      NoLiteTile3.SetActive(true);
      Spike1.SetActive(true);
    }
  }
}
