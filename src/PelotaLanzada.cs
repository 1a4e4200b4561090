using UnityEngine;

/// <summary>
/// Ball in goalkeeper mode. Its only job is to stop the shot forces once the ball bounces.
/// </summary>
public class PelotaLanzada : MonoBehaviour {

	public PelotaLanzada () {
	
	}

	void Awake(){
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision other){
		
		// While the shot is still being set up, played or judged, collisions must not cut the
		// forces.
		if (PorteroManager.instance.state == PorteroManager.st_PREPARACION 
			|| PorteroManager.instance.state == PorteroManager.st_CHUTE
			|| PorteroManager.instance.state == PorteroManager.st_LIMPIAR_CAMPO){

			return;
		}
		
		PorteroManager.instance.aplicarFuerzasChute = false;//Para evitar que la bola vuelva a rebotar de la pared
	}
}
