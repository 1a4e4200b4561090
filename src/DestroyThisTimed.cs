using UnityEngine;

/// <summary>
/// Left disabled on the object; once enabled, destroys it after tiempo seconds.
/// </summary>
public class DestroyThisTimed : MonoBehaviour
{
	public float tiempo = 2f;

	void OnEnable()
	{
		Destroy(gameObject, tiempo);
	}
}
