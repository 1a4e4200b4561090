/*
 * Each frame, places this object at the target's X and Z at height 0.1, with a fixed 90-degree X
 * rotation.
 */
using UnityEngine;

public class StayOnFloor : MonoBehaviour
{
	public GameObject target;

	void Update()
	{
		if (target == null) {
			return;
		}


		float xPos = target.transform.position.x;
		float yPos = 0.1f;
		float zPos = target.transform.position.z;

		transform.position = new Vector3 (xPos, yPos, zPos);

		transform.rotation = Quaternion.Euler (new Vector3 (90f, 0f, 0f));

	}
}
