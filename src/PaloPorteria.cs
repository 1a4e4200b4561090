/*
 * Shakes the main camera when the ball hits this goal post, harder for a faster ball.
 */
using UnityEngine;

public class PaloPorteria : MonoBehaviour {

	const int NUMERO_CAPA_PELOTA = 8;
	//LEFT CAMERA
	public GameObject leftCamera;
	Shake lft_Shake;
	public float duracionTemblor = 0.2f;
	public float magnitudTemblor = 0.05f;

	void Start () {

		// Replaces any inspector value with the main camera, which must exist at Start. A Shake
		// component is added if the camera has none.
		leftCamera = Camera.main.gameObject;

		if (leftCamera.GetComponent<Shake>() != null) {
			lft_Shake = leftCamera.GetComponent<Shake> ();
		} 
		else {
			leftCamera.AddComponent<Shake>();
			lft_Shake = leftCamera.GetComponent<Shake> ();
		}
	}

	void OnCollisionEnter(Collision other) {

		if (other.gameObject.layer == NUMERO_CAPA_PELOTA) {

			float magnitudVelocidad = 0.01f;

			if (other.gameObject.GetComponent<Rigidbody>() != null) {

				// Shake strength is ball speed times magnitudTemblor. For example, a speed of 20
				// with 0.05 gives 1.0. A ball without a Rigidbody uses 0.01.
				magnitudVelocidad = other.gameObject.GetComponent<Rigidbody> ().velocity.magnitude * magnitudTemblor;
			}

			lft_Shake.StartShake (duracionTemblor, magnitudVelocidad);
		}
	}
}
