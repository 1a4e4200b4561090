/*
 * Turns this object toward the target's X and Z at height zero, but only while the target is ahead
 * on Z.
 */
using UnityEngine;

public class LookAt : MonoBehaviour 
{
	public Transform target;
	void Update ()
	{
		if (target == null) {
			return;
		}


		if (target.position.z > transform.position.z) {
			Vector3 targetPosition = new Vector3 (target.transform.position.x, 0f, target.transform.position.z);
			transform.LookAt (targetPosition);
		} 
	}
}
