/*
 * Shows a smoothed frame time and frame rate in a UI text, and hides its parent object outside
 * debug builds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDebugger : MonoBehaviour 
{
	public Text textoFPS;
	float deltaTime = 0.0f;


	void Awake()
	{
		
		if (!Debug.isDebugBuild) {
			transform.parent.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Exponential average: each frame moves the stored value 10% of the way toward the latest
		// frame time.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		textoFPS.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
	}

}
