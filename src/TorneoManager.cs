using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Tournament progress is kept in static fields, so it outlives scene loads and this component.
/// </summary>
public class TorneoManager : MonoBehaviour {

	//statica que indica el partido del torneo en que estamos    
	public static int partido=0;
    //el jugador en que estamos
    public static int jugador=0;
    //indica el torneo en el que estamos
    public static int torneo=1;
    //indica cual es el numero maximo de jugadores (tipicamente, 6)
    public static int maxJugadores= 6;
    /// <summary>
    /// Number of matches in one tournament.
    /// </summary>
    public static int maxPartidos= 3;


	// Use this for initialization
	void Start () {
   	}
    // Update is called once per frame
	void Update () {
     
    }
}
