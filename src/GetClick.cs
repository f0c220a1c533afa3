using UnityEngine;

public class GetClick: MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		getClickObject();
    }

  /// <summary>
  /// マウスでクリックされたオブジェクトの表示を切り替え
  /// </summary>
  void getClickObject()
  {
		if (Input.GetMouseButtonDown(0))
		{
      // クリックしたScreen座標をWorld座標に変換
      Vector2 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      // Only the topmost collider at the point is used; clicks on empty space give null and do
      // nothing.
      Collider2D collider2d = Physics2D.OverlapPoint(tapPoint);
      // ヒットしたオブジェクトがあれば実行
      if (collider2d)
      {
				GameObject tappedObj = collider2d.transform.gameObject;
				//ヒットしたオブジェクトの表示を切り替える
				if (tappedObj.tag == "pa")
				{
					// A "pa" parent hands the toggle to its child "chi", so a hidden child can be
					// toggled back through its parent's collider.
					tappedObj = tappedObj.transform.Find("chi").gameObject;
				}
        if (tappedObj.tag == "chi")
				{
					tappedObj.SetActive(!tappedObj.activeSelf);
				}
			}
    }
  }
}
