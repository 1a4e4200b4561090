using UnityEngine;

/// <summary>
/// On DelanteroManager's object: steps the flight of a kick the way Shoot_FK launches it (velocity
/// change, gravity, sideways effect force every physics step) until it crosses the goal line, so
/// the keeper can be sent there before the ball leaves.
/// </summary>
public class PelotaPuntoTiempo : MonoBehaviour
{
	public class PuntoTiempo
	{
		/// <summary>Where the ball crosses the goal line, in metres from the goal's centre.</summary>
		public Vector3 point;
		public float time;
		/// <summary>The ball bounced before reaching the line.</summary>
		public bool touchGround;
	}

	public PuntoTiempo pointTime = new PuntoTiempo();
	public float zLineaPorteria = 0f;
	public float radioPelota = 0.11f;
	public float rebote = 0.4f;
	public float tiempoMaximo = 4f;

	private Vector3 posicionInicial;

	public void SetInitBallPosition(Vector3 posicion)
	{
		posicionInicial = posicion;
	}

	public void CalculaPuntoYTiempo(Vector3 direccion, float velocidad, Vector3 efecto)
	{
		Vector3 posicion = posicionInicial;
		Vector3 velocidadActual = direccion * velocidad;
		float lado = Mathf.Sign(posicion.z - zLineaPorteria);
		float dt = Time.fixedDeltaTime;

		pointTime.touchGround = false;

		for (float t = 0f; t < tiempoMaximo; t += dt)
		{
			velocidadActual += (Physics.gravity + efecto) * dt;
			Vector3 siguiente = posicion + velocidadActual * dt;

			if (siguiente.y < radioPelota && velocidadActual.y < 0f)
			{
				pointTime.touchGround = true;
				siguiente.y = radioPelota;
				velocidadActual.y = -velocidadActual.y * rebote;
			}

			if (Mathf.Sign(siguiente.z - zLineaPorteria) != lado)
			{
				float fraccion = (posicion.z - zLineaPorteria) / (posicion.z - siguiente.z);
				pointTime.point = Vector3.Lerp(posicion, siguiente, fraccion);
				pointTime.time = t + fraccion * dt;
				return;
			}

			posicion = siguiente;
		}

		pointTime.point = posicion;
		pointTime.time = tiempoMaximo;
	}
}
