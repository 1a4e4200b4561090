using UnityEngine;

/// <summary>
/// Names of the clips a wall player plays when the ball hits its head or its pelvis.
/// </summary>
public class AnimacionesBarrera : MonoBehaviour
{
	public string anim_Golpe_Cabeza = "golpeCabeza";
	public string anim_Golpe_Pelvis = "golpePelvis";
}
