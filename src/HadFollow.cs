/*
 * Each frame moves this object onto the role given to SetFollow, once set.
 */
using UnityEngine;

public class HadFollow : MonoBehaviour
{
	GameObject role;

	public void SetFollow(int id, GameObject role)
	{
		this.role = role;
	}

	void Update()
	{
		if(role)
			transform.position = role.transform.position;
	}
}
