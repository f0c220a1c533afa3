using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour
{
	public GameObject obj1;
	public GameObject obj2;
	public string stage;

	// Start is called before the first frame update
	void Start()
  {
    obj1 = GameObject.Find("Goal");
    obj2 = GameObject.Find("player");
	}

  // Update is called once per frame
  void Update()
  {
	}

  void OnCollisionEnter2D(Collision2D col)
  {
		// The load fires when this object hits something named "Goal"; obj1 and obj2 are only
		// looked up and never used here.
		if (col.gameObject.name == "Goal")
		{
			SceneManager.LoadScene(stage);
            Debug.Log("Ok!!");
		}
	}
}
