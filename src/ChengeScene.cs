using UnityEngine;
using UnityEngine.SceneManagement;

public class ChengeScene: MonoBehaviour
{
    public string stage;

	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each mouse button's press frame loads the scene; LoadScene takes effect after this
        // frame, so one click triggers one load.
        if (Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene(stage);
        }
        if (Input.GetMouseButtonDown(1))
        {
            SceneManager.LoadScene(stage);
        }
        if (Input.GetMouseButtonDown(2))
        {
            SceneManager.LoadScene(stage);
        }
    }
}
