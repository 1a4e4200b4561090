using UnityEngine;

/// <summary>
/// A target of the shooter training; the ball copies its multiplier when it breaks it.
/// </summary>
public class Diana : MonoBehaviour
{
	public int multiplicador = 1;
}
