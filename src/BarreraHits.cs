using UnityEngine;

/// <summary>
/// On the head and pelvis colliders of a wall player: which player was hit and where.
/// </summary>
public class BarreraHits : MonoBehaviour
{
	public GameObject jugador;
	public bool soyCabeza;
}
