using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public LayerMask groundLayer;
	public float speed = 4;
	public float jumpPower = 700;
	public GameObject mainCamera;
	Rigidbody2D rigidbody2D;
	Animator anim;
	bool isGrounded;

	// Start is called before the first frame update
	void Start()
	{
		anim = GetComponent<Animator>();
		rigidbody2D = GetComponent<Rigidbody2D>();
    }

	// Update is called once per frame
	void Update()
	{
		//地面に設置してるフラグ
		isGrounded = Physics2D.Linecast(transform.position + transform.up * 1, transform.position - transform.up * 0.05f, groundLayer);
		// ジャンプ操作
		if (Input.GetKeyDown ("space") && isGrounded ) {
			anim.SetBool("Dash", false);
			anim.SetTrigger("Jump");
			// Clearing the flag stops a second jump in the same frame before the next linecast.
			isGrounded = false;
			rigidbody2D.AddForce(Vector2.up * jumpPower);
		}

		//ジャンプと落下のアニメーション
		float velocityY = GetComponent<Rigidbody2D>().velocity.y;
		// The ±0.1 dead zone keeps tiny vertical jitter on the ground from playing the jump or
		// fall animation.
		bool isJumping = velocityY > 0.1f;
		bool isFalling = velocityY < -0.1f;
        anim.SetBool("isJumping", isJumping);
        anim.SetBool("isFalling", isFalling);
	}

	//一定時間経過で実行
	void FixedUpdate()
	{
		//左右操作
		float dir = Input.GetAxisRaw("Horizontal");

		if (dir != 0)
		{
			rigidbody2D.velocity = new Vector2(dir * speed, rigidbody2D.velocity.y);

			//状態を切り替え
			Vector2 scale = transform.localScale;
			// dir is fractional from a stick and only nonzero here, so its sign alone mirrors the
			// sprite, never scaling it down or to zero.
			scale.x = dir > 0 ? 1 : -1;
			transform.localScale = scale;


			// アニメーション
			anim.SetBool("Dash", true);

			//画面に追従

			if (transform.position.x > mainCamera.transform.position.x - 1)
			{
				Vector3 mPosition = mainCamera.transform.position;
				mPosition.x = transform.position.x;
				mainCamera.transform.position = mPosition;
			}
		}
		else
		{
			rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);

			// アニメーションここから

			anim.SetBool("Dash", false);
        }

    }

}
