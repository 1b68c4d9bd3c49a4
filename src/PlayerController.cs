using UnityEngine;

public class PlayerController : MonoBehaviour
{
	const float EnterSpeed = 10f;
	const float JumpSpeed = 7f;
	public int type;
	public Vector3 ground;
	bool arrived;
	// Distance above the ground along the jump; 0 on the ground.
	public float height;
	float speed;

	public void SetRoleType(int type, Vector3 position)
	{
		this.type = type;
		ground = position;
	}

	void Update()
	{
		if(!arrived)
		{
			transform.position = Vector3.MoveTowards(transform.position, ground, EnterSpeed * Time.deltaTime);
			arrived = transform.position == ground;
			return;
		}
		// Up-down: role 1 owns the upper half of the screen. Left-right: role 1 owns the left half.
		bool leftRight = GameGlobal.GetInstance().GameMode > 0;
		Vector3 tap = Input.mousePosition;
		bool firstHalf = leftRight ? tap.x < Screen.width / 2f : tap.y > Screen.height / 2f;
		if(Input.GetMouseButtonDown(0) && firstHalf == (type == 1) && height == 0 && !GameGlobal.GetInstance().GameOver)
			speed = JumpSpeed;
		if(height > 0 || speed > 0)
		{
			speed -= Physics2D.gravity.magnitude * Time.deltaTime;
			height += speed * Time.deltaTime;
			if(height <= 0)
				height = speed = 0;
		}
		// Role 2 in left-right mode is turned over and jumps along gravity.
		Vector3 away = Physics2D.gravity.normalized * (leftRight && type == 2 ? 1 : -1);
		transform.position = ground + away * height;
	}
}
