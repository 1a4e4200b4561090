/*
 * Keeps one target showing at a time in the shooting mode and shatters it when it is hit. Targets
 * sit in sixteen inspector lists, one for each difficulty level from 0 to 15.
 * EncenderDianaEnPosicion hides every target in all lists, shows the one at the given index in the
 * list for the given level, and stores it in dianaActiva. InstanciaDianaRota reads dianaActiva, so
 * it must follow a call to EncenderDianaEnPosicion. It hides that target, spawns the broken copy
 * in its place and pushes the pieces away from the current ball.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ObjetivosTirador : MonoBehaviour {

	/// <summary>
	/// Set in Awake with no duplicate check, so other scripts reach whichever instance woke last.
	/// </summary>
	public static ObjetivosTirador instance;

	[HideInInspector]
	public GameObject dianaActiva;
	/// <summary>
	/// Prefab spawned in place of a target when it breaks. The explosion force is applied to its
	/// child rigidbodies.
	/// </summary>
	public GameObject roturaDiana;

	/// <summary>
	/// Targets for difficulty level 0, indexed by the position passed to EncenderDianaEnPosicion.
	/// This list is also the fallback for any level outside 0 to 15.
	/// </summary>
	public List <GameObject> dianasDif_0 = new List<GameObject>(); 
	public List <GameObject> dianasDif_1 = new List<GameObject>(); 
	public List <GameObject> dianasDif_2 = new List<GameObject>(); 
	public List <GameObject> dianasDif_3 = new List<GameObject>(); 
	public List <GameObject> dianasDif_4 = new List<GameObject>(); 
	public List <GameObject> dianasDif_5 = new List<GameObject>(); 
	public List <GameObject> dianasDif_6 = new List<GameObject>(); 
	public List <GameObject> dianasDif_7 = new List<GameObject>(); 
	public List <GameObject> dianasDif_8 = new List<GameObject>(); 
	public List <GameObject> dianasDif_9 = new List<GameObject>(); 
	public List <GameObject> dianasDif_10 = new List<GameObject>(); 
	public List <GameObject> dianasDif_11 = new List<GameObject>(); 
	public List <GameObject> dianasDif_12 = new List<GameObject>(); 
	public List <GameObject> dianasDif_13 = new List<GameObject>(); 
	public List <GameObject> dianasDif_14 = new List<GameObject>(); 
	/// <summary>
	/// Highest level that has its own switch case. A level of 16 or more falls back to dianasDif_0.
	/// </summary>
	public List <GameObject> dianasDif_15 = new List<GameObject>(); 

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Shows exactly one target. Example: (2, 5) hides all targets, activates dianasDif_5[2] and
	/// stores it as dianaActiva. (2, 20) or (2, -1) take the default branch and use dianasDif_0[2].
	/// A position outside the chosen list throws ArgumentOutOfRangeException, and by then every
	/// target has already been hidden.
	/// </summary>
	public void EncenderDianaEnPosicion(int posicionDiana, int nivelDificultad){

		Text textoMultiplicador = null;
		// Hiding everything first keeps the previous target from staying visible next to the new
		// one.
		ApagarTodasLasDianas();
		switch(nivelDificultad){

			case 0:
				dianasDif_0[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_0[posicionDiana];
				// Finds the multiplier label by its child path on the shown target. Find returns
				// null when the path is missing, and the .gameObject access then throws.
				textoMultiplicador = dianasDif_0 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;
			
			case 1:
				dianasDif_1[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_1[posicionDiana];
				textoMultiplicador = dianasDif_1 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 2:
				dianasDif_2[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_2[posicionDiana];
				textoMultiplicador = dianasDif_2 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;
			
			case 3:
				dianasDif_3[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_3[posicionDiana];
				textoMultiplicador = dianasDif_3 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 4:
				dianasDif_4[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_4[posicionDiana];
				textoMultiplicador = dianasDif_4 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 5:
				dianasDif_5[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_5[posicionDiana];
				textoMultiplicador = dianasDif_5 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 6:
				dianasDif_6[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_6[posicionDiana];
				textoMultiplicador = dianasDif_6 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 7:
				dianasDif_7[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_7[posicionDiana];
				textoMultiplicador = dianasDif_7 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 8:
				dianasDif_8[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_8[posicionDiana];
				textoMultiplicador = dianasDif_8 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 9:
				dianasDif_9[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_9[posicionDiana];
				textoMultiplicador = dianasDif_9 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 10:
				dianasDif_10[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_10[posicionDiana];
				textoMultiplicador = dianasDif_10 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 11:
				dianasDif_11[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_11[posicionDiana];
				textoMultiplicador = dianasDif_11 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 12:
				dianasDif_12[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_12[posicionDiana];
				textoMultiplicador = dianasDif_12 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 13:
				dianasDif_13[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_13[posicionDiana];
				textoMultiplicador = dianasDif_13 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 14:
				dianasDif_14[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_14[posicionDiana];
				textoMultiplicador = dianasDif_14 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			case 15:
				dianasDif_15[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_15[posicionDiana];
				textoMultiplicador = dianasDif_15 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;

			// Negative levels and levels above 15 land here and reuse the level 0 list.
			default:
				dianasDif_0[posicionDiana].SetActive(true);
				dianaActiva = dianasDif_0[posicionDiana];
				textoMultiplicador = dianasDif_0 [posicionDiana].transform.Find ("CanvasMultiplicador/MultiplicadorText").gameObject.GetComponent<Text> ();
				break;
		}

	}

	/// <summary>
	/// Deactivates every target in all sixteen lists. An empty list is simply skipped.
	/// </summary>
	public void ApagarTodasLasDianas(){
		
		foreach (GameObject g in dianasDif_0) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_1) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_2) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_3) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_4) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_5) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_6) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_7) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_8) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_9) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_10) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_11) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_12) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_13) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_14) {g.SetActive (false);}
		foreach (GameObject g in dianasDif_15) {g.SetActive (false);}
	}

	/// <summary>
	/// Needs dianaActiva set by EncenderDianaEnPosicion and a live ball in
	/// DelanteroManager.instance.instanciaPelota.
	/// </summary>
	public void InstanciaDianaRota(){
		// The intact target is hidden before the broken copy appears at the same position and
		// rotation, so only one of the two is ever visible.
		dianaActiva.SetActive (false);
		GameObject dianaRota = Instantiate (roturaDiana, dianaActiva.transform.position, dianaActiva.transform.rotation);
		Rigidbody[] rbList = dianaRota.GetComponentsInChildren <Rigidbody> ();
		foreach (Rigidbody rb in rbList) {
			// Each piece gets a push of force 500 centred on the ball's position with radius 100.
			// The force falls off with distance, so pieces nearer the ball fly off harder.
			rb.AddExplosionForce (500f, DelanteroManager.instance.instanciaPelota.transform.position, 100f);
		}
	}
	/// <summary>
	/// Maps a percentage to a label. Above 90 gives x4, 76 to 90 gives x3, and anything else,
	/// including 0 and negatives, gives x2. For example, 80 gives x3.
	/// </summary>
	private void EscribeTextoMultiplicador(int multiplicadorPorciento, Text texto)
	{
		string multiplicadorString = string.Empty;

		if(multiplicadorPorciento > 90)
		{
			multiplicadorString = "x4";
		}
		else if(multiplicadorPorciento > 75)
		{
			multiplicadorString = "x3";
		}
		else 
		{
			multiplicadorString = "x2";
		}
	}

}
