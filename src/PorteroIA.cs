using System.Collections;
using UnityEngine;

/// <summary>
/// The keeper of shooter mode. PreparaLaParada dives so that the hands' collider (layer 13) ends
/// where the ball crosses the goal mouth on a save, and elsewhere on a goal.
/// </summary>
public class PorteroIA : MonoBehaviour
{
	public static PorteroIA instance;

	/// <summary>Half the goal mouth's width and its height, as DelanteroManager normalises them.</summary>
	public float anchoPorteria = 3.555f;
	public float altoPorteria = 2.45f;
	public float tiempoEstirada = 0.3f;
	public Transform manos;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// goalPoint is normalised: x from -1 to 1 across the goal, y from 0 to 1 up.
	/// </summary>
	public void PreparaLaParada(Vector2 goalPoint, bool touchGround)
	{
		Vector3 destino = new Vector3(goalPoint.x * anchoPorteria, goalPoint.y * altoPorteria, manos.position.z);
		GetComponent<Animation>().CrossFade(touchGround ? "paradaBaja" : "paradaAlta");
		StartCoroutine(Estirada(destino));
	}

	IEnumerator Estirada(Vector3 destino)
	{
		Vector3 inicio = transform.position;
		Vector3 final = inicio + (destino - manos.position);

		for (float t = 0f; t < tiempoEstirada; t += Time.deltaTime)
		{
			transform.position = Vector3.Lerp(inicio, final, t / tiempoEstirada);
			yield return null;
		}

		transform.position = final;
	}

	public void BurlaPorFallo()
	{
		GetComponent<Animation>().CrossFade("burlaFallo");
	}

	public void BurlaPorGlobo()
	{
		GetComponent<Animation>().CrossFade("burlaGlobo");
	}

	public void AnimacionGanar()
	{
		GetComponent<Animation>().CrossFade("celebracion");
	}

	public void AnimacionPerder()
	{
		GetComponent<Animation>().CrossFade("lamento");
	}
}
