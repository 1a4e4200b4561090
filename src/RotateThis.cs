/*
 * Rotates this object by fixed Euler degrees every frame, so the spin speed depends on the frame
 * rate.
 */
using UnityEngine;

public class RotateThis : MonoBehaviour
{
	public float cantidadRotacion_x;
	public float cantidadRotacion_y;
	public float cantidadRotacion_z;

	GameObject objetoARotar;

	void Start()
	{
		objetoARotar = this.gameObject;
	}

	// Update is called once per frame
	void Update ()
	{
		objetoARotar.transform.Rotate (cantidadRotacion_x, cantidadRotacion_y, cantidadRotacion_z);
	}
}
