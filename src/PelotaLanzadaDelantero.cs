/*
 * Handles the striker-mode ball's contacts. It plays sounds for barrier, post, keeper, net, out
 * and goal hits, records which of these happened, breaks targets, and triggers the barrier and
 * keeper taunts. After the aiming and preparation phases, each further contact stops the shot
 * forces; with puedoDestruirme set, it also enables timed destruction in training or flags the
 * ball in a tournament. In a tournament, Update then starts a coroutine that reports the turn
 * result to TournamentManager after two seconds. In training, OnDestroy advances or resets the
 * round.
 */
using UnityEngine;
using System.Collections;

public class PelotaLanzadaDelantero : MonoBehaviour {

	const int NUMERO_CAPA_BURLAPORTERO = 9;
	const int NUMERO_CAPA_ZONAGOL = 11;
	const int NUMERO_CAPA_PALOS = 12;
	const int NUMERO_CAPA_PORTERO = 13;
	/// <summary>
	/// Public because the goalkeeper ball reuses this net layer number.
	/// </summary>
	public const int NUMERO_CAPA_RED = 14;
	const int  NUMERO_CAPA_FUERA= 15;
	const int  NUMERO_CAPA_DIANA = 16;
	const int  NUMERO_CAPA_BARRERA = 19;
	const int  NUMERO_CAPA_SPONSOR = 20;

	public bool puedoDestruirme;
	public bool puedoBurlarme;

	/// <summary>
	/// Outcome flags. They are only ever set to true, so the result coroutine sees everything that
	/// happened during the ball's life.
	/// </summary>
	bool haSidoGol;
	bool heRotoDiana;
	bool haTocadoPoste;
	bool haTocadoPortero;
	bool haTocadoFuera;

	/// <summary>
	/// Limit the net and barrier sounds to the first contact with each.
	/// </summary>
	bool deboCalcularColisionConRed = true;
	bool deboCalcularColisionBarrera = true;

	public bool burlaPorFallo;//Para que el portero diferencie el tipo de burla
	public bool burlaPorGlobo;

	bool confirmacionDestruirme;
	/// <summary>
	/// Keeps Update from starting the result coroutine more than once.
	/// </summary>
	bool corutineFlag = false;

	string tagHead = "playerHead";
	string tagPelvis = "playerPelvis";

	WaitForSeconds waitOneSecond = new WaitForSeconds(1);
	WaitForSeconds waitTwoSeconds = new WaitForSeconds(2);

	/// <summary>
	/// Tournament only. After a contact has flagged the ball, the result coroutine starts once. The
	/// ball is destroyed when DelanteroManager enters st_CARGA_ESCENA_PORTERO or st_PREPARAR_CHUTE,
	/// and the coroutine, which runs on this object, ends with it.
	/// </summary>
	void Update(){
		if (!GameManager.instance.isTraining) {
			if (confirmacionDestruirme && puedoDestruirme) {
				
				if (!corutineFlag) {
					corutineFlag = true;
					StartCoroutine (EndTurnWithoutDestroy ());
				}
				
				if (DelanteroManager.instance.state == DelanteroManager.st_CARGA_ESCENA_PORTERO
					|| DelanteroManager.instance.state == DelanteroManager.st_PREPARAR_CHUTE) {
					
					Destroy (this.gameObject);
				}
			}
		}
	}

	void OnCollisionEnter (Collision other){

		// Barrier player hit parts carry BarreraHits. On every such contact, a head part plays the
		// head hit animation and any other part plays the pelvis one.
		if(other.gameObject.GetComponent<BarreraHits>() != null)
		{
			GameObject jugador = other.gameObject.GetComponent<BarreraHits>().jugador;
			AnimacionesBarrera anims = jugador.GetComponent<AnimacionesBarrera>();
			bool esCabeza = other.gameObject.GetComponent<BarreraHits>().soyCabeza;

			if(esCabeza == true)
			{
				jugador.GetComponent<Animation>().Play(anims.anim_Golpe_Cabeza);
			}
			else
			{
				jugador.GetComponent<Animation>().Play(anims.anim_Golpe_Pelvis);
			}
		}

		// The barrier sound plays once per ball, and only when AudioManager exists with sound on.
		// Tournaments add effect 7 to it.
		if (other.gameObject.layer == NUMERO_CAPA_BARRERA && deboCalcularColisionBarrera && AudioManager.instance != null && AudioManager.instance.activoSonido) {
			deboCalcularColisionBarrera = false;

			if (AudioManager.instance != null && AudioManager.instance.activoSonido) {
				AudioManager.instance.PlayFX (0);
				if (!GameManager.instance.isTraining) {
					AudioManager.instance.PlayFX (7);
				}
			}
		}

		// Posts and sponsor boards share effect 2, but only posts count as a post hit for the turn
		// result.
		if (other.gameObject.layer == NUMERO_CAPA_PALOS || other.gameObject.layer == NUMERO_CAPA_SPONSOR) {

				if (AudioManager.instance != null && AudioManager.instance.activoSonido) 
				{
					AudioManager.instance.PlayFX (2);
				}


			if (other.gameObject.layer == NUMERO_CAPA_PALOS) {
				haTocadoPoste = true;

			}
		}


		// haTocadoPortero is set on the first keeper contact whether or not sound is on.
		if (other.gameObject.layer == NUMERO_CAPA_PORTERO && !haTocadoPortero) {
			haTocadoPortero = true;

			if (AudioManager.instance != null && AudioManager.instance.activoSonido) {
				AudioManager.instance.PlayFX (1);
				if (!GameManager.instance.isTraining) {
					AudioManager.instance.PlayFX (7);
				}
			}
		}
		
		
		// Contacts during aiming or shot preparation stop here, after the sounds and flags above
		// have already been applied.
		if (DelanteroManager.instance.state == DelanteroManager.st_APUNTAR 
			|| DelanteroManager.instance.state == DelanteroManager.st_PREPARAR_CHUTE) {
			
			return;
		}
		
		DelanteroManager.instance.aplicarFuerzasChute = false;//Para evitar que la bola vuelva a rebotar de la pared

		if (puedoDestruirme) {

			if(GameManager.instance.isTraining) 
			{
				// Training relies on DestroyThisTimed to remove the ball. The component is
				// switched on only if it is not already active and enabled.
				if (gameObject.GetComponent<DestroyThisTimed>() != null) 
				{
					if(gameObject.GetComponent<DestroyThisTimed>().isActiveAndEnabled == false)
					{
						gameObject.GetComponent<DestroyThisTimed>().enabled = true;
					}
				}
			}
			else
			{
				confirmacionDestruirme = true;
			}
		}
		// Effect 7 for the net plays only in tournaments, only on the first net contact, and only
		// if no goal has been registered yet.
		if (deboCalcularColisionConRed && other.gameObject.layer == NUMERO_CAPA_RED) {
			deboCalcularColisionConRed = false;
			if (!haSidoGol && AudioManager.instance != null && AudioManager.instance.activoSonido && !GameManager.instance.isTraining) {
				AudioManager.instance.PlayFX (7);
			}

		}

	}
	
	/// <summary>
	/// Each trigger zone is checked in turn by layer: target, out, goal area and taunt zone.
	/// </summary>
	void OnTriggerEnter (Collider other){
		
		
		if (other.gameObject.layer == NUMERO_CAPA_DIANA) {
			heRotoDiana = true;
			
			if (AudioManager.instance != null && AudioManager.instance.activoSonido) {
				AudioManager.instance.PlayFX (10);
			}
			
			// The target flag goes to the ball that DelanteroManager tracks, while the multiplier
			// goes to this ball's own PuntuacionPelotaDelantero. The target must carry a Diana
			// component.
			DelanteroManager.instance.instanciaPelota.GetComponent<PuntuacionPelotaDelantero> ().haRotoDiana = true;
			gameObject.GetComponent<PuntuacionPelotaDelantero>().multiplicadorDiana = other.gameObject.GetComponent<Diana>().multiplicador;
				
		}
			
		if (!haTocadoFuera && other.gameObject.layer == NUMERO_CAPA_FUERA) {
			haTocadoFuera = true;
			if (AudioManager.instance != null && AudioManager.instance.activoSonido && !GameManager.instance.isTraining) {
				AudioManager.instance.PlayFX (7);
			}
			
		}
		
		// A goal is counted once. In training, a goal after breaking a target plays no effect 3.
		// Tournaments play effect 6.
		if (!haSidoGol && other.gameObject.layer == NUMERO_CAPA_ZONAGOL) {
			haSidoGol = true;
			
			if (AudioManager.instance.activoSonido) {
				
				if (GameManager.instance.isTraining) {
					
					if (!heRotoDiana) {
						AudioManager.instance.PlayFX (3);
					}
					
				} else {
					AudioManager.instance.PlayFX (6);	
				}
			}
			
		}
		
		// Taunts fire once per ball. The barrier celebrates, and the keeper runs BurlaPorFallo,
		// BurlaPorGlobo, or both, as flagged.
		if (puedoBurlarme && other.gameObject.layer == NUMERO_CAPA_BURLAPORTERO) {
			puedoBurlarme = false;
			BarreraManager.instance.BarrierCelebration();
			
			if (burlaPorFallo)
				PorteroIA.instance.BurlaPorFallo ();
			if (burlaPorGlobo)
				PorteroIA.instance.BurlaPorGlobo ();
			
		}
		
		
	}
	
	/// <summary>
	/// Result priority is goal, then save, then post, then out. For example, a ball that touched
	/// the keeper and then entered the goal reports gol. For an out result, effect 7 plays here
	/// only if the out zone had not already been touched.
	/// </summary>
	IEnumerator EndTurnWithoutDestroy(){
		
		yield return waitTwoSeconds;
		if (haSidoGol) {
			TournamentManager.instance.FinTurnoPlayer (TournamentManager.eResultadoTurno.gol);
		} else if(haTocadoPortero) {
			TournamentManager.instance.FinTurnoPlayer (TournamentManager.eResultadoTurno.parada);
		}else if(haTocadoPoste) {
			TournamentManager.instance.FinTurnoPlayer (TournamentManager.eResultadoTurno.poste);
		} else{
			TournamentManager.instance.FinTurnoPlayer (TournamentManager.eResultadoTurno.fuera);
			if (!haTocadoFuera) {
				AudioManager.instance.PlayFX (7);
			}
		}
		
	}
	
	/// <summary>
	/// Training only: the round is resolved when the ball is destroyed. A goal raises the static
	/// round count and the difficulty and moves to st_LIMPIAR_CAMPO. A miss resets both to 0, then
	/// shows records when numRonda (a separate field from numeroDeRonda) is above 1, and otherwise
	/// clears the field.
	/// </summary>
	void OnDestroy(){
		
		if (GameManager.instance.isTraining) {
			
			if (haSidoGol) {
				DelanteroManager.numeroDeRonda++;
				DelanteroManager.instance.nivelDificultadDelantero++;
				
				DelanteroManager.instance.heMarcadoGol = true;
				
				DelanteroManager.instance.RecolocarPortero ();
				
				DelanteroManager.instance.state = DelanteroManager.st_LIMPIAR_CAMPO;
			} else {
				
				DelanteroManager.numeroDeRonda = 0;
				DelanteroManager.instance.nivelDificultadDelantero = 0;
				DelanteroManager.instance.RecolocarPortero ();	
				
				if (DelanteroManager.instance.numRonda > 1) {
					
					DelanteroManager.instance.state = DelanteroManager.st_MOSTRAR_RECORDS;
				} else {
					DelanteroManager.instance.state = DelanteroManager.st_LIMPIAR_CAMPO;
					
				}
				
				
				
			}
			
		}
	}
}
