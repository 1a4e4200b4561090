using UnityEngine;

/// <summary>
/// Goalkeeper mode ball. Stops the shot forces after the first hit outside the shot phases.
/// </summary>
public class PelotaLanzadaPortera : MonoBehaviour{

	bool deboCalcularColision;

	public PelotaLanzadaPortera () {
		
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

		if (PorteroManager.instance.state == PorteroManager.st_PREPARACION 
			|| PorteroManager.instance.state == PorteroManager.st_CHUTE
			|| PorteroManager.instance.state == PorteroManager.st_LIMPIAR_CAMPO){
			
			return;
		}
		
		PorteroManager.instance.aplicarFuerzasChute = false;//Para evitar que la bola vuelva a rebotar de la pared

		// Layer 14 is the net layer used by the striker ball; the flag is set only once.
		if (other.gameObject.layer == 14 && !deboCalcularColision) {
			deboCalcularColision = true;
		}

	}
}
