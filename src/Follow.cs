/*
 * Each frame, copies the target's position onto this object when a target is set.
 */
using UnityEngine;


public class Follow : MonoBehaviour 
{
	public Transform target;
	void Update()
	{
		if (target != null) {
			transform.position = target.position;
		}
	}
}
