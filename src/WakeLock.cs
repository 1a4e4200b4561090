/*
 * Keeps the screen awake while the device is moving, or always when forceScreenOn is set.
 */
using UnityEngine;

public class WakeLock : MonoBehaviour {
	
	float inputAccX,inputAccY,inputAccZ;
	
	public bool forceScreenOn=false;
	
	void Start(){
		inputAccX = Input.acceleration.x;
		inputAccY = Input.acceleration.y;
		inputAccZ = Input.acceleration.z;
		
		
		// While this is true, Update skips ScreenState, so the NeverSleep setting stays in place.
		if (forceScreenOn){
			//disable turn off screen
			Screen.sleepTimeout=SleepTimeout.NeverSleep;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!forceScreenOn)
			ScreenState ();
	}
	
	void ScreenState(){
		
		float x =Input.acceleration.x;
		float y=Input.acceleration.y;
		float z=Input.acceleration.z;
		
		float dX = Mathf.Abs(x -  inputAccX);  
		float dY = Mathf.Abs(y -  inputAccY);  
		float dZ = Mathf.Abs(z -  inputAccZ);  
		
		inputAccX = Input.acceleration.x;
		inputAccY = Input.acceleration.y;
		inputAccZ = Input.acceleration.z;
		
		// Adds the per-axis acceleration changes since the last frame; under 0.1 the system sleep
		// timeout applies again, otherwise sleep is blocked.
		if(dX+dY+dZ < 0.1F){
			Screen.sleepTimeout=SleepTimeout.SystemSetting;
		}else{
			Screen.sleepTimeout=SleepTimeout.NeverSleep;
		}	
	}
}
