/*
 * Shakes the main camera for a given time with random offsets on Y and Z, then restores its
 * starting position.
 */
using UnityEngine;
using System.Collections;

public class Shake : MonoBehaviour {

	public Shake(){}

	public void StartShake (float duracion, float magnitud) {
		StartCoroutine( ObjectShake(duracion,magnitud) );
	}

	IEnumerator ObjectShake(float duration, float magnitude) {

		float elapsed = 0.0f;

		Vector3 originalCamPos = Camera.main.transform.position;

		while (elapsed < duration) {
			
			elapsed += Time.deltaTime;          
			
			float percentComplete = elapsed /duration;         
			// Full strength for the first 75% of the duration, then fading linearly to zero; for
			// example at 90%, 4*0.9-3 = 0.6, so the damper is 0.4.
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
			
			float x = Random.Range(-1f, 1f);
			float y = Random.Range(-1f, 1f);
			
			x *= magnitude * damper;
			y *= magnitude * damper;

			Camera.main.transform.position = new Vector3(originalCamPos.x,originalCamPos.y + y,originalCamPos.z+x);
			
			yield return null;
		}

		Camera.main.transform.position = originalCamPos;
	}
}
