/*
 * Spawns obstacles toward each role, moves them and ends the run on a hit. ObstacleBorn starts a
 * run; each frame every role under GameUIController's role transform counts down its lane timer
 * and, at zero, gets an obstacle Ahead units up the run axis from its ground. Each obstacle and
 * its role share an index in two parallel lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleController : MonoBehaviour
{
	public static ObstacleController instance;
	public GameObject obstaclePrefab;
	const float Speed = 5f;
	const float Ahead = 12f;
	const float Near = 0.5f;
	const float Gone = -6f;
	bool running;
	// Seconds until each lane's next obstacle, indexed by role type - 1.
	float[] wait = new float[2];
	List<GameObject> obstacles = new List<GameObject>();
	List<PlayerController> owners = new List<PlayerController>();

	void Awake()
	{
		instance = this;
	}

	public void ObstacleBorn(bool revived)
	{
		// A revived run waits 2 seconds before the first obstacles, a fresh one 1.
		wait[0] = wait[1] = revived ? 2f : 1f;
		obstacles.Clear();
		owners.Clear();
		running = true;
	}

	void Update()
	{
		if(!running || GameGlobal.GetInstance().GameOver)
			return;
		// Obstacles come from the right in up-down mode and from above in left-right mode.
		bool leftRight = GameGlobal.GetInstance().GameMode > 0;
		Vector3 run = leftRight ? new Vector3(0, 1) : new Vector3(1, 0);
		float step = Speed * Time.deltaTime;
		Transform role = GameUIController.instance.role;
		for(int i = 0; i < role.childCount; i ++)
		{
			PlayerController p = role.GetChild(i).GetComponent<PlayerController>();
			// p.type selects the slot of wait, so only 1 and 2 are valid.
			if(!p || (wait[p.type - 1] -= Time.deltaTime) > 0)
				continue;
			wait[p.type - 1] = Random.Range(1.5f, 3f);
			GameObject o = Instantiate(obstaclePrefab, transform);
			o.transform.position = p.ground + run * Ahead;
			obstacles.Add(o);
			owners.Add(p);
		}
		// Walking backwards keeps the indices of unvisited entries valid after RemoveAt.
		for(int i = obstacles.Count - 1; i >= 0; i --)
		{
			PlayerController p = owners[i];
			Transform t = obstacles[i].transform;
			t.position -= run * step;
			// Signed distance of the obstacle past the role's ground along the run axis; a hit
			// needs -Near < d < Near while the role is under Near high.
			float d = leftRight ? t.position.y - p.ground.y : t.position.x - p.ground.x;
			if(d > -Near && d < Near && p.height < Near)
			{
				running = false;
				GameGlobal.GetInstance().GameOver = true;
				GameUIController.instance.ResurrectionWinPop();
				return;
			}
			// True only on the frame d crosses -Near: with step 0.083, d = -0.533 passes (d + step
			// = -0.45), the next frame's -0.617 fails.
			if(d <= -Near && d + step > -Near)
				GameUIController.instance.UpdateScore();
			if(d < Gone)
			{
				Destroy(t.gameObject);
				obstacles.RemoveAt(i);
				owners.RemoveAt(i);
			}
		}
	}
}
