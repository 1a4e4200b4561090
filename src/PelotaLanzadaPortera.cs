using UnityEngine;

/// <summary>
/// Goalkeeper mode ball. Stops the shot forces after the first hit outside the shot phases, and
/// judges the shot on its first result while it is in play: the gloves save it, the net takes it
/// as a goal, a post or the out zones make it a miss.
/// </summary>
public class PelotaLanzadaPortera : MonoBehaviour{

	const int NUMERO_CAPA_PALOS = 12;
	const int NUMERO_CAPA_FUERA = 15;

	bool deboCalcularColision;
	bool tiroJuzgado;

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

		// The net layer is the one the striker ball uses; the flag is set only once.
		if (other.gameObject.layer == PelotaLanzadaDelantero.NUMERO_CAPA_RED && !deboCalcularColision) {
			deboCalcularColision = true;
		}

		if (other.transform.IsChildOf(PorteroManager.instance.guantesMain)) {
			JuzgarTiro(TournamentManager.eResultadoTurno.parada);
		} else if (other.gameObject.layer == NUMERO_CAPA_PALOS) {
			JuzgarTiro(TournamentManager.eResultadoTurno.poste);
		} else if (deboCalcularColision) {
			JuzgarTiro(TournamentManager.eResultadoTurno.gol);
		}
	}

	void OnTriggerEnter (Collider other){
		if (other.gameObject.layer == NUMERO_CAPA_FUERA) {
			JuzgarTiro(TournamentManager.eResultadoTurno.fuera);
		}
	}

	/// <summary>
	/// Hands the result on once: in a tournament to FinTurnoOponente; in training a save scores
	/// (more for the good ball) and counts toward the next round, a goal ends the game and saves
	/// its saves, and the field is cleared.
	/// </summary>
	void JuzgarTiro (TournamentManager.eResultadoTurno resultado){
		PorteroManager portero = PorteroManager.instance;

		if (tiroJuzgado || portero.state != PorteroManager.st_JUEGO) {
			return;
		}
		tiroJuzgado = true;

		if (!GameManager.instance.isTraining) {
			TournamentManager.instance.FinTurnoOponente(resultado);
			return;
		}

		if (resultado == TournamentManager.eResultadoTurno.parada) {
			int puntos = name.StartsWith(portero.pelotaBuena.name) ? ScoreManager.PUNTOS_PELOTA_BUENA : ScoreManager.PUNTOS_PELOTA_NEUTRA;
			ScoreManager.instance.SumarPuntuacion(puntos);
			ScoreManager.instance.OtorgaPuntosFlotantes("+" + puntos, transform.position, true);

			portero.paradasSeguidas++;
			portero.paradasTotales++;
			portero.dificultad += portero.dificultadAumento;
			if (portero.paradasTotales % portero.paradasParaSiguienteRonda == 0) {
				portero.rondas++;
			}
		} else if (resultado == TournamentManager.eResultadoTurno.gol) {
			portero.gameOver = true;
			PlayerPrefs.SetInt("rondaPortero", portero.paradasTotales);
			portero.rondas = 0;
			portero.paradasSeguidas = 0;
			portero.paradasTotales = 0;
			portero.dificultad = 0;
		}

		portero.state = PorteroManager.st_LIMPIAR_CAMPO;
	}
}
