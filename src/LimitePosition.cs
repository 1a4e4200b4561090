/*
 * Each frame, eases a limited object toward a center object's position axis by axis. On axes whose
 * limit is enabled, it snaps the object onto a bound once the object passes it. The limits are
 * world coordinates, not offsets from the center, and both transforms must be assigned.
 */
using UnityEngine;

public class LimitePosition : MonoBehaviour
{
	public bool limiteX, limiteY, limiteZ;
	public float x_PosLimit, x_NegLimit;
	public float y_PosLimit, y_NegLimit;
	public float z_PosLimit, z_NegLimit;
	public Transform limitedObj, center;
	void Update()
	{
		float newPosX=0;
		float newPosY=0;
		float newPosZ=0;



		// Past a bound, this axis is set to that bound for the frame. Inside the bounds it eases
		// toward the center by deltaTime*3, for example 0.05 of the gap at 60 fps.
		if(limiteX)
		{
			if(limitedObj.position.x > x_PosLimit)
				newPosX = x_PosLimit;
			else if(limitedObj.position.x < x_NegLimit)
				newPosX = x_NegLimit;
			else
				newPosX =Mathf.Lerp(limitedObj.position.x,center.transform.position.x,Time.deltaTime*3);
		}
		else
			newPosX =Mathf.Lerp(limitedObj.position.x,center.transform.position.x,Time.deltaTime*3);
		


		if(limiteY)
		{
			if(limitedObj.position.y > y_PosLimit)
				newPosY = y_PosLimit;
			else if(limitedObj.position.y < y_NegLimit)
				newPosY = y_NegLimit;
			else
				newPosY =Mathf.Lerp(limitedObj.position.y,center.transform.position.y,Time.deltaTime*3);
		}
		else
			newPosY =Mathf.Lerp(limitedObj.position.y,center.transform.position.y,Time.deltaTime*3);


		if(limiteZ)
		{
			if(limitedObj.position.z > z_PosLimit)
				newPosZ = z_PosLimit;
			else if(limitedObj.position.z < z_NegLimit)
				newPosZ = z_NegLimit;
			else
				newPosZ =Mathf.Lerp(limitedObj.position.z,center.transform.position.z,Time.deltaTime*3);
		}
		else
			newPosZ =Mathf.Lerp(limitedObj.position.z,center.transform.position.z,Time.deltaTime*3);
		
		limitedObj.position = new Vector3 (newPosX, newPosY, newPosZ);
	}
}
