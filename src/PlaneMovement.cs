/*
 * Holds the object at its starting X and starting rotation every frame, leaving Y and Z free to
 * change by other means.
 */
using UnityEngine;

public class PlaneMovement : MonoBehaviour {

    Quaternion quatOriginal;
    float xPosOriginal;

    // Use this for initialization
    void Start()
    {
        // Captured once in Start; Update restores these values each frame.
        quatOriginal = gameObject.transform.rotation;
        xPosOriginal = gameObject.transform.position.x;
    }
	// Update is called once per frame
	void Update ()
    {
        float _xPos = xPosOriginal;
		 
        float _yPos = gameObject.transform.position.y;
        float _zPos = gameObject.transform.position.z;
        
        gameObject.transform.position = new Vector3(_xPos, _yPos, _zPos);

        gameObject.transform.rotation = quatOriginal;

    }
}
