/*
 * Randomizes the next shot and writes it into PorteroManager: a sideways offset, a height, and a
 * curve scaled by the goalkeeper difficulty. The difficulty comes from PorteroManager in training
 * and from TournamentManager otherwise.
 */
using UnityEngine;

public class ParametrosChute : MonoBehaviour {

	float dificultad;
	public float alturaMin = 1.2f;
	public float alturaMax = 3.9f;
	public float desvioMin = -3f;
	public float desvioMax = 3f;
	public float efectoMax_Neg = 1.85f;
	public float efectoMax_Pos = -1.85f;

	public void GeneraDatosChute(){

		if (GameManager.instance.isTraining)
			dificultad = PorteroManager.instance.dificultad;
		else
			dificultad = TournamentManager.instance.dificultadPortero;

		PorteroManager.instance.alturaX = Random.Range (desvioMin, desvioMax);
		PorteroManager.instance.alturaY = Random.Range (alturaMin, alturaMax);

		// A positive offset gets a curve in the range [-1.85·d, 0], and any other offset gets one
		// in [0, 1.85·d]. For example, with d = 0.5, an offset of 2 gives a curve between -0.925
		// and 0.
		if(PorteroManager.instance.alturaX>0)
			PorteroManager.instance.efectoX = Random.Range (efectoMax_Pos*dificultad, 0.0f);
		else
			PorteroManager.instance.efectoX = Random.Range (0.0f, efectoMax_Neg*dificultad);
		
	}
}
