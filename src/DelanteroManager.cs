using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DelanteroManager : MonoBehaviour {
	#region public
	public static DelanteroManager instance;  
	public static int numeroDeRonda; 

	private enum ETipoChute : int {
		lento = 0,
		rapido = 1,
		conEfecto = 2
	};

	/// <summary>
	/// Estados logicos del juego 
	/// </summary>
	public const int st_NULL  = -1;
	public const int st_MIRANDO_MENU = 0;
	public const int st_PRECARGA  = 1; 
	public const int st_PREPARAR_CHUTE = 2;
	public const int st_APUNTAR  = 3;
	public const int st_VER_CHUTE  = 4;
	public const int st_LIMPIAR_CAMPO = 5;
	public const int st_MOSTRAR_RECORDS = 6;
	public const int st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE = 7;
	public const int st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE = 8;
	public const int st_CARGA_ESCENA_PORTERO = 9;
	public const int st_COMENTARISTA = 10;
	
	[HideInInspector]
	public int state;
	[HideInInspector]
	public int nivelDificultadDelantero;
	[HideInInspector]
	// que el disparo se aplique por fuerzas
	public bool aplicarFuerzasChute = false;

	[HideInInspector]
	// si se ha marcado gol
	public bool heMarcadoGol = false;

	/// <summary>
	/// Objeto instanciado del objeto pelota para poder modificar sus valores
	/// </summary>
	[HideInInspector]
	public GameObject instanciaPelota;

	// game mode scene
	[HideInInspector]
	public GameManager.ESceneType modoJuego;

	[HideInInspector]
	public Text textoInfo;
	[HideInInspector]
	public Image contador;
	[HideInInspector]
	public Image timerApuntar;
	[HideInInspector]
	public Image powerPorteria;
	[HideInInspector]
	public Image timerEspera;
	// references to player canvas parts
	[HideInInspector]
	public GameObject canvasEspera;
	[HideInInspector]
	public GameObject canvasCursorMenu;
	[HideInInspector]
	public GameObject cursorPorteria;
	[HideInInspector]
	public GameObject cursorFlecha;
	// used inter methods
	[HideInInspector]
	public Vector3 v_CorreccionChute;
	[HideInInspector]
	public int numRonda;

	// how much we want to increase the speed value if using automatic tests
	[HideInInspector]
	public float multiplicadorFChute = 5f;
	// value of range of values for speed
	[HideInInspector]
	public float f_chuteMin = 5f;
	// value of range of values for speed
	[HideInInspector]
	public float f_ChuteMax = 10f;

	[Header("Game configuration")]
	public float tiempoEsperaEntreChutes = 0.1f;
	public float tiempoParaApuntar = 1.3f;
	public float multiplicadorFEfecto = 2f;
	public float timeOut = 3f;

	[Header("TRUE if using Oculus Virtual Reality")]
	public bool usoOVR = false; 

	[Header("VR systems")]
	public GameObject OVR;
	public GameObject cardBoard;

	[Space (20f)]
	public Material skyTraining;
	public Material skyChampionship;

	public Transform[] puntosFaltas; 
	public Transform puntoPenalti; 
	public GameObject puntoTiroDelantero; 
	public GameObject canvasRecords;
	public GameObject portero;
	public GameObject puntoInstanciaPortero;
	public GameObject colliderRed;
	public GameObject dianas;
	public GameObject dianasNoModoDianas;
	public GameObject instanciador;
	public GameObject pelota;
	public GameObject cursorAltura;

	public GameObject cursorEfecto;
	public GameObject dummyEfecto;
	public GameObject flecha;
	public GameObject flechaSombra;
	public GameObject mallaFlecha;
	public GameObject objetoCalidad;
	public GameObject RenderMenuObj;
	public GameObject textoPuntosFlotantes;
	public GameObject EstadioPracticas;
	public GameObject EstadioCampeonato;
	public GameObject marcadorPracticas;
	public GameObject marcadorCampeonato;
	public GameObject grupoCursores;
	public GameObject[] goalkeeperFootsteps;
	public GameObject[] barrierFootsteps;
	// reference to ball. This script must be in the ball gameObject
	public PelotaPuntoTiempo pelotaPyT;
	// reference to goalkeeper instance gameObject
	public GameObject instanciaPortero;
	public List<GameObject> barreras = new List<GameObject>();
	public bool chuteEnPreparacion;
	public bool muestraRecordsIniciada = false;
	public int nextTournamentState;
	#endregion

	#region private
	#region private parameters
	private WaitForSeconds oneSecondWait = new WaitForSeconds(1f);
	private WaitForSeconds twoSecondsWait = new WaitForSeconds(2f);

	/// <summary> reference to the current active target shooter </summary>
	private ObjetivosTirador instanciaDianasActiva;

	private int AnteriorPuntoTiro = 0;

	private int AnteriorPuntoBarrera = 0;

	private int puntoTiro;

	/// <summary> save original force </summary>
	private float fuerzaDisparoOriginal;

	/// <summary> reference to current round const text </summary>
	private Text textoNumRonda;

	/// <summary> reference to current points text </summary>
	private GameObject textoPuntos;

	private GameObject textoContext;

	/// <summary> All free kicks instantiated barriers </summary>
	private List<GameObject> barrerasInstanciados = new List<GameObject>();

	private Vector2 v_Portero = Vector3.zero;

	/// <summary> direction to kick </summary>
	private Vector3 v_DireccionChute = Vector3.zero;

	private Vector3 effectForce = Vector3.zero;

	/// <summary> rigidbody of the instance ball </summary>
	private Rigidbody rigidbodyComponent;

	/// <summary> manage if we want to train ball or penalty shoot </summary>
	private ETipoChute tipoChute;

	private Quaternion rotacionFlecha;

	/// <summary> trail renderer of the instance ball </summary>
	private TrailRenderer trailRenderer;

	// var to lerp
	private float fuerzaCorreccion = 0f;

	private Renderer flechaRenderer;

	private Renderer flechaSombraRenderer;

	// a flag to control the shoot
	private bool lanzamientoPendiente = true;
	
	// a flag to control the power recharge
	private bool chuteNuevo = true;

	private float percentNecesario = 0f;
	private float coordXMaxPorteria = 3.555f;
	private float coordYMaxPorteria = 2.45f;

	private bool addEffectForce = false;
	private bool tiempoApuntarIniciado = false;
	private bool limpiezaIniciada = false;
	private bool voicePlayed = false;
	private bool voiceEnded = false;
	private bool delanteroManagerInicializado = false;
	private bool inicializandose = false;
	private bool muestraResultadosOfflineIniciada = false;
	private bool muestraFelicidadesOfflineIniciada = false;

	// OVR var
	private string rutaVR = string.Empty;
	// wait time for apuntar 
	private WaitForSeconds pointZeroOneSecondsWait = new WaitForSeconds(0.01f);
	#endregion

	#region private Game Functions
	/// <summary> Set the state initial </summary>
	void Awake () {
		instance = this;
	}

	/// <summary> Set the state initial </summary>
	void Start () {
		state = st_PRECARGA;
	}

	/// <summary>
	/// Clean field for start a new kick
	/// </summary>
	void LimpiarCampo(){
		// This stops every coroutine, including a running TiempoApuntar, so a pending shot cannot
		// fire after cleanup.
		StopAllCoroutines();

		muestraRecordsIniciada = false;

		// put false renderers for arrows
		if(flechaRenderer.enabled)
			flechaRenderer.enabled = false;

		if(flechaSombraRenderer.enabled)
			flechaSombraRenderer.enabled = false;

		chuteEnPreparacion = false;
		tiempoApuntarIniciado = false;

		// DestroyImmediate removes the ball at once, so nothing later in this frame sees the old
		// instance.
		DestroyImmediate(instanciaPelota);
	}

	/// <summary>
	/// manage actions for all state
	/// </summary>
	void Update () {
		
		// The reticle toggling is skipped during preload and the record and tournament result
		// screens, because those screens manage the cursor themselves.
		if(state != st_MOSTRAR_RECORDS && state != st_PRECARGA && state != st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE && state != st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE){

			// in each loop we check if inside grassy camera field and if reticle is enabled, we need this
			// because we don't want to show reticle if we are shooting underwater
			if(RenderMenuObj.GetComponent<Renderer>().isVisible == false){
				if(canvasCursorMenu.activeSelf == true){
					PointerManager.instance.ApagarTimer();
					canvasCursorMenu.SetActive(false);
				}
			}
			// if we are inside field and te reticle disnable inter method
			else{
				if(canvasCursorMenu.activeSelf == false){
					PointerManager.instance.EncenderTimer();
					canvasCursorMenu.SetActive(true);
				}
			}
		}

		// what to do when the loop is passing in one of this states
		switch(state){
			case st_NULL:
				// Both announcer flags are reset here so that a later entry into
				// st_CARGA_ESCENA_PORTERO starts its sequence fresh.
				if(canTransitionScenes)
					canTransitionScenes = false;

				if(announcerCoroutineInitiated)
					announcerCoroutineInitiated = false;
				break;

			case st_PRECARGA:
			if(!delanteroManagerInicializado){
				delanteroManagerInicializado = true;
				InicializarDelanteroManager();
			}
				break;

			// clean field, prepare inicial conditions and show footballer
			case st_PREPARAR_CHUTE:
				
				if(muestraRecordsIniciada){
					muestraRecordsIniciada = false;
				}

				// the state is ready to shoot
				if(!chuteEnPreparacion){
					chuteEnPreparacion = true;
					PrepararChute();
				}
				break;

			// in this state luk for number in display and steer the cursor for aim
			case st_APUNTAR:
				
				// when the time is up, the state is st_VER_CHUTE
				if(!tiempoApuntarIniciado){

					// The first aim of a series gets one extra second. PrepararChute always clears
					// chuteNuevo before aiming, so in practice the bonus only applies when
					// PrepararChute did not run first.
					if(chuteNuevo){
						StartCoroutine(TiempoApuntar(tiempoParaApuntar + 1f));
					}
					else{
						StartCoroutine(TiempoApuntar(tiempoParaApuntar));
					}
				}

				Apuntar();

				// if power aren't active, we want to put it
				if(!flechaRenderer.enabled)
					flechaRenderer.enabled = true;

				if(!flechaSombraRenderer.enabled)
					flechaSombraRenderer.enabled = true;
				
				break;

			// shooting
			case st_VER_CHUTE:
				if(flechaRenderer.enabled)
					flechaRenderer.enabled = false;

				if(flechaSombraRenderer.enabled)
					flechaSombraRenderer.enabled = false;

				if(chuteEnPreparacion)
					chuteEnPreparacion = false;
				break;

			// in this state we wait to finish the shot.
			case st_LIMPIAR_CAMPO:
				
				// we put the frameRate to 60 frames
				Application.targetFrameRate = 60;

				// we restart the texture to original
				PintarPlayer.instance.ReleaseTextures();
			
				// and we return to the state of preparation of the shot
				state = st_PREPARAR_CHUTE;
				break;

			case st_MOSTRAR_RECORDS:
				if(!muestraRecordsIniciada){
					muestraRecordsIniciada = true;

					StartCoroutine(MuestraRecords());
				}
				break;

			case st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE:
				// voicePlayed is set by st_COMENTARISTA. The results screen waits until that voice
				// has finished playing.
				if(voicePlayed && !muestraResultadosOfflineIniciada && !voiceEnded && !AudioManager.instance.IsVoicePlaying()){
					voiceEnded = true;
					muestraResultadosOfflineIniciada = true;
					voicePlayed = false;
			
					MatchManager.instance.MuestraResultadosOfflineIniciada();
				}
				break;

			case st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE:
				if(voicePlayed && !muestraFelicidadesOfflineIniciada && !voiceEnded && !AudioManager.instance.IsVoicePlaying()){
					muestraFelicidadesOfflineIniciada = true;
					MatchManager.instance.MuestraFelicidadesOfflineIniciada();
				}
				break;
			
			case st_COMENTARISTA:
				// This only sets voicePlayed and jumps to nextTournamentState, which must be set
				// before entering this state.
				if(!voicePlayed){
					voicePlayed = true;
					state = nextTournamentState;
				}
				break;

			case st_CARGA_ESCENA_PORTERO:
				if(voicePlayed){
					if(!announcerCoroutineInitiated){
						announcerCoroutineInitiated = true;
						StartCoroutine(AnnouncerCoroutine());
					}

					// The scene can move on when either the voice stops or the 1.3s announcer
					// timer expires, whichever comes first.
					if(!canTransitionScenes)
						if(!AudioManager.instance.IsVoicePlaying())
							canTransitionScenes = true;

					// voiceEnded guards the fade so it starts only once, and st_NULL then stops
					// all further handling.
					if(!voiceEnded && canTransitionScenes){
						voiceEnded = true;
						StartCoroutine(GameManager.instance.FadeIn(true, true));
						state = st_NULL;
					}
				}
				break;
		}
	}

	#region Main Method
	IEnumerator AnnouncerCoroutine () {
        yield return announcerWait;

        // This is only granted if no other state has been entered during the wait.
        if(state == st_CARGA_ESCENA_PORTERO)
            canTransitionScenes = true;
	}
	WaitForSeconds announcerWait = new WaitForSeconds(1.3f);
	bool announcerCoroutineInitiated = false;
	bool canTransitionScenes = false;
	#endregion

	void FixedUpdate() {
		if(aplicarFuerzasChute){
			if(limpiezaIniciada)
				return;
			
			// lanzamientoPendiente is cleared inside Shoot_FK on its first run, so the launch impulse
			// is applied once. The effect force and torque are then added on every physics step.
			if(lanzamientoPendiente)
				StartCoroutine(Shoot_FK (v_DireccionChute, multiplicadorFChute, v_CorreccionChute));
			
			if(addEffectForce)
			{
				rigidbodyComponent.AddForce(effectForce);

				float k = -1.0f;
				// The torque sign follows the sign of the effect's x. It is 0.0005 × |effectForce|
				// as an impulse every fixed step.
				if ( effectForce.x >= 0 ) k = 1.0f;
				rigidbodyComponent.AddTorque(Vector3.up * effectForce.magnitude * 0.0005f * k, ForceMode.Impulse);
			}
		}
	}
	/// <summary>
	/// Shoot the specified direction, speed, and efecto.
	/// </summary>
	/// <returns>The the kick.</returns>
	/// <param name="direction">Direction.</param>
	/// <param name="initSpeed">Speed.</param>
	/// <param name="newEffectForce">Effect.</param>
	IEnumerator Shoot_FK ( Vector3 direction, float initSpeed, Vector3 newEffectForce ) {
		lanzamientoPendiente = false;
		trailRenderer.enabled = true;
		rigidbodyComponent.useGravity = true;
		rigidbodyComponent.isKinematic = false;
		// put the ball with force
		rigidbodyComponent.AddForce(direction * initSpeed, ForceMode.VelocityChange);

		addEffectForce = true;
		effectForce = newEffectForce * multiplicadorFEfecto;

		// The kick sound and barrier jump wait one physics step, so they happen after the ball has
		// been released.
		yield return new WaitForFixedUpdate();
		
		// play before creates the kicking sequencer
		if( AudioManager.instance.activoSonido == true ){
			AudioManager.instance.PlayFX(0);
		}

		// Barrier jumps happen only in free-kick modes, because penalties have no active barrier.
		if( modoJuego != GameManager.ESceneType.Shtr_Penalty && modoJuego != GameManager.ESceneType.Shtr_PenaltyTrain )
			BarreraManager.instance.BarrierJump();
	}
	
	/// <summary>
	/// Start shoot pass a vector
	/// </summary>
	public void IniciarChute ( Vector3 direccion) {
		// only if not change the scene or menu or record or login
		if(state == st_MIRANDO_MENU){
			return;
		}

		lanzamientoPendiente = true;

		// normalice the value to get the same direction those fix the game arearea
		v_DireccionChute = v_DireccionChute.normalized;

		// The prediction uses the same effect scaling (× multiplicadorFEfecto) as Shoot_FK, so the
		// save decision matches the real flight.
		pelotaPyT.CalculaPuntoYTiempo(v_DireccionChute, multiplicadorFChute, v_CorreccionChute * multiplicadorFEfecto);
		Vector2 PyT_Norm = CoordenadasNormalizadasPorteria(pelotaPyT.pointTime.point);
		// The keeper's reaction is decided here, before any force is applied, and
		// aplicarFuerzasChute is set only after it.
		CalcularSiEsGol(PyT_Norm);

		if(instanciaPelota.GetComponent <PelotaLanzadaDelantero>() != null){
			if(!(instanciaPelota.GetComponent <PelotaLanzadaDelantero>().puedoDestruirme)){
				instanciaPelota.GetComponent <PelotaLanzadaDelantero>().puedoDestruirme = true;
			}
		}
		
		aplicarFuerzasChute = true;
	}

	/// <summary>
	/// reposition goalkeeper
	/// </summary> 	
	public void RecolocarPortero(){
		DestroyImmediate(instanciaPortero);
	}
	#endregion

	
	// initialize goalkepper manager. Clean values, initialize controls, inicialize tournament, ...
	public void InicializarDelanteroManager(){
		// This guard stops re-entry until WaitForLoad clears inicializandose half a second later.
		if(inicializandose)
			return;

		inicializandose = true;

		if(MatchManager.instance.canvasResultadosTorneos.activeSelf)
			MatchManager.instance.canvasResultadosTorneos.SetActive(false);

		barrerasInstanciados = new List<GameObject>();

		// a flag to control the shoot
		lanzamientoPendiente = true;

		percentNecesario = 0f;
		addEffectForce = false;
		tiempoApuntarIniciado = false;
		limpiezaIniciada = false;

		chuteNuevo = true;
        muestraResultadosOfflineIniciada = false;
		muestraFelicidadesOfflineIniciada = false;
		voicePlayed = false;
		voiceEnded = false;

		// value in meters. Is the maximun valur that we will acept like no needed put the ball on a position of miss
		coordXMaxPorteria = 3.555f;
		coordYMaxPorteria = 2.45f;

		// OVR var
		rutaVR = string.Empty;
		// wait time for apuntar 
		pointZeroOneSecondsWait = new WaitForSeconds(0.01f);

		// clean flag to wait for this class is initialized
		delanteroManagerInicializado = false;

		// control that delete when we exit the game we don't save data
		PlayerPrefs.DeleteKey("rondaDelanteroPenalty");
		PlayerPrefs.DeleteKey("puntuacionDelanteroPenalty");
		PlayerPrefs.DeleteKey("rondaDelanteroFreekicks");
		PlayerPrefs.DeleteKey("puntuacionDelanteroFreekicks");

		// put initial points and show it
		ScoreManager.instance.puntuacion = 0;

		// clear and reset quality
		QualityManager.instance.SetQualityObject (objetoCalidad);
		QualityManager.instance.CheckQualityObjects();

		string rutaCardBoard = string.Empty;

		// when using Cardboard VR equipment
		GameManager.instance.cardboardPrefab.transform.SetParent(puntoTiroDelantero.transform);
		// The Cardboard rig sits 2 units up and 11.9 behind the shooting point, and moves with it.
		GameManager.instance.cardboardPrefab.transform.localPosition = new Vector3(0f, 2f, -11.9f);
		GameManager.instance.cardboardPrefab.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

		// in cardBoard we have two objects in this way inter.
		rutaCardBoard = "Head/";

		grupoCursores.transform.SetParent(GameManager.instance.cardboardPrefab.transform.Find("Head"));
		canvasCursorMenu = GameManager.instance.cardboardPrefab.transform.Find(rutaCardBoard + "CanvasHead/PuntoCursor").gameObject;

		grupoCursores.transform.localPosition = new Vector3(0f, 0f, 0f);
		grupoCursores.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

		
		// is for training we need to check it and put the right skyboy and the right marker
		if (GameManager.instance.isTraining) {
			RenderSettings.skybox = skyTraining;

			// put the marked if we are in practice
			if(!marcadorPracticas.activeSelf)
				marcadorPracticas.SetActive(true);

			// erase the championship marker
			if(marcadorCampeonato.activeSelf)
				marcadorCampeonato.SetActive(false);

			textoPuntos = marcadorPracticas.transform.Find ("Puntuacion/Panel/PuntosLabel/Puntos").gameObject;
			textoContext = marcadorPracticas.transform.Find ("Puntuacion/Panel/Contextual").gameObject;

			textoNumRonda = marcadorPracticas.transform.Find ("Puntuacion/Panel/RoundsLabel/Rounds").gameObject.GetComponent<Text> ();

			// inicial points
			ScoreManager.instance.SetPuntuacionText (textoPuntos);
			ScoreManager.instance.SetFloatingScoreText(textoPuntosFlotantes,false);
			ScoreManager.instance.SumarPuntuacion (0);

			// Introduce in TorneoManager the data of a random match and a random player.
			TorneoManager.torneo = Random.Range(0,20);
			TorneoManager.partido = Random.Range(0,4);
			TorneoManager.jugador = 0;
		}
		// is for Career or Championship
		else {
			RenderSettings.skybox = skyChampionship;
			if(!marcadorCampeonato.activeSelf)
				marcadorCampeonato.SetActive(true);
			
			if(marcadorPracticas.activeSelf)
				marcadorPracticas.SetActive(false);

			TournamentManager.instance.SetResultadosRondas(marcadorCampeonato,false);
		}
		
		// we ask for VR path. This is because depend of VR equipment and the different prefabs distribution.
		usoOVR = false;
		// AsignaSegunSistemaVR resolves its children under this path relative to
		// puntoTiroDelantero.
		rutaVR = "CardboardMain/Head/";
		AsignaSegunSistemaVR(rutaVR);
		
		// take the current type of game
		modoJuego = GameManager.instance.tipoEscenaParaActivar;
		// play sound
		if( AudioManager.instance.activoMusica == true ){
			AudioManager.instance.StopMusic();
		}

		if( AudioManager.instance.activoSonido == true ){
			// call to the ambient beginig from the shoot audiomanager list	
			if(GameManager.instance.isTraining){
				// internal stadium
				AudioManager.instance.PlayAmbient(1);
			}
			else{
				// external stadium
				AudioManager.instance.PlayAmbient(0);
			}

			AudioManager.instance.SetVolume(1f, 101, false);
		}
		
		// get animator reference from the arrows
		flechaRenderer = flecha.transform.Find("FlechaAnims").gameObject.GetComponent<SkinnedMeshRenderer>();
		flechaSombraRenderer = flechaSombra.transform.Find("Sombra").gameObject.GetComponent<SkinnedMeshRenderer>();

		if( GameManager.instance.isTraining ){
			// on the Target shooter in this game mode
			dianasNoModoDianas.SetActive(true);
			instanciaDianasActiva = dianasNoModoDianas.GetComponent<ObjetivosTirador>();
		}

		// Free kicks start with heMarcadoGol true, so the first PrepararChute treats the kick as
		// after a goal and places the player at a random spot.
		if( modoJuego == GameManager.ESceneType.Shtr_Freekicks || modoJuego == GameManager.ESceneType.Shtr_FreekicksTrain ){
			f_chuteMin = 20f;
			f_ChuteMax = 30f;
			heMarcadoGol = true;
		}
		else{
			f_chuteMin = 11f;
			f_ChuteMax = 20f;
		}

		// get referencia de la pelota instanciada
		pelotaPyT = gameObject.GetComponent<PelotaPuntoTiempo>();

		// Every mode except penalty training overrides the random training values with the last
		// player and match of tournament 1.
		if(modoJuego != GameManager.ESceneType.Shtr_PenaltyTrain){
			TorneoManager.torneo = 1;
			TorneoManager.jugador = TorneoManager.maxJugadores - 1;
			TorneoManager.partido =TorneoManager.maxPartidos - 1;
		}

		StartCoroutine(WaitForLoad());
	}

	IEnumerator WaitForLoad () {
		yield return halfSecondWait;

		// initialize penalty or freekicks manager, we initialize with state prepare kick
        state = st_PREPARAR_CHUTE;
		inicializandose = false;
        yield return StartCoroutine(GameManager.instance.FadeWhenSceneLoaded("Match"));
	}

	WaitForSeconds halfSecondWait = new WaitForSeconds(0.5f);

	public IEnumerator SetContextualText( string text ){
		// only if is in training mode
		if(!GameManager.instance.isTraining)
			yield break;

		textoContext.GetComponent<Text>().text = text;
		textoPuntos.transform.parent.gameObject.SetActive(false);
		textoNumRonda.gameObject.transform.parent.gameObject.SetActive(false);
		textoContext.SetActive(true);

		// wait
		yield return oneSecondWait;

		textoPuntos.transform.parent.gameObject.SetActive(true);
		textoNumRonda.gameObject.transform.parent.gameObject.SetActive(true);
		textoContext.SetActive(false);
	}

	#region Inter Methods
	/// <summary>
	/// Apuntar por pantalla
	/// </summary>
	void Apuntar(){
		// direccion del cursor altura con respecto al punto de pie, Point of redCross on the ball
		v_DireccionChute = cursorAltura.transform.position-dummyEfecto.transform.position; 

		// diferencia entre cursores de altura y efecto. Point of aim on redCross
		Vector3 difCursores = cursorPorteria.transform.position - cursorEfecto.transform.position;

		// guardar estos valores para el chute de 3d
		v_CorreccionChute = difCursores;

		// calcular fuerza de chute, in this point, the force is the same for all  
		multiplicadorFChute =  Mathf.Lerp( f_chuteMin, f_ChuteMax, (v_CorreccionChute.magnitude * 2f) );

		mallaFlecha.GetComponent<Renderer>().material.SetColor("_Color1", Color.Lerp(Color.green, Color.red, v_CorreccionChute.magnitude));

		// calcular correccio de efecto, la flecha funcionara con efecto horizontal,
		// de manera que solo senviara el eixo horizontal
		v_CorreccionChute = new Vector3( Mathf.Clamp(difCursores.x, -1f, 1f), 0f, 0f );

		flecha.GetComponent<Animator>().SetFloat("Horizontal", v_CorreccionChute.x);
		flechaSombra.GetComponent<Animator>().SetFloat("Horizontal", flecha.GetComponent<Animator>().GetFloat("Horizontal"));

		// establecemos el valor vertical del flechero
		flecha.GetComponent<Animator>().SetFloat("Vertical", cursorFlecha.transform.position.y);
	}

	/// <summary>
	/// Prepara todas las variables para el siguiente chute:
	/// 	-coloca las dianas
	///		-reinicia valor de la fuerza del chute
	///		-coloca la barrera
	///		-coloco al jugador
	/// </summary>
	public void PrepararChute(){

		if( AudioManager.instance.activoSonido == true ){
			AudioManager.instance.PlayFX(5);
		}

		if(AudioManager.instance != null){
			AudioManager.instance.SetVolume( 1f, 101, true );
		}

		// if is training, let's call the targets script and active a random target
		if(GameManager.instance.isTraining){
			// Random.Range with ints excludes the upper bound, so the target index is 0..5.
			int randomTarget = Random.Range(0,6); 

			// activate red light. parameters: target, level of difficult
			instanciaDianasActiva.EncenderDianaEnPosicion( randomTarget, nivelDificultadDelantero);
		}

		// For Freekicks of career or championship mode
		if ( modoJuego == GameManager.ESceneType.Shtr_Freekicks || modoJuego == GameManager.ESceneType.Shtr_FreekicksTrain ){

			// limpiar la barrera si estamos en modo dianas
			if(GameManager.instance.isTraining){
				// Barriers are destroyed only in training. Outside training the list is never
				// filled in this class.
				if(barrerasInstanciados.Count != 0){
					foreach(GameObject barrera in barrerasInstanciados){
						Destroy(barrera);
					}
					barrerasInstanciados.Clear();
				}
			}

			// si hemos marcado gol
			if( heMarcadoGol ){
				// Free kicks do not reset rounds on a miss in the usual way: numRonda goes back to
				// 1, but the player stays at the same spot.
				heMarcadoGol = false;
				chuteNuevo = false;
				
				// we save this data only in practice mode
				if(GameManager.instance.isTraining){
					// AumentarTorneo runs only in training, after a goal, to vary the keeper's
					// look.
					numRonda += 1;

					// incrementar dificultad
					AumentarTorneo();
				}

				// Coloca al footballer en una posición aleatoria de los puntos
				PonerJugadorEnPuntoAleatorio();
			}
			else{
				// A miss restarts the count at 1. MuestraRecords subtracts 1 to get the number of
				// goals.
				numRonda = 1;
				chuteNuevo = false;
			}

			// if is training, let's save data in local memory
			if(GameManager.instance.isTraining){
				// save the data if the game is over
				if(modoJuego == GameManager.ESceneType.Shtr_PenaltyTrain){
					PlayerPrefs.SetInt("rondaDelanteroPenalty",numRonda);
				}
				else{
					PlayerPrefs.SetInt("rondaDelanteroFreekicks",numRonda);
				}
			
				// show round num
				textoNumRonda.text = numRonda.ToString();
			}

			// Colocar aleatoriamente la barrera
			ColocaBarreraAleatoria();
		}
		// for practice mode or Penalty 
		else{
		// to make sure barrier is removed from view
			BarreraManager.instance.ColocarBarreraEnPosicion( Vector3.zero, Vector3.zero, 0 );

			if( heMarcadoGol ){
				heMarcadoGol = false;
				
				// we save this data only in practice mode
				if(GameManager.instance.isTraining){
					numRonda += 1;
				}
			}
			else{
				numRonda = 1;
			}

			// if is training, let's save data in local memory
			if(GameManager.instance.isTraining){
				// save the data if the game is over
				if(modoJuego == GameManager.ESceneType.Shtr_PenaltyTrain){
					PlayerPrefs.SetInt("rondaDelanteroPenalty",numRonda);
				}
				else{
					PlayerPrefs.SetInt("rondaDelanteroFreekicks",numRonda);
				}
			
				// show round num
				textoNumRonda.text = numRonda.ToString();
			}

			chuteNuevo = false;

			// the shoot point is the penalty point
			puntoTiroDelantero.transform.position = puntoPenalti.position;
			puntoTiroDelantero.transform.rotation = puntoPenalti.rotation;
		}
		
		// Con el punto "InstanciaPorteroPunto" a qtoda la altura y sus rotaciones hacia el punto en el que aparece la pelota "Instanciador".

		Vector3 nuevaRotacionPorteroOriginal = puntoInstanciaPortero.transform.rotation.eulerAngles;
		// coloco rotacion mirando al tirador
		puntoInstanciaPortero.transform.LookAt(instanciador.transform.position);

		Vector3 nuevaRotacionPorteroLookat = puntoInstanciaPortero.transform.rotation.eulerAngles;

		// Instanciamos el porero en la posición y rotación del objeto "InstanciaPorteroPunto".
		// Nos guardaremos una referencia del portero instanciado para poder moverlo.
		instanciaPortero = Instantiate(portero, Vector3.zero, Quaternion.Euler(new Vector3(nuevaRotacionPorteroOriginal.x,nuevaRotacionPorteroLookat.y,nuevaRotacionPorteroOriginal.z)));

		if( modoJuego == GameManager.ESceneType.Shtr_Penalty || modoJuego == GameManager.ESceneType.Shtr_Freekicks ){
			TorneoManager.torneo = TournamentManager.instance.DevuelveIDTorneoSegunKey(TournamentManager.instance.datosTorneoActual.literalName);
			TorneoManager.partido = TournamentManager.instance.partidoTorneo;
            // section to config goalkepper different hair for each match
            int playerId = TournamentManager.instance.datosTorneoActual.matches[TorneoManager.partido].players[0].playerLookId;    

            // for bald man
            if(playerId != BarreraManager.LOOK_CALVO){
                instanciaPortero.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub").gameObject.GetComponent<HairController>().CambiarPelo(playerId);
            }
            // to put bald man
            else{
                instanciaPortero.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub").gameObject.GetComponent<HairController>().PonerCalvo();
            }
		}	
        
		// get texture
		PintarPlayer.instance.PintarPortero(TorneoManager.torneo + "," + TorneoManager.partido + "," + "0",  instanciaPortero.transform.Find("c_Goalkeeper").GetComponent<Renderer>());

		// inicialize the ball with the parameters of initial shoot point to generate a new shoot
		instanciaPelota = Instantiate( pelota, instanciador.transform.position, instanciador.transform.rotation );

		rigidbodyComponent = instanciaPelota.GetComponent<Rigidbody>();

		// get and send to ball the initial position
		pelotaPyT.SetInitBallPosition( instanciaPelota.transform.position );

		trailRenderer = instanciaPelota.transform.Find("BallTrail").gameObject.GetComponent<TrailRenderer>();

		// move colliderRed with ball
		colliderRed.GetComponent<Follow>().target = instanciaPelota.transform;

		// put true point for effect
		dummyEfecto.SetActive(true);

		// clean control aset for time apuntar
		tiempoApuntarIniciado = false;

		// start values of correction effect values
		v_CorreccionChute = Vector3.zero;
		v_DireccionChute = Vector3.zero;

		// update state for aim
		state = st_APUNTAR;
	}

	/// <summary>
	/// The score runs from 0 to 100: speed gives up to 30 points (full at multiplicadorFChute 20),
	/// effect up to 20 (full at magnitude 1) and placement up to 50 (full when |x + y| reaches 2).
	/// Example: speed 15, effect 0.5 and point (0.8, 0.6) give 22.5 + 10 + 35 = 67.
	/// </summary>
	private int CalcularCalidadChute( Vector2 puntoPasoPelota ){
		float puntosVelocidad;
		float puntosEfecto;
		float puntosDireccion;

		float velocidad = multiplicadorFChute;
		float efecto = v_CorreccionChute.magnitude;
		// The x and y values are added before Abs, so a left-side shot (negative x) offsets its
		// height. A shot at (-0.8, 0.8) scores 0 here.
		float direccion = Mathf.Abs(puntoPasoPelota.y + puntoPasoPelota.x);

		puntosVelocidad = Mathf.Lerp(0, 30, (velocidad/20));
		puntosEfecto = Mathf.Lerp(0, 20, (efecto));
		puntosDireccion = Mathf.Lerp(0, 50, (direccion/2));

		return (int)(puntosVelocidad+puntosEfecto+puntosDireccion);
	}


	/// <summary>
	/// Determinar chute (Gol / Fallo / Parada)
	/// </summary> 
	/// <param name="PyT_Norm">Normalized point of the ball in the goal</param>
	void CalcularSiEsGol( Vector2 PyT_Norm ){
		// if is out of the goal limits
		if(pelotaPyT.pointTime.point.x < -coordXMaxPorteria || pelotaPyT.pointTime.point.x > coordXMaxPorteria || pelotaPyT.pointTime.point.y > coordYMaxPorteria){

			// calculamos puntos de salida horizontal y vertical
			float horizontal = Mathf.Abs(pelotaPyT.pointTime.point.x) - coordXMaxPorteria;
			float vertical = Mathf.Abs(pelotaPyT.pointTime.point.y) - coordYMaxPorteria;

			// si la bola sale mucho, señal que no tira a puerta y no vacilamos
			if(horizontal > 3.0f){
				instanciaPelota.GetComponent<PelotaLanzadaDelantero>().puedoBurlarme = true;
				instanciaPelota.GetComponent<PelotaLanzadaDelantero>().burlaPorFallo = true;
			}
			// if the ball goes too high. We put a flag to control the burla
			else if(vertical > 2.0f){
				instanciaPelota.GetComponent<PelotaLanzadaDelantero>().puedoBurlarme = true;
				instanciaPelota.GetComponent<PelotaLanzadaDelantero>().burlaPorGlobo = true;
			}
			else{
				// if the ball is in out left side
				if(PyT_Norm.x < 0f){

					// save out point to correct posterior the fail
					PorteroIA.instance.PreparaLaParada( new Vector2(-1f,0f) , pelotaPyT.pointTime.touchGround );
				}
				// the ball is in out right side
				else{

					// save out point to correct posterior the fail
					PorteroIA.instance.PreparaLaParada( new Vector2(1f,0f), pelotaPyT.pointTime.touchGround );
				}
			}
		}
		// if the ball is in to de goal limits
		else{
						// get the quality shot
			int calidadDisparo = CalcularCalidadChute(PyT_Norm);
			
			// save goalkeeper calculation
			if( Melaparo( numeroDeRonda, calidadDisparo ) ){
				// save the correct ball position in goal
				PorteroIA.instance.PreparaLaParada( PyT_Norm, pelotaPyT.pointTime.touchGround );
			}

			// save goalkeeper correction
			else{
				// detect the ball kick type
				tipoChute	= DetectaTipoChute( multiplicadorFChute, v_CorreccionChute, Mathf.Abs (v_DireccionChute.x) );

				// prepare gk correction with the ball kick type
				switch( tipoChute ){
					// if the ball kick are slow we want to have a degree of goal
					case ETipoChute.lento:
						// in penalty or free kick
						if(modoJuego != GameManager.ESceneType.Shtr_Freekicks && modoJuego != GameManager.ESceneType.Shtr_FreekicksTrain){
							// if ball is in right side
							if(PyT_Norm.x < 0f){
								PorteroIA.instance.PreparaLaParada( new Vector2(1f,0f), pelotaPyT.pointTime.touchGround );
							}
							// if ball is in left side
							else{
								PorteroIA.instance.PreparaLaParada( new Vector2(-1f,0f), pelotaPyT.pointTime.touchGround );
							}
						}
						else{
							// if the ball kick are slow in the first two rounds we want we want to have a degree of goal to give him a little opportunity, after that the goalkeeper could save it if calidad = danger
							if(numRonda < 2){
								// if ball is in right side
								if(PyT_Norm.x < 0f){
									PorteroIA.instance.PreparaLaParada( new Vector2(1f,0f), pelotaPyT.pointTime.touchGround );
								}
								// if ball is in left side
								else{
									PorteroIA.instance.PreparaLaParada( new Vector2(-1f,0f), pelotaPyT.pointTime.touchGround );
								}
							}
							else{
								PorteroIA.instance.PreparaLaParada( PyT_Norm, pelotaPyT.pointTime.touchGround );
							}
						}
						break;
						
					// when the ball kick arrive with a fast speed and in a nearly point of the ball in the central part of the arc, the goalkeeper actions lightly. We show him correct but deviating a little, in a harmless way.	
					case ETipoChute.rapido:
						float newX = 0.0f;
						float newY = 0.0f;
						// if the ball pto X is on positive side of the goal
						if(PyT_Norm.x < 0f){
							newX = PyT_Norm.x + 0.3f;
							newY = PyT_Norm.y - 0.2f;
						}
						// if the ball pto x is on negative side of the goal
						else{
							newX = PyT_Norm.x - 0.3f;
							newY = PyT_Norm.y - 0.2f;
						}

						Vector2 newPto = new Vector2(newX,newY);

						PorteroIA.instance.PreparaLaParada( newPto, pelotaPyT.pointTime.touchGround );
						break;

					case ETipoChute.conEfecto:
						// we have more space to the burla with left footballer kicks
						Vector2 newPto2 = new Vector2( PyT_Norm.x*-1f, PyT_Norm.y );

						// dicated new direction to point ball
						PorteroIA.instance.PreparaLaParada( newPto2, pelotaPyT.pointTime.touchGround );
						break;
				}
			}
		}
	}

	/// <summary>
	/// Coloca al footballer en una posición aleatoria de los puntos
	/// </summary>
	void PonerJugadorEnPuntoAleatorio(){
		// obtener numero de random para poner al footballer
		puntoTiro = Random.Range(0,9); 
		
		// if the value is equal to the anterior we redo it
		if(puntoTiro == AnteriorPuntoTiro){
			PonerJugadorEnPuntoAleatorio();
			return;
		}
		
		// colocar al footballer en la posición y en la rotación del punto random de falta
		puntoTiroDelantero.transform.position = puntosFaltas[puntoTiro].position;
		puntoTiroDelantero.transform.rotation = puntosFaltas[puntoTiro].rotation;

		// guardar el valor de la última coordenada
		AnteriorPuntoTiro = puntoTiro;

		// we save random point only for championship
		if(!GameManager.instance.isTraining && modoJuego == GameManager.ESceneType.Shtr_Freekicks){
			TournamentManager.instance.puntoFaltaRonda =  puntoTiro;
		}
	}

	/// <summary>
	/// Coloca la barrera en posición aleatoria
	/// </summary>
	void ColocaBarreraAleatoria(){
		// obtener numero random para las barreras
		int numeroBarreras = Random.Range(2,3);

		// save the number only for championship
		if(!GameManager.instance.isTraining && modoJuego == GameManager.ESceneType.Shtr_Freekicks){
			TournamentManager.instance.numeroBarrerasRonda =  numeroBarreras;
		}
		
		// obtener posición para la barrera y colocar barrera
		// recoger coordenadas del punto de instancia y su rotacion
		Vector3 puntoInstancia = puntosFaltas[puntoTiro].Find("Barrera").position;
		Vector3 rotacionOriginalPuntoInstancia = puntosFaltas[puntoTiro].Find("Barrera").rotation.eulerAngles;

		// if it is the same point, we don change
		if(puntoTiro != AnteriorPuntoBarrera){

			if( modoJuego == GameManager.ESceneType.Shtr_Freekicks || modoJuego == GameManager.ESceneType.Shtr_Penalty ){
				// Players 1 to 3 of the match fill the barrier, so each match needs at least 4
				// players.
				int playerId_1 = TournamentManager.instance.datosTorneoActual.matches[TournamentManager.instance.partidoTorneo].players[1].playerLookId;    
				int playerId_2 = TournamentManager.instance.datosTorneoActual.matches[TournamentManager.instance.partidoTorneo].players[2].playerLookId;    
				int playerId_3 = TournamentManager.instance.datosTorneoActual.matches[TournamentManager.instance.partidoTorneo].players[3].playerLookId;
				
				BarreraManager.instance.BarrierChangeHair(0,playerId_1);
				BarreraManager.instance.BarrierChangeHair(1,playerId_2);
				BarreraManager.instance.BarrierChangeHair(2,playerId_3);
			}	
			else{
				BarreraManager.instance.BarrierChangeHair();	
			}		
		}

		AnteriorPuntoBarrera = puntoTiro;

		// ordenar barrera aleatoria
		BarreraManager.instance.ColocarBarreraEnPosicion(puntoInstancia, rotacionOriginalPuntoInstancia, numeroBarreras);
	}

	/// <summary>
	/// Detecta el tipo de chute que realizara el jugador, en base
	/// a la fuerza del chute, la rotacion del chute y la direccion
	/// </summary> 
	/// <param name="fuerza">"multiplicadorFChute"</param>
	/// <param name="efecto">"v_CorreccionChute"</param>
	/// <param name="direccion">"v_DireccionChute.x"</param>
	private ETipoChute DetectaTipoChute( float fuerza, Vector3 efecto, float direccion ){
		// Example: in free kicks f_ChuteMax is 30, so any force under 10 counts as slow. In
		// penalties the cut-off is 20/3, which is about 6.67. Since the force is never below
		// f_chuteMin (11 or 20), this first branch never triggers in the shown modes.
		if( fuerza < f_ChuteMax / 3f )
			return ETipoChute.lento;
		else if( efecto.magnitude > 0.5f )
			if(modoJuego != GameManager.ESceneType.Shtr_Freekicks && modoJuego != GameManager.ESceneType.Shtr_FreekicksTrain)
				return ETipoChute.conEfecto;
			else
				return ETipoChute.rapido;
		else if( direccion < coordXMaxPorteria / 3f )
			return ETipoChute.lento;
		else
			return ETipoChute.rapido;
	}
	
	/// <summary>
	/// Devolver el valor calculado para determinar si hay gol o no
	/// </summary> 
	private bool Melaparo( int ronda, int calidadDisparo ){
		// Worked example: round 4 gives min_Fijo = 15 + 4*3 = 27, with jitter of ±2 (horquilla =
		// 4/2), so the save threshold falls in about 25..29. From round 20 on, min_Fijo stays at
		// 75.
		float granHorquilla = 3;// mayor 		   	 	= 	1/3
		float min_Fijo;// Dificultad fija
		float horquilla = ronda / 2f;
		float readyToMelaparo;
		
		// A partir de X preparamos el chute a nivel maximo
		if( ronda >= 20 ){
			// comprobar si melaparón va fijo (si es en modo torneo)
			min_Fijo = 75;
		}
		else{
			// comprobar si melaparón va fijo (si es en modo torneo)
			min_Fijo = 15 + ( ronda * granHorquilla );
		}

		// Outside training, each tournament match adds 2 more points, so match 3 raises the
		// threshold by 6.
		if(!GameManager.instance.isTraining){
			min_Fijo += TournamentManager.instance.partidoTorneo * 2;
		}

		// guarda cálculo vívido
		readyToMelaparo = min_Fijo + Random.Range( -horquilla, horquilla );
		
		// Recogemos aleatorio del 0 al 100 del melaparo que se evalua
		float aleatorioMelaparo = Random.Range( 0f, 100f );
		float aleatorioPenaltis = Random.Range( 0f, 100f );
		
		// parada maxima con poca probabilidad
		if( calidadDisparo >= 95 && aleatorioMelaparo <= 1 || aleatorioMelaparo <= 5 ){
			readyToMelaparo = 100;
		}
		
		// A separate 5 percent roll zeroes the threshold, so any shot with quality of at least 0
		// beats the keeper. This only applies when the forced save above did not fire.
		if( readyToMelaparo != 100 && 5 >= aleatorioPenaltis ){
			readyToMelaparo = 0;
		}
	
		string s_melaparo;
		
		if(readyToMelaparo >= 100){
			s_melaparo = "MÁXIMA";
		}
		else if(readyToMelaparo == 0){
			s_melaparo = "MÍNIMA";
		}
		else{
			s_melaparo = readyToMelaparo.ToString();
		}

		// A save happens only when the threshold is strictly above the quality, so equal values
		// count as a goal.
		if( readyToMelaparo > calidadDisparo ){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Devolver las coordenadas normalizadas, es decir, a partir de meter un valor máximo, devolver la posición según este máximo: de 0 a 1
	/// </summary> 
	private Vector2 CoordenadasNormalizadasPorteria( Vector2 v_World ){
		float v_Norm_X = 0f;
		float v_Norm_Y = 0f;

		float v_World_X = v_World.x;
		float v_World_Y = v_World.y;

		// X is clamped to ±3 but divided by 3.555, so the normalized x never exceeds about ±0.84.
		// Y is clamped to 0..2.45 and divided by 2.45, giving 0..1.
		if(v_World_X > 3f){
			v_World_X = 3f;
		}
		if(v_World_X < -3f){
			v_World_X = -3f;
		}
		if(v_World_Y > 2.45f){
			v_World_Y = 2.45f;
		}
		if(v_World_Y < 0f){
			v_World_Y = 0f;
		}

		v_Norm_X = v_World_X / coordXMaxPorteria;
		v_Norm_Y = v_World_Y / coordYMaxPorteria;
		
		return new Vector2(v_Norm_X,v_Norm_Y);
	}

	/// <summary>
	/// Tiempo para apuntar; cuando el tiempo se cumple se realiza el chute
	/// </summary>
	IEnumerator TiempoApuntar(float segundos){
		tiempoApuntarIniciado = true;

		// defino numeros steps del contador y texturas del mismo
		float numSteps = segundos / 0.01f;
		float texStep = 0.32f / numSteps;
		float texOffset = 0.68f;
		float texOffsetTemp = texOffset;
		float stepsDone = 0;

		// creo booleanos para sonido Fx
		bool primerClick = false;
		bool segundoClick = false;
		
		// defino texturas de inicio del contador
		mallaFlecha.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(0f,texOffset));
		
		// The loop counts as if each yield took exactly 0.01s. Frame timing stretches the real
		// wait, so the aim time is a minimum.
		for(float t = segundos; t > 0f; t -= 0.01f){
			
			texOffsetTemp -= texStep;
			// This writes texOffset and not texOffsetTemp, so the mask only jumps at the one-third
			// and two-thirds clicks. It does not slide on every step.
			mallaFlecha.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(0f,texOffset));

			stepsDone++;
			
			if(!primerClick && (stepsDone > numSteps/3)){
				primerClick = true;
				if(AudioManager.instance.activoSonido)
					AudioManager.instance.PlayFX(8);

				texOffset = texOffsetTemp;
			}
			
			if(!segundoClick && (stepsDone > (numSteps/3)*2)){
				segundoClick = true;
				if(AudioManager.instance.activoSonido)
					AudioManager.instance.PlayFX(8);

				texOffset = texOffsetTemp;
			}

			yield return pointZeroOneSecondsWait;
		}
		
		yield return new WaitForEndOfFrame();
		
		texOffset = texOffsetTemp;
		
		// llamamos al disparo con los datos de dirección calculada, cuanto aprieta el jugador en segundos y las coordenadas que aprieta los cursores
		IniciarChute( v_DireccionChute);
		state = st_VER_CHUTE;
	}
	#endregion
	

	#region others
	IEnumerator MuestraRecords(){
		if(AudioManager.instance != null){
			AudioManager.instance.SetVolume( 1f, 101, true );
		}

		if( AudioManager.instance.activoSonido == true ){
			AudioManager.instance.PlayFX(11);
		}

		// put literals and texts before of the show it
		canvasRecords.transform.Find("RecordsWindow/Header/HeaderText").gameObject.GetComponent<UnityEngine.UI.Text>().text = LanguageManager.instance.IdiomaKey("#score");
		canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsTitle").gameObject.GetComponent<UnityEngine.UI.Text>().text = LanguageManager.instance.IdiomaKey("#goals");
		canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsTitle").gameObject.GetComponent<UnityEngine.UI.Text>().text = LanguageManager.instance.IdiomaKey("#points");

		// get texts reference
		UnityEngine.UI.Text roundTitleText = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsTitle").gameObject.GetComponent<UnityEngine.UI.Text>();
		roundTitleText.text = LanguageManager.instance.IdiomaKey("#goals");
		UnityEngine.UI.Text roundText = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsActualNumber").gameObject.GetComponent<UnityEngine.UI.Text>();
		GameObject recordRoundGameObj = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsNewRecordText").gameObject;
		UnityEngine.UI.Text recordRoundText = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsRecordLabel/RoundsRecordNumber").gameObject.GetComponent<UnityEngine.UI.Text>();

		UnityEngine.UI.Text pointsText = canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsActualNumber").gameObject.GetComponent<UnityEngine.UI.Text>();
		GameObject recordPointsGameObj = canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsNewRecordText").gameObject;
		UnityEngine.UI.Text recordPointsText = canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsRecordLabel/PointsRecordNumber").gameObject.GetComponent<UnityEngine.UI.Text>();

		GameObject confetiRecord = canvasRecords.transform.Find("Particle_confeti").gameObject;

		GameObject buttonRecord = canvasRecords.transform.Find("RecordsWindow/AcceptButton").gameObject;

		
		// defino flags de nuevo record
		bool isRoundRecord = false;
		bool isPointsRecord = false;

		// definir variables enteras comparadoras
		int roundInt;
		int pointsInt;
		
		int roundRecordInt;
		int pointsRecordInt;

		// load record data
		if( modoJuego == GameManager.ESceneType.Shtr_PenaltyTrain){
			// comprobamos si existen records en pc registrada
			if(!PlayerPrefs.HasKey("recordRondaDelanteroPenalty")){
				PlayerPrefs.SetInt("recordRondaDelanteroPenalty",0);
			}
			if(!PlayerPrefs.HasKey("recordPuntuacionDelanteroPenalty")){
				PlayerPrefs.SetInt("recordPuntuacionDelanteroPenalty",0);
			}
			// load from player prefs
			roundInt = PlayerPrefs.GetInt("rondaDelanteroPenalty");
			// The stored value is the next round number, so subtracting 1 gives the goals scored.
			roundInt -= 1;
			pointsInt = PlayerPrefs.GetInt("puntuacionDelanteroPenalty");

			roundRecordInt = PlayerPrefs.GetInt("recordRondaDelanteroPenalty");
			pointsRecordInt = PlayerPrefs.GetInt("recordPuntuacionDelanteroPenalty");

		}
		else{
			// comprobamos si existen records en pc registrada
			if(!PlayerPrefs.HasKey("recordRondaDelanteroFreekicks")){
				PlayerPrefs.SetInt("recordRondaDelanteroFreekicks",0);
			}
			if(!PlayerPrefs.HasKey("recordPuntuacionDelanteroFreekicks")){
				PlayerPrefs.SetInt("recordPuntuacionDelanteroFreekicks",0);
			}

			// load from player prefs
			roundInt = PlayerPrefs.GetInt("rondaDelanteroFreekicks");
			roundInt -= 1;
			// This key is spelled "Freekikcs", unlike the "Freekicks" keys cleared and compared
			// elsewhere.
			pointsInt = PlayerPrefs.GetInt("puntuacionDelanteroFreekikcs");

			roundRecordInt = PlayerPrefs.GetInt("recordRondaDelanteroFreekicks");
			pointsRecordInt = PlayerPrefs.GetInt("recordPuntuacionDelanteroFreekicks");
		}
		// preparar records por si los hay y poner objetos falsos
		recordRoundGameObj.SetActive(false);
		recordPointsGameObj.SetActive(false);
		confetiRecord.SetActive(false);
		buttonRecord.SetActive(false);

		// definimos datos para mostrar
		roundText.text = roundInt.ToString();
		pointsText.text = pointsInt.ToString();
		recordRoundText.text = roundRecordInt.ToString();
		recordPointsText.text = pointsRecordInt.ToString();

		// activate text fields
		recordRoundText.gameObject.transform.parent.gameObject.SetActive(true);
		recordPointsText.gameObject.transform.parent.gameObject.SetActive(true);
		

		isRoundRecord = false;
		isPointsRecord = false;

		// comprobar rondas
		if(roundInt > roundRecordInt){
			isRoundRecord = true;
			recordRoundText.gameObject.transform.parent.gameObject.SetActive(false);
			recordRoundGameObj.SetActive(true);
			
			// show confetti
			if(!confetiRecord.activeSelf){
				confetiRecord.SetActive(true);
			}

			// save new record
			if( modoJuego == GameManager.ESceneType.Shtr_PenaltyTrain ){
				PlayerPrefs.SetInt("recordRondaDelanteroPenalty",roundInt);
			}
			else{
				PlayerPrefs.SetInt("recordRondaDelanteroFreekicks",roundInt);
			}
		}

		// comprobar puntos
		if(pointsInt > pointsRecordInt){
			isPointsRecord = true;
			recordPointsGameObj.SetActive(true);
			
			// show confetti
			if(!confetiRecord.activeSelf){
				confetiRecord.SetActive(true);
			}

			// show record
			recordPointsText.gameObject.transform.parent.gameObject.SetActive(false);
			// save new record
			if( modoJuego == GameManager.ESceneType.Shtr_PenaltyTrain ){
				PlayerPrefs.SetInt("recordPuntuacionDelanteroPenalty",pointsInt);
			}
			else{
				PlayerPrefs.SetInt("recordPuntuacionDelanteroFreekicks",pointsInt);
			}
		}

		// if we have new record play effect
		if(isRoundRecord || isPointsRecord){
			if(AudioManager.instance.activoSonido){
				AudioManager.instance.PlayFX(12);
			}
		}

		// show record window
		canvasRecords.SetActive(true);

		yield return twoSecondsWait;

		// hide text contar of rounds and clenn all
		textoNumRonda.gameObject.SetActive(true);
		textoNumRonda.transform.parent.gameObject.SetActive(true);
		ScoreManager.instance.textoPuntuacion.gameObject.SetActive(true);
		
		// if we have new record wait for the player affirmation. else wait and restart points
		if(isRoundRecord || isPointsRecord){
			// active reticle for click in button
			canvasCursorMenu.SetActive(true);
			buttonRecord.SetActive(true);
		}
		else{
			// inicial state
			canvasRecords.SetActive(false);

			yield return oneSecondWait;

			// Adding the negated score sets the total to zero through the same path that updates
			// the display.
			ScoreManager.instance.SumarPuntuacion( ScoreManager.instance.puntuacion * -1);
			state = st_PREPARAR_CHUTE;
		}

		// wait for the user clic in canvasRecords
	}

	#region OVRtools
	private void AsignaSegunSistemaVR( string path ){
		// in OVR we have other components
		timerEspera = puntoTiroDelantero.transform.Find( path + "CanvasHead/PanelEsperar/Timer" ).gameObject.GetComponent<Image>(); 

		// in cardBoard we have two objects in this way
		canvasEspera = puntoTiroDelantero.transform.Find( path + "CanvasHead/PanelEsperar" ).gameObject;
		canvasCursorMenu = puntoTiroDelantero.transform.Find( path + "CanvasHead/PuntoCursor" ).gameObject;

		// in OVR and CradBoard this is the same
		cursorPorteria = puntoTiroDelantero.transform.Find( path + "Cursores/cursorPorteria" ).gameObject;
		cursorFlecha = puntoTiroDelantero.transform.Find( path + "Cursores/cursorFlecha" ).gameObject;
	}
	#endregion

	/// <summary>
	/// Aumenta el último valor del torneo
	/// </summary>
	private void AumentarTorneo(){
		TorneoManager.partido++;

		// Using > lets partido reach maxPartidos before it wraps to 0. jugador wraps at
		// maxJugadores.
		if(TorneoManager.partido > TorneoManager.maxPartidos){
			TorneoManager.partido = 0;
			TorneoManager.jugador++;

			if(TorneoManager.jugador >= TorneoManager.maxJugadores){
				TorneoManager.jugador = 0;
			}
		}
	}
	#endregion
	#endregion

	#region debug
	/// <summary>
	/// This only builds and logs the state name. Unknown values log just the prefix.
	/// </summary>
	private void DebugEstado() {
		string log = "Delantero - ";
		
		switch(state){
			case st_NULL:
				log += "st_NULL";
				break;
			case st_MIRANDO_MENU:
				log += "st_MIRANDO_MENU";
				break;
			case st_PRECARGA:
				log += "st_PRECARGA";				
				break;
			case st_PREPARAR_CHUTE:
				log += "st_PREPARAR_CHUTE";
				break;
			case st_APUNTAR:
				log += "st_APUNTAR";
				break;
			case st_VER_CHUTE:
				log += "st_VER_CHUTE";				
				break;
			case st_LIMPIAR_CAMPO:
				log += "st_LIMPIAR_CAMPO";
				break;
			case st_MOSTRAR_RECORDS:
				log += "st_MOSTRAR_RECORDS";
				break;
			case st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE:
				log += "st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE";
            	break;
			case st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE:
				log += "st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE";
            	break;
			case st_CARGA_ESCENA_PORTERO:
				log += "st_CARGA_ESCENA_PORTERO";
            	break;
			case st_COMENTARISTA:
				log += "st_COMENTARISTA";
            	break;
		}
		
		Debug.Log(log);
		log = string.Empty;
	}	
	#endregion
}
