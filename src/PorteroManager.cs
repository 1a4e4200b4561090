/*
 * Runs one goalkeeper session as a state machine that Update polls each frame, running the entry
 * work of each state once behind a boolean flag that the next state in the cycle clears. A session
 * starts in preload (InicializarPorteroManager, then WaitForLoad) and moves to preparation, where
 * PrepararChute picks a shooter, spawns the ball and sets the aim targets. It then moves to the
 * kick state, where IniciarAnimacionJugador starts the Chute coroutine, and Chute hands direction
 * and speed to FixedUpdate, which launches the ball through Shoot_FK and keeps curling it. Play
 * ends when the training timeout or any other writer of the public state field selects cleanup,
 * and LimpiarCampo then returns to preparation or opens the records screen. The static instance
 * and the public state, rondas and gameOver fields are the points through which other components
 * can drive it.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour whose fields are mostly scene references set in the inspector, plus counters and
/// one-shot flags shared by Update, FixedUpdate and the coroutines; Awake publishes the most
/// recently awakened one as instance.
/// </summary>
public class PorteroManager : MonoBehaviour
{
	// CONTROL DE ESTADO
	public const int st_NULL                                   = -1;
	/// <summary>
	/// State codes held in state. Update switches on them; st_NULL (-1) is an idle code whose case
	/// only clears two transition flags, and a value outside these ten falls through the switch
	/// with no effect.
	/// </summary>
	public const int st_PRECARGA                               = 0;
	public const int st_PREPARACION                            = 1;
	public const int st_CHUTE                                  = 2;
	public const int st_JUEGO                                  = 3; 
	public const int st_LIMPIAR_CAMPO                          = 4;
	public const int st_MOSTRAR_RECORDS                        = 5;
	public const int st_CARGA_ESCENA_DELANTERO                 = 6;
	public const int st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE      = 7;
	public const int st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE     = 8;
	public const int st_COMENTARISTA                           = 9;

    // DEBUG
    bool                    debug_PelotaSuperLenta         = false;

    //VARIABLES DE CONFIGURACION DE LA SCENA
    [HideInInspector]
    public int              rondas                         = 0;
	/// <summary>
	/// Read by LimpiarCampo, which opens the records screen when this is set and a nonzero score is
	/// saved; entering preparation clears it.
	/// </summary>
	[HideInInspector]
    public bool             gameOver                       = false;

	public int              paradasParaSiguienteRonda      = 3;
	[HideInInspector]
    public int              paradasTotales                 = 0;
    [HideInInspector]
    public GameManager.ESceneType modoJuego;

    /// <summary>
    /// Index into lanzadores that replaces the chosen shooter whenever
    /// DebugManager.debug_ForzarMismoLanzador is on; it must be below lanzadores.Count.
    /// </summary>
    public int              debug_IndexLanzadorForzado     = 6;
    public int              porcentajePelotaNeutra         = 95;
    /// <summary>
    /// Percent chance of spawning pelotaBuena in training. Random.Range(0, 100) returns 0 to 99 and
    /// a roll of at least 100 - 5 = 95 picks the good ball, so 5 of the 100 outcomes win; with 0 no
    /// roll qualifies. Tournament play always spawns pelotaNeutra.
    /// </summary>
    public int              porcentajePelotaBuena          = 5;

    [HideInInspector]
    public int              golesJugador     = 0;

    [HideInInspector]
    public int              golesOponente    = 0;


    //GENERAL
    //---------------------------------------------------------------------------------------
    public static PorteroManager    instance                  = null;
    //---------------------------------------------------------------------------------------
    public int                      paradasSeguidas           = 0;
    //---------------------------------------------------------------------------------------
    public GameObject       rondaGObj                             = null;
    public Text  rondaTxt                                         = null;
    //---------------------------------------------------------------------------------------
    public Material           skyTraining                          = null;
    public Material           skyChampionship                      = null;
	/// <summary>
	/// Records panel opened by MuestraRecords, which looks up the RecordsWindow children,
	/// AcceptButton and Particle_confeti by path, so those must exist under it.
	/// </summary>
	public GameObject        canvasRecords                        = null;
    public GameObject canvasResultadosTorneos              = null;
    //VARIABLE PARA EL CONTROL DE LA MAQUINA DE ESTADOS
    public int                      state;

    //VARIABLES PARA EL CONTROL DEL CHUTE EN EL PENALTI
    //---------------------------------------------------------------------------------------
    public bool                     aplicarFCorreccion                      = false;
    /// <summary>
    /// alturaX, alturaY and efectoX are only read by this class, after the shooter's
    /// ParametrosChute.GeneraDatosChute has run: they place objetivoAltura and objetivoEfecto for
    /// penalties and for free-kick types 21 and up.
    /// </summary>
    public float                    alturaX                                 = 0;
    public float                    alturaY                                 = 0;
    public float                    efectoX                                 = 0;
    public float                    multiplicadorCorreccion;
    //---------------------------------------------------------------------------------------

    //VARIABLES QUE CONTROLAN LA PROGRESIÓN DEL JUEGO
    //---------------------------------------------------------------------------------------
    float                           slowShotTime                            = 1.59999f;
    /// <summary>
    /// Seconds from the start of the shooter's clip to the kick, one per clip family.
    /// IniciarAnimacionJugador matches them by clip name, slowShotTime is its fallback, and
    /// InicializarPorteroManager restores these same values on every start.
    /// </summary>
    float                           fastShotTime                            = 1.2f;
    float                           paradinhaShotTime                       = 1.96672f;
    float                           pieCambiadoShotTime                     = 1.033333f;
    float                           rabonaShotTime                          = 1.1333f;
    float                           panenkaShotTime                         = 1.1f;

    public float                    intervalo                               = 1.5f;
    public float                    velocidadPelotaParada                   = 0.5f;

    public Image                    timerEspera                             = null;
    /// <summary>
    /// Direction of the extra force added by CorregirPelota, which scales it by half the ball's
    /// current speed.
    /// </summary>
    public Vector3                  v_Correccion                            = Vector3.zero;
    //---------------------------------------------------------------------------------------


    //VARIABLES DE LOS ELEMENTOS CON LOS QUE INTERACTUAMOS
    //---------------------------------------------------------------------------------------
    public GameObject               pelotaNeutra                       = null;
    public GameObject               pelotaBuena                        = null;
    //---------------------------------------------------------------------------------------
    public GameObject               redPorteria                        = null;
    //---------------------------------------------------------------------------------------
    public GameObject               cursorMenu                          = null;
	//---------------------------------------------------------------------------------------
    public GameObject               objetivoAltura                      = null;
    /// <summary>
    /// objetivoAltura is the aim point the ball is launched toward. objetivoEfecto minus
    /// objetivoPorteria is the curl force FixedUpdate adds on every physics step, so moving
    /// objetivoEfecto further from objetivoPorteria bends the ball more.
    /// </summary>
    public GameObject               objetivoPorteria                    = null;
    public GameObject               objetivoEfecto                      = null;
    //---------------------------------------------------------------------------------------
    public GameObject               lanzadorPenalti                     = null;
    //---------------------------------------------------------------------------------------
    public GameObject               objetoCalidad                       = null;
	//---------------------------------------------------------------------------------------
	public GameObject               renderMenuObj                       = null;
	//---------------------------------------------------------------------------------------
	public GameObject               EstadioPracticas                    = null;
	public GameObject               EstadioCampeonato                   = null;
	/// <summary>
	/// The scoreboards are switched by mode during initialization; the practice one must contain
	/// Puntuacion/Panel/Puntos and Puntuacion/Panel/Contextual.
	/// </summary>
	public GameObject               MarcadorPracticas                   = null;
	public GameObject               MarcadorCampeonato                  = null;
	//---------------------------------------------------------------------------------------

	//---------------------------------------------------------------------------------------
	public GameObject[]             shooterFootsteps                    = null;
	public GameObject[]             barrierFootsteps                    = null;
	//---------------------------------------------------------------------------------------
	//De las manos cinemáticas
	public Transform                guantesMain                         = null;
	/// <summary>
	/// Both are reparented under the camera rig's Head during initialization, with handsCenter
	/// placed 5.79 units ahead, so they follow the view.
	/// </summary>
	public Transform                handsCenter                         = null;
    //---------------------------------------------------------------------------------------
    //QUE TAN CERCA EN EL BLANCO
    public float                    dificultad                          = 0;
    /// <summary>
    /// dificultad, declared just above, is added to a 0.6 base time scale in training and capped at
    /// 1, so 0.25 gives 0.85 and anything from 0.4 up plays at full speed.
    /// </summary>
    public float                    dificultadAumento                   = 0.02f;
	//---------------------------------------------------------------------------------------
	public GameObject               Jugador                             = null;
    /// <summary>
    /// Free-kick shooter spots selected by lanzadorIndex. The tournament mapping reaches index 7,
    /// so it needs at least eight entries; each entry needs a ParametrosChute to shoot and a child
    /// named Barrera for the wall.
    /// </summary>
    public List<GameObject>         lanzadores                          = new List<GameObject>();
    public List<GameObject>         barreras                            = new List<GameObject>();
    //---------------------------------------------------------------------------------------
    public bool                     juegoConBarrera                     = false;
	//---------------------------------------------------------------------------------------
	public bool						aplicarFuerzasChute					= false;
	/// <summary>
	/// Set by Chute from the shot strength and used by Shoot_FK as the launch speed;
	/// aplicarFuerzasChute, just above, is the gate FixedUpdate checks before launching or curling.
	/// </summary>
	public float					multiplicadorFChute					= 5;
	//---------------------------------------------------------------------------------------
	public PelotaPuntoTiempo		pelotaPyT							= null;
	//---------------------------------------------------------------------------------------
	public Transform				ClothCollision						= null;
	//---------------------------------------------------------------------------------------
	public int						puntos								= 0;
	public int						vecesSeguidasQueBloqueo				= 0;
	public int						puntosBase							= 100;
	public int						puntosExtraPorRonda					= 50;
	//---------------------------------------------------------------------------------------
	//textCap
	public Text 					mensageText                         = null;
	//textEfx
	public CanvasGroup				efxmsgText                          = null;
	//---------------------------------------------------------------------------------------
    //textCap_OVR
    public Text                     mensageText_OVR                     = null;
    //textEfx_OVR
    public CanvasGroup              efxmsgText_OVR                      = null;

    //FLAGS PARA LAS DIFERTENTES MAQUINAS DE ESTADOS
    //---------------------------------------------------------------------------------------
    public bool				        preparacionIniciada                = false;
	/// <summary>
	/// One-shot guards: each is set when its state's work starts and cleared by the next state in
	/// the cycle (preparation by the kick state, kick by play, cleanup and records by preparation),
	/// so re-entering a state runs its work again.
	/// </summary>
	public bool				        chuteIniciado                      = false;
    public bool 			        limpiezaCampoIniciada              = false;
	public GameObject				pelotaInstancia					   = null;
	public bool				        muestraRecordsIniciada             = false;
    public Transform                peloAnim                           = null;
    /// <summary>
    /// State that st_COMENTARISTA switches to on its first frame; it has to be set before state
    /// becomes st_COMENTARISTA.
    /// </summary>
    public int                      nextTournamentState;
    //---------------------------------------------------------------------------------------
    //VARIABLES DE USO INTERNO EN LA CLASE
    //---------------------------------------------------------------------------------------
    Vector3                         lanzadorPosition                   = Vector3.zero;
	/// <summary>
	/// Pose of the chosen free-kick shooter, with the position 0.195 lower than the shooter's; the
	/// ball spawns and the player model stands here.
	/// </summary>
	Quaternion                      lanzadorRotation                   = Quaternion.identity;
	//---------------------------------------------------------------------------------------
	GameObject                      textoPuntos,
                                    textoContext                      = null;
    //---------------------------------------------------------------------------------------
    private Rigidbody               rigidbodyComponent                  = null;
    /// <summary>
    /// Curl force added on every physics step after launch; Shoot_FK copies it from
    /// v_CorreccionChute.
    /// </summary>
    Vector3 effectForce                                                 = Vector3.zero;
    /// <summary>
    /// v_DireccionChute is the unit vector from the ball to objetivoAltura and v_CorreccionChute is
    /// objetivoEfecto minus objetivoPorteria, both computed by Chute just before launch.
    /// </summary>
    private Vector3 v_DireccionChute, v_CorreccionChute;

    //RUTINAS
    //---------------------------------------------------------------------------------------
    Coroutine                        corutinaPreparacion                = null,
                                     c_muestraRecords                   = null,
                                     timeOut                            = null;

    //---------------------------------------------------------------------------------------
    WaitForSeconds                  oneSecondWait                       = new WaitForSeconds(1);
    /// <summary>
    /// Each wait object is built once and reused for every yield instead of allocating a new one
    /// each time; all run on scaled time, so a Time.timeScale below 1 stretches them.
    /// </summary>
    WaitForSeconds                  twoSecondsWait                      = new WaitForSeconds(2);
    WaitForSeconds                  announcerWait                       = new WaitForSeconds(1.3f);
    WaitForSeconds                  halfSecondWait                      = new WaitForSeconds(0.5f);
    //---------------------------------------------------------------------------------------
    int                             ultimaRonda                         = -1;
    /// <summary>
    /// Round for which instanciarBarrera last rolled a wall size; -1 until the first wall.
    /// </summary>
    int                             ultimaRondaBarrera                  = -1;
    /// <summary>
    /// Delay in Chute before the shooter's clip starts: 2 s on the first shot of a round, 0.3 s on
    /// repeat shots within a training round. AnimarBarrera includes it in its own wait.
    /// </summary>
    float                           tiempoEntreRondas                   = 2;

    /// <summary>
    /// Shooter of the previous round; a new training round rerolls until the pick differs from it.
    /// </summary>
    int                             lanzadorIndexPrevio                 = -1 ;
    /// <summary>
    /// When true, the shooter index and wall size come from DebugposicionIndex and
    /// DebugposicionBarrera instead of the random rules; initialization sets it back to false.
    /// </summary>
    bool							DebugPosicion						= false;
	int								DebugposicionBarrera				= 0;
	int								DebugposicionIndex                  = 0;
	int								DebugRandomIndex					= 0;
	/// <summary>
	/// Chosen free-kick shooter; it selects the entry in lanzadores and the target table in
	/// CalculaElchute.
	/// </summary>
	int                             lanzadorIndex                       = 0;
    float                           fuerzaCorreccion                    = 0;
    /// <summary>
    /// True while a launch is still owed to the ball; Chute sets it and Shoot_FK clears it.
    /// </summary>
    bool                            lanzamientoPendiente                = true;
    /// <summary>
    /// Set by Shoot_FK so FixedUpdate keeps adding curl, spin and scale change to the ball.
    /// </summary>
    bool                            addEffectForce                      = false;
    /// <summary>
    /// Shot strength: CalculaElchute sets it for wall shots and QueLaFuerzaMeAcompanye for
    /// penalties; below 30 selects the slow run-up clip, and it becomes the launch speed.
    /// </summary>
    float                           fuerza                              = 0;
    //---------------------------------------------------------------------------------------
    int                             ultimoChuteID                       = -1;
    /// <summary>
    /// Wall size for the current shot; CalculaElchute narrows the kick types when it is 2 or 3.
    /// </summary>
    int                             numeroDeJugadoresEnLaBarrera        = 0;
    int                             numeroJugadoresEnBarreraEnEstaRonda = 0;
    int                             rondaBarrera                        = -1;
    int                             i                                   = 0;

    /// <summary>
    /// Guards for the two tournament result screens, reset by initialization.
    /// </summary>
    bool                            muestraResultadosOfflineIniciada    = false;
    bool                            muestraFelicidadesOfflineIniciada   = false;
    bool                            flagCambioEscena                    = false;

    /// <summary>
    /// Variables de control para la animación de la transición a delantero.
    /// </summary>
    float               jugadorAnimationTimeToEnd                       = 0;
    /// <summary>
    /// Set by st_COMENTARISTA; the results, congratulations and striker-scene states wait for it
    /// before acting.
    /// </summary>
    bool                voicePlayed                                     = false;
    bool                asyncSceneCalled                                = false;
    /// <summary>
    /// Set once the results screen or the striker-scene fade has fired, so that it fires only once.
    /// </summary>
    bool                voiceEnded                                      = false;
    bool                porteroManagerInicializado                      = false;
    /// <summary>
    /// Reentrancy guard: true from the start of InicializarPorteroManager until WaitForLoad
    /// switches to preparation.
    /// </summary>
    bool                inicializandose                                 = false;
    bool                announcerCoroutineInitiated                     = false;
    /// <summary>
    /// Set when the voice has stopped or AnnouncerCoroutine's 1.3 s wait ends, whichever comes
    /// first; st_NULL clears it.
    /// </summary>
    bool                canTransitionScenes                             = false;
    #region MONO
    void Awake()
	{
		// Assigned in Awake because every Awake of the loaded scene runs before any Start, so
		// components reading PorteroManager.instance from Start find it.
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// Start only selects preload; the actual setup runs from Update.
		state = st_PRECARGA;
	}

	// Update is called once per frame
	void Update ()
	{
        // Outside the records, results, congratulations and preload screens, the gaze cursor
        // follows whether renderMenuObj is visible to a camera: when it leaves view the pointer
        // timer is stopped and the cursor hidden, and the cursor returns when it is visible again.
        // The activeSelf checks keep SetActive and ApagarTimer from being called every frame.
        if (state != st_MOSTRAR_RECORDS && state != st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE && state != st_PRECARGA && state != st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE)
        {
            if (!renderMenuObj.GetComponent<Renderer>().isVisible)
            {
                if (cursorMenu.activeSelf)
                {
                    PointerManager.instance.ApagarTimer();
                    cursorMenu.SetActive(false);
                }
            }
            else
            {
                if (!cursorMenu.activeSelf)
                {
                    cursorMenu.SetActive(true);
                }
            }
        }
		switch( state )
		{
			// Idle state reached once a scene change has been started; clearing these two flags
			// lets a later st_CARGA_ESCENA_DELANTERO run its wait from scratch.
			case st_NULL:
                if (canTransitionScenes)
                {
                    canTransitionScenes = false;
                }
                if (announcerCoroutineInitiated)
                {
                    announcerCoroutineInitiated = false;
                }
				break;

            case st_PRECARGA:

                // InicializarPorteroManager sets porteroManagerInicializado back to false, so
                // during WaitForLoad's half second this branch calls it again each frame; those
                // calls return at once because inicializandose is still true.
                if (!porteroManagerInicializado)
                {
                    porteroManagerInicializado = true;
                    InicializarPorteroManager();
                }

                break;

			case st_PREPARACION:
                // Clears the flags of the states that lead here (game over, records, cleanup)
                // before the next shot. PrepararChute normally switches state to st_CHUTE before
                // returning, so this case usually lasts a single frame.
                if (gameOver)
                {
                    gameOver = false;
                }
                if (muestraRecordsIniciada)
				{
					muestraRecordsIniciada = false;	
				}

				if (limpiezaCampoIniciada) 
				{
					limpiezaCampoIniciada = false;
				}

				if (!preparacionIniciada)
				{
					preparacionIniciada = true;
                    PrepararChute();
				}
				break;

			case st_CHUTE:
				// Clearing preparacionIniciada here is what lets the next pass through preparation
				// build a new shot.
				if (preparacionIniciada) 
				{
					preparacionIniciada = false;
				}

				// IniciarAnimacionJugador starts the Chute coroutine, which also sets
				// chuteIniciado; the flag stays set until play begins.
				if (!chuteIniciado)
				{				
					chuteIniciado = true;

                    IniciarAnimacionJugador(pelotaInstancia);
                }
				break;

			case st_JUEGO:
                // Play does no per-frame work here; it ends when IniciarTimeOut or another writer
                // of state selects cleanup.
                if (chuteIniciado)
				{
					chuteIniciado = false;
				}
				
				break;

			case st_LIMPIAR_CAMPO:
				if (!limpiezaCampoIniciada)
				{
					limpiezaCampoIniciada = true;
                    // Stopping the pending timeout first keeps it from firing during the next shot
                    // and forcing a second cleanup; timeOut is only started in training.
                    StopCoroutine(timeOut);                        
                    StartCoroutine(LimpiarCampo());
				}

				break;

			case st_MOSTRAR_RECORDS:
				if (!muestraRecordsIniciada) 
				{
                    muestraRecordsIniciada = true;
                    // MuestraRecords returns to preparation by itself unless a new record was set.
                    c_muestraRecords = StartCoroutine (MuestraRecords());
				}

				break;
            case st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE:
                // Fires once the voice flagged by voicePlayed has stopped: voiceEnded and
                // muestraResultadosOfflineIniciada prevent repeats, and voicePlayed is reset
                // before MatchManager is told to show the results.
                if (voicePlayed && !muestraResultadosOfflineIniciada && !voiceEnded && !AudioManager.instance.IsVoicePlaying() )
                {
                    voiceEnded = true;
                    muestraResultadosOfflineIniciada = true;
                    voicePlayed = false;
                    MatchManager.instance.MuestraResultadosOfflineIniciada();
                }
                break;

            case st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE:
                // Same wait as the results screen, but only muestraFelicidadesOfflineIniciada
                // guards it; voicePlayed and voiceEnded are left as they are.
                if (voicePlayed && !muestraFelicidadesOfflineIniciada && !voiceEnded && !AudioManager.instance.IsVoicePlaying())
                {
                    muestraFelicidadesOfflineIniciada = true;
                    MatchManager.instance.MuestraFelicidadesOfflineIniciada();
                }
                break;
			
			case st_COMENTARISTA:
				// Sets voicePlayed and jumps to nextTournamentState in the same frame, so the
				// target state sees voicePlayed already true on its first frame; with
				// st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE as target, that state then waits for the
				// voice to stop.
				if (!voicePlayed)
				{
					voicePlayed = true;
					state = nextTournamentState;
				}
				break;
            case st_CARGA_ESCENA_DELANTERO:

                // With voicePlayed set, the fade starts at the earlier of the voice ending or
                // AnnouncerCoroutine's 1.3 s wait: a 3 s voice is cut over at 1.3 s, a 0.8 s voice
                // at about 0.8 s. Without it, MatchManager.SwapMode is called once through
                // flagCambioEscena. Both paths end in st_NULL.
                if (voicePlayed)
                {
                
                    if (!announcerCoroutineInitiated)
                    {
                        announcerCoroutineInitiated = true;
                        StartCoroutine(AnnouncerCoroutine());
                    }

                    if (!canTransitionScenes && !AudioManager.instance.IsVoicePlaying())
                    {
                        canTransitionScenes = true;
                    }

                    if (!voiceEnded && canTransitionScenes)
                    {
                        voiceEnded = true;
                        StartCoroutine(GameManager.instance.FadeIn(true, true));
                        state = st_NULL;
                    }

                }
                else
                {
                    if (!flagCambioEscena)
                    {
                        flagCambioEscena = true;
                        MatchManager.instance.SwapMode();
                        state = st_NULL;
                    }
                }  
                break;
		}

		if (DebugManager.debug_MostrarEstadoActivoPeloteo)
		{	
			switch (state) 
			{
				case st_PREPARACION: break;
				case st_CHUTE:       break;
				case st_JUEGO:       break;
				case st_LIMPIAR_CAMPO:break;
				case st_MOSTRAR_RECORDS: break;
			}
        }
    }

    /// <summary>
    /// Fallback timer for the striker-scene change: after 1.3 s it allows the transition even while
    /// the voice is still playing, but only if the state has not moved on in the meantime.
    /// </summary>
    IEnumerator AnnouncerCoroutine()
    {
        yield return announcerWait;
        if (state == st_CARGA_ESCENA_DELANTERO)
        {
            canTransitionScenes = true;
        }
    }

    void FixedUpdate()
    {
        // ClothCollision follows the ball every physics step and is parked at the world origin
        // when there is no ball.
        if(pelotaInstancia != null)
            ClothCollision.position = pelotaInstancia.transform.position;
        else
            ClothCollision.position = Vector3.zero;
        if (aplicarFuerzasChute)
        {
            if (lanzamientoPendiente)
            {               // Aplicar chute
                // Runs once per kick because Shoot_FK clears lanzamientoPendiente before anything
                // else. The ball stays kinematic until this call.
                StartCoroutine(Shoot_FK(v_DireccionChute, multiplicadorFChute, v_CorreccionChute));
            }

            // Runs every physics step after launch: adds effectForce as a continuous force, moves
            // each scale axis toward 3.411539 by 2 × the step time, and adds a small spin impulse.
            // Time.deltaTime inside FixedUpdate is the fixed step, so with a 0.02 s step a ball
            // spawned at scale 2.2 grows 0.04 per step and reaches the target after about 31
            // steps.
            if (addEffectForce)
            {
                // Aplicar efecto
                pelotaInstancia.GetComponent<Rigidbody>().AddForce(effectForce);
                // Aplicar movimiento en Z
                Vector3 targetScale = pelotaInstancia.transform.localScale;
                targetScale.x = Mathf.MoveTowards(targetScale.x, 3.411539f, 2f * Time.deltaTime);
                targetScale.y = Mathf.MoveTowards(targetScale.y, 3.411539f, 2f * Time.deltaTime);
                targetScale.z = Mathf.MoveTowards(targetScale.z, 3.411539f, 2f * Time.deltaTime);
                pelotaInstancia.transform.localScale = targetScale;

                // Aplicar rotacion
                float signo = -1;
                // Spin direction follows the sideways part of the curl: x of 0 or more spins one
                // way, negative x the other. The impulse is |effectForce| × 0.0005 per step; for
                // (10, -11, 0), length about 14.87, that is about 0.0074.
                if( effectForce.x >= 0)
                    signo = 1;

                pelotaInstancia.GetComponent<Rigidbody>().AddTorque(Vector3.up * effectForce.magnitude * 0.0005f * signo, ForceMode.Impulse);
            }
        }
    }
	#endregion
    #region metodos del juego

    /// <summary>
    /// Sets TorneoManager.torneo, partido and jugador, paints the shooter's kit with the key
    /// "torneo,partido,jugador", sets shooter and wall hair, then reuses partido and jugador as
    /// round counters. In training torneo restarts at 1 in round 1 and advances at rounds 4, 8, 12
    /// and so on when paradasSeguidas is 0; rondas 5 gives partido 1 and the key "torneo,1,1".
    /// </summary>
    public void PintarJugadores()
    {
        if (GameManager.instance.isTraining)
        {
            if (rondas - 1 == 0)
            {
                TorneoManager.torneo = 1;
            }
            else if (paradasSeguidas == 0 && (rondas - 1) % 4 == 3)
            {
                TorneoManager.torneo++;
            }

            TorneoManager.partido = (rondas % 4);
            TorneoManager.jugador = 1;
        }
        else
        {
            // Tournament play takes the numbers from TournamentManager; jugador is the tournament
            // round plus one, so round 0 paints player 1.
            TorneoManager.torneo = TournamentManager.instance.DevuelveIDTorneoSegunKey(TournamentManager.instance.datosTorneoActual.literalName);
            TorneoManager.partido = TournamentManager.instance.partidoTorneo;
            TorneoManager.jugador = TournamentManager.instance.rondaTorneo + 1;
        }

        PintarPlayer.instance.Pintar(TorneoManager.torneo + "," + TorneoManager.partido + "," + TorneoManager.jugador, Jugador.transform.Find("C_Player").GetComponent<Renderer>());

        if (modoJuego == GameManager.ESceneType.Gkppr_Penalty || modoJuego == GameManager.ESceneType.Gkppr_Freekicks)
        {
            // The look comes from the current match's player entry, so partido and jugador must be
            // valid indexes into matches and players; the bone path must exist under Jugador, with
            // a HairController on HeadNub.
            int hairID = TournamentManager.instance.datosTorneoActual.matches[TorneoManager.partido].players[TorneoManager.jugador].playerLookId;
            // A playerLookId of LOOK_CALVO means no hair; every other value is passed on as a hair
            // style id.
            if (hairID != BarreraManager.LOOK_CALVO)
            {
                Jugador.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub").GetComponent<HairController>().CambiarPelo(hairID);
            }
            else
            {
                Jugador.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub").GetComponent<HairController>().PonerCalvo();
            }
        }
        Transform tr = Jugador.transform.Find("C_Player/");

        /*
         * Colocar el pelo de los jugadores de la barrera
         */
        if (juegoConBarrera)
        {   //Esto sólo debe ocurrir si existe la barrera en escena (no en penalty)
            // In penalty and free-kick modes wall members 0, 1 and 2 take the looks of players 1,
            // 2 and 3 of the first match; other modes let BarreraManager choose. juegoConBarrera
            // here holds the previous shot's value (the inspector value on the first shot),
            // because PrepararChute sets it after calling this method.
            if (modoJuego == GameManager.ESceneType.Gkppr_Penalty || modoJuego == GameManager.ESceneType.Gkppr_Freekicks)
            {
                int playerHair1 = TournamentManager.instance.datosTorneoActual.matches[0].players[1].playerLookId;
                int playerHair2 = TournamentManager.instance.datosTorneoActual.matches[0].players[2].playerLookId;
                int playerHair3 = TournamentManager.instance.datosTorneoActual.matches[0].players[3].playerLookId;
                BarreraManager.instance.BarrierChangeHair(0, playerHair1);
                BarreraManager.instance.BarrierChangeHair(1, playerHair2);
                BarreraManager.instance.BarrierChangeHair(2, playerHair3);
            }
            else
            {
                BarreraManager.instance.BarrierChangeHair();
            }
        }

        //ARREGLADO , se superaba EL maax de torneos visibles y daba error 
        TorneoManager.partido = rondas;
        // After painting, partido and jugador are overwritten with the round number. partido wraps
        // to 0 only when it is greater than maxPartidos, jugador when it is maxJugadores or more,
        // so a round equal to maxPartidos is kept while one equal to maxJugadores becomes 0.
        if (TorneoManager.partido > TorneoManager.maxPartidos)
        {
            TorneoManager.partido = 0;
        }

        TorneoManager.jugador = rondas;
        if (TorneoManager.jugador >= TorneoManager.maxJugadores)
        {
            TorneoManager.jugador = 0;
        }
    }

    #endregion
    #region metodos de inicializacion
    /// <summary>
    /// Resets per-session counters and flags, clears the saved round and score and the live score,
    /// sets sky, scoreboard and score texts by mode, attaches gloves, hands and cursor to the
    /// camera rig's head, reads the game type, starts ambient sound, and hands off to WaitForLoad.
    /// A call made while a previous one is still waiting returns at once.
    /// </summary>
    public void InicializarPorteroManager()
    {
        if (inicializandose)
        {
            return;
        }
        inicializandose = true; 
        //Variables de control
        ultimaRonda = -1;
        DebugPosicion = false;
        DebugposicionBarrera = 0;
        DebugposicionIndex = 0;
        DebugRandomIndex = 0;
        tiempoEntreRondas = 2;
        lanzadorIndex = 0;
        lanzadorIndexPrevio = -1;
        fuerzaCorreccion = 0;
        slowShotTime = 1.59999f;
        fastShotTime = 1.2f;
        paradinhaShotTime = 1.96672f;
        pieCambiadoShotTime = 1.033333f;
        rabonaShotTime = 1.1333f;
        panenkaShotTime = 1.1f;
        numeroDeJugadoresEnLaBarrera = 0;
        lanzamientoPendiente = true;
        addEffectForce = false;
        fuerza = 0;
        ultimoChuteID = -1;
        muestraResultadosOfflineIniciada = false;
        muestraFelicidadesOfflineIniciada = false;
        flagCambioEscena = false;
        jugadorAnimationTimeToEnd = 0;
        voicePlayed = false;
        asyncSceneCalled = false;
        voiceEnded = false;
        porteroManagerInicializado = false;
        // Deleting these keys makes PlayerPrefs.GetInt return 0 for them, so LimpiarCampo does not
        // open the records screen until a nonzero score is stored under puntuacionPortero again.
        PlayerPrefs.DeleteKey("rondaPortero");
        PlayerPrefs.DeleteKey("puntuacionPortero");
        ScoreManager.instance.puntuacion = 0;

        if (GameManager.instance.isTraining)
        {
			RenderSettings.skybox = skyTraining;

			if (!MarcadorPracticas.activeSelf) 
			{
				MarcadorPracticas.SetActive (true);
			}

			if (MarcadorCampeonato.activeSelf) 
			{
				MarcadorCampeonato.SetActive (false);
			}

			// textoPuntos and textoContext are only found in training; their users,
			// ShowContextualText and the round text in EncenderLanzadorAleatorio, run only in
			// training.
			textoPuntos   = MarcadorPracticas.transform.Find("Puntuacion/Panel/Puntos").gameObject;
			textoContext  = MarcadorPracticas.transform.Find("Puntuacion/Panel/Contextual").gameObject;
            

            ScoreManager.instance.SetPuntuacionText(textoPuntos);
            ScoreManager.instance.SetContextualText(textoContext);
            ScoreManager.instance.SetFloatingScoreText(efxmsgText.gameObject, true);

        }
        else
        {
            RenderSettings.skybox = skyChampionship;

			if (MarcadorPracticas.activeSelf) {
				MarcadorPracticas.SetActive (false);
			}

			if (!MarcadorCampeonato.activeSelf) {
				MarcadorCampeonato.SetActive (true);
			}

            // Championship mode fills its scoreboard with round results through TournamentManager
            // instead of wiring the score texts.
            TournamentManager.instance.SetResultadosRondas( MarcadorCampeonato, false );
        }

		QualityManager.instance.SetQualityObject( objetoCalidad );

		//Verificar listas de gameObject
		QualityManager.instance.CheckQualityObjects();

		// Chute lowers Time.timeScale for each shot, so a new session starts at normal speed.
		Time.timeScale = 1;

		string path = string.Empty;
		// Places the camera rig at (0, 1.39, 5.37) turned 180° about Y, parents the gloves and
		// hands to its Head, and takes the cursor from Head/CanvasHead/PuntoCursor.
		GameManager.instance.cardboardPrefab.transform.position = new Vector3 (0, 1.39f, 5.37f);
		GameManager.instance.cardboardPrefab.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
		path = "Head/";
		guantesMain.SetParent (GameManager.instance.cardboardPrefab.transform.Find ("Head").transform);
		handsCenter.SetParent (GameManager.instance.cardboardPrefab.transform.Find ("Head").transform);
		handsCenter.localPosition = new Vector3 (0, 0, 5.79f);
		cursorMenu = GameManager.instance.cardboardPrefab.transform.Find (path + "CanvasHead/PuntoCursor").gameObject;


		/*
         * GAMETYPE
         **/
		modoJuego = GameManager.instance.tipoEscenaParaActivar;

        // Music stops; if sound is on, training plays ambient track 1 and championship track 0, at
        // volume 1.
        if (AudioManager.instance.activoMusica)
        {
            AudioManager.instance.StopMusic();
        }
        if (AudioManager.instance.activoSonido)
        {
            if (GameManager.instance.isTraining)
            {
				AudioManager.instance.PlayAmbient(1);
            }
            else
            {
				AudioManager.instance.PlayAmbient (0);
            }
            AudioManager.instance.SetVolume(1.0f, 101, false);
        }
        StartCoroutine(WaitForLoad());
    }

    IEnumerator WaitForLoad()
    {
        // After half a second the first shot is prepared and the reentrancy guard released; the
        // state changes before the fade, so preparation runs while the scene fades in.
        yield return halfSecondWait;
        state = st_PREPARACION;
        inicializandose = false;
        yield return StartCoroutine(GameManager.instance.FadeWhenSceneLoaded( "Match" ));
    }

    #endregion
    #region maquina de estados
    /// <summary>
    /// Entry work of st_PREPARACION: turns the shooter model back on (MuestraRecords hides it),
    /// restores volume, sets the target frame rate to 60, paints the players, then builds a penalty
    /// when modoJuego is Gkppr_Penalty and a wall shot for any other mode. Each builder normally
    /// ends by selecting st_CHUTE.
    /// </summary>
    public void PrepararChute()
    {
        if (!Jugador.activeSelf)
        {
            Jugador.SetActive(true);
        }
        if (AudioManager.instance != null)
        {
            AudioManager.instance.SetVolume(1.0f, 101, true);
        }

        Application.targetFrameRate = 60;

        PintarJugadores();
        
        if (modoJuego == GameManager.ESceneType.Gkppr_Penalty)
        {
            juegoConBarrera = false;
            PrepararChutePenalti();
        }
        else
        {
            juegoConBarrera = true;
            PrepararChuteEndless();
        }

		if (AudioManager.instance.activoSonido)
		{
			AudioManager.instance.PlayFX(5);
		}
    }

    /// <summary>
    /// Picks the shooter (which also places the wall), spawns the ball at the lowered shooter pose
    /// at scale 2.2, has the shooter's ParametrosChute generate its data, sets targets and
    /// strength, moves the player model there and selects the kick state. A shooter without
    /// ParametrosChute sends the game to cleanup, which destroys the ball just spawned.
    /// </summary>
    void PrepararChuteEndless()
    {
        EncenderLanzadorAleatorio();

        if (GameManager.instance.isTraining)//in training has a change to spaw a good ball 
        {
            int randomBallChance = UnityEngine.Random.Range(0, 100);
            if (randomBallChance >= (100 - porcentajePelotaBuena))
            {
                pelotaInstancia = Instantiate(pelotaBuena, lanzadorPosition, lanzadorRotation);
            }
            else
            {
                pelotaInstancia = Instantiate(pelotaNeutra, lanzadorPosition, lanzadorRotation);
            }
        }
        else
        {
            pelotaInstancia = Instantiate(pelotaNeutra, lanzadorPosition, lanzadorRotation);
        }

        pelotaInstancia.transform.localScale = new Vector3(2.2f, 2.2f, 2.2f);

        if (lanzadores[lanzadorIndex].GetComponent<ParametrosChute>() != null)
        {
            lanzadores[lanzadorIndex].GetComponent<ParametrosChute>().GeneraDatosChute();
        }
        else
        {
            state = st_LIMPIAR_CAMPO;
            return;
        }

        if (!juegoConBarrera)
        {
            BarreraManager.instance.ColocarBarreraEnPosicion(Vector3.zero, Vector3.zero, 0);
            objetivoAltura.transform.position = new Vector3(alturaX, alturaY, objetivoAltura.transform.position.z);
            objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
        }
        else
        {
            // CalculaElchute sets objetivoAltura, objetivoEfecto and fuerza from the shooter index
            // and a random kick type.
            CalculaElchute();
        }

        Jugador.transform.position = lanzadorPosition;
        state = st_CHUTE;
    }

    /// <summary>
    /// Penalties use the single lanzadorPenalti spot: the round banner and the wall are cleared,
    /// targets come straight from alturaX, alturaY and efectoX with no 1.3 height factor, the ball
    /// spawns at the shooter's own pose, not lowered, and the player model stands 0.195 below it.
    /// fuerza is left for IniciarAnimacionJugador to compute.
    /// </summary>
    void PrepararChutePenalti()
    {
		if (rondaGObj.activeSelf)
		{
			rondaGObj.SetActive(false);
		}

        lanzadorPenalti.SetActive(true);

		BarreraManager.instance.ColocarBarreraEnPosicion(Vector3.zero, Vector3.zero,0);

        if (lanzadorPenalti.GetComponent<ParametrosChute>() != null)
        {
			lanzadorPenalti.GetComponent<ParametrosChute>().GeneraDatosChute();
		}
        else
        {
            state = st_LIMPIAR_CAMPO;
        }

        objetivoAltura.transform.position = new Vector3(alturaX, alturaY, objetivoAltura.transform.position.z);
        objetivoEfecto.transform.position = new Vector3( efectoX , objetivoEfecto.transform.position.y , objetivoEfecto.transform.position.z );

        if (GameManager.instance.isTraining)
        {
            int randomBallChance = UnityEngine.Random.Range(0, 100);
            if (randomBallChance >= (100 - porcentajePelotaBuena))
            {
                pelotaInstancia = Instantiate(pelotaBuena, lanzadorPenalti.transform.position, lanzadorPenalti.transform.rotation);
            }
            else
            {
                pelotaInstancia = Instantiate(pelotaNeutra, lanzadorPenalti.transform.position, lanzadorPenalti.transform.rotation);
            }
        }
        else
        {
            pelotaInstancia = Instantiate(pelotaNeutra, lanzadorPenalti.transform.position, lanzadorPenalti.transform.rotation);
        }

        Jugador.transform.position = lanzadorPenalti.transform.position;
        Jugador.transform.position += new Vector3(0, -0.195f, 0);

        state = st_CHUTE;
    }

    /// <summary>
    /// Adds a force along v_Correccion sized at half the ball's current speed, so a ball moving at
    /// 20 gets 10 × v_Correccion; fuerzaCorreccion keeps that value until LimpiarCampo zeroes it.
    /// </summary>
    void CorregirPelota()
    {
        if (pelotaInstancia.GetComponent<Rigidbody>() != null)
        {
            fuerzaCorreccion = pelotaInstancia.GetComponent<Rigidbody>().velocity.magnitude * 0.5f;
        }
        
        if (pelotaInstancia.GetComponent<Rigidbody>() != null)
        {
            pelotaInstancia.GetComponent<Rigidbody>().AddForce(v_Correccion * fuerzaCorreccion, ForceMode.Force);
        }
    }

    /// <summary>
    /// Chooses lanzadorIndex from the debug position, the training rules or the tournament round,
    /// in that priority, then applies the forced-debug index and activates only that shooter. In
    /// training the first shot of a round shows "Round N" (rondas + 1) and waits 2 s; later shots
    /// in the same round keep the shooter and wait 0.3 s.
    /// </summary>
    void EncenderLanzadorAleatorio()
    {
		if(DebugPosicion)
		{
			lanzadorIndex = DebugposicionIndex;
		}
		else if (GameManager.instance.isTraining)
		{
			// The first round, with no saves in a row yet, picks from the first three shooters;
			// the int Random.Range excludes its upper bound, so 0, 1 or 2.
			if (rondas == 0 && ultimaRonda != rondas && paradasSeguidas == 0)
			{
				lanzadorIndex = UnityEngine.Random.Range(0, 3);
				lanzadorIndexPrevio = lanzadorIndex;
				ultimaRonda = rondas;
                if (GameManager.instance.isTraining)
                {
                    textoContext.GetComponent<Text>().text = "Round " + (rondas + 1);
                    StartCoroutine(ShowContextualText());
                }
                else
                {
					if (rondaGObj.activeSelf)
					{
						rondaGObj.SetActive(false);
					}
                }
				tiempoEntreRondas = 2f;
			}
			else if (rondas != ultimaRonda)
			{
				//Si durante al menos dos rondas hay más de un lanzador, debes aleatorizarlos
				//Durante las dos primeras rondas, el margen de lanzadores es menor
				while(lanzadorIndex == lanzadorIndexPrevio)
				{
					//Durante las primeras rondas (estadísticamente casi seguro 2),
					//escoger de un margen de 3 lanzadores (1 2 y 3)
					if(rondas < 2)
						lanzadorIndex = UnityEngine.Random.Range(0, 3);
					//Cuando hayan más de dos rondas, debe escoger de la lista total
					//de los lanzadores, pero no puede repetir el mismo
					else
						lanzadorIndex = UnityEngine.Random.Range(0, lanzadores.Count);
				}
				// The loop above ends only with a shooter different from the previous round's,
				// e.g. previous 1 and rolls 1, 1, 2 give 2, so its range must hold at least two
				// indexes. The new pick becomes the one to avoid next round.
				lanzadorIndexPrevio = lanzadorIndex;
				ultimaRonda = rondas;
                if (GameManager.instance.isTraining)
                {
                    textoContext.GetComponent<Text>().text = "Round " + (rondas + 1);
                    StartCoroutine(ShowContextualText());
                }
                else
                {
					if (rondaGObj.activeSelf)
					{
						rondaGObj.SetActive(false);
					}
                }
				tiempoEntreRondas = 2f;
			}
			else
			{
				// A repeat shot within the same round keeps the shooter, hides the banner and
				// waits only 0.3 s before the clip.
				tiempoEntreRondas = 0.3f;
				rondaGObj.SetActive(false);
			}
		}
		else
		{
			// Tournament free kicks map the round to a fixed shooter: 0→0, 1→4, 2→5, 3 and 7→1, 4
			// and 8→2, 5→6, 6→7, anything else →0.
			int ronda = TournamentManager.instance.puntoFaltaRonda;

			if( ronda == 0 )
			{
				lanzadorIndex = 0;
			}
			else if( ronda == 1 )
			{
				lanzadorIndex = 4;
			}
			else if( ronda == 2 )
			{
				lanzadorIndex = 5;
			}
			else if (ronda == 3 || ronda == 7 )
			{
				lanzadorIndex = 1;
			}
			else if (ronda == 4 || ronda == 8 )
			{
				lanzadorIndex = 2;
			}
			else if( ronda == 5 )
			{
				lanzadorIndex = 6;
			}
			else if( ronda == 6 )
			{
				lanzadorIndex = 7;
			}
			else
			{
				lanzadorIndex = 0;
			}
		}            

        //DEBUG PARA FORZAR SIEMPRE EL LANZADOR DE TIRO CURVO
        if (DebugManager.debug_ForzarMismoLanzador)
        {
            lanzadorIndex = debug_IndexLanzadorForzado;
        }

        //PARA ASEGURAR QUE SOLO ESTÁ ENCENDIDO EL GAMEOBJECT DEL LANZADOR CORRESPONDIENTE
		ApagarLanzadores();
        // Turning every shooter off first leaves only this one active among lanzadores; its pose
        // is copied 0.195 lower for the ball and the player model.
        lanzadores[lanzadorIndex].SetActive(true);
        lanzadorPosition = lanzadores[lanzadorIndex].transform.position;
        lanzadorRotation = lanzadores[lanzadorIndex].transform.rotation;
        lanzadorPosition += new Vector3(0, -0.195f, 0);

        if (juegoConBarrera)
        {   // Solo empujar la barrera si estamos en el endless        
            instanciarBarrera();
        }
    }

    /// <summary>
    /// Picks the wall size and places it at the shooter's Barrera child, 0.195 lower. Debug uses
    /// DebugposicionBarrera and round 0 gets 2; the first wall of a later round rolls 1 or 2, with
    /// 1 turned into 0, so half those rounds have no wall and half have two. Later shots in the
    /// same round keep the default 0 and have no wall.
    /// </summary>
    void instanciarBarrera()
    {
        int cantidadDeBarreras = 0;

        if (DebugPosicion)
        {
            cantidadDeBarreras = DebugposicionBarrera;
        }
        else if (rondas == 0)
        {
            cantidadDeBarreras = 2;
        }
        else if (ultimaRondaBarrera != rondas)
        {
            cantidadDeBarreras = UnityEngine.Random.Range(1, 3);
            if (cantidadDeBarreras == 1)
            {
                cantidadDeBarreras = 0;
            }
        }
        // EncenderLanzadorAleatorio has already set ultimaRonda to this round, so the wall keeps
        // its own.
        ultimaRondaBarrera = rondas;

        numeroDeJugadoresEnLaBarrera = cantidadDeBarreras;

        Vector3 barrearaPosition = lanzadores[lanzadorIndex].transform.Find("Barrera").position;
        Vector3 barrearaRotation = lanzadores[lanzadorIndex].transform.Find("Barrera").rotation.eulerAngles;
        barrearaPosition += new Vector3(0, -0.195f, 0);

        BarreraManager.instance.ColocarBarreraEnPosicion(barrearaPosition, barrearaRotation, cantidadDeBarreras);
    }

    /// <summary>
    /// Makes the wall jump half a second before the kick: Chute waits tiempoEntreRondas and then
    /// the shot time, so for a fast shot at the start of a round the jump comes at 1.2 + 2 − 0.5 =
    /// 2.7 s and the kick at 3.2 s.
    /// </summary>
    IEnumerator AnimarBarrera(float tm)
    { 
        yield return new WaitForSeconds(tm + tiempoEntreRondas - 0.5f);
        BarreraManager.instance.BarrierJump();
    }

	/// <summary>
	/// Deactivates every shooter in lanzadores; the entries must not be null.
	/// </summary>
	void ApagarLanzadores()
    {
        foreach (GameObject lanzador in lanzadores)
        {
            lanzador.SetActive(false);
        }
    }

    /// <summary>
    /// Picks one of ten celebration clips (Random.Range(1, 11) gives 1 to 10) by appending a suffix
    /// to "naCelebration", samples the current pose and cross-fades to it; the shooter's Animation
    /// needs all ten clips.
    /// </summary>
    public void AnimacionGanarShooter()
    {
        //Shooter Animations
		string s_anim = "naCelebration";
		int aleatorio = UnityEngine.Random.Range(1, 11);
		switch (aleatorio) 
		{
			case 1: s_anim += "01"; 		break;
			case 2: s_anim += "Archer"; 	break;
			case 3: s_anim += "Commander"; 	break;
			case 4: s_anim += "Heart"; 		break;
			case 5: s_anim += "IAmTheBest"; break;
			case 6: s_anim += "IDontHearIt";break;
			
			case 7: s_anim += "Kame"; 		break;
			case 8: s_anim += "Run"; 		break;
			case 9: s_anim += "SMG"; 		break;
			case 10: s_anim += "WhoAmI";    break;
			default: s_anim += "01"; 		break;
		}

        Jugador.GetComponent<Animation>().Sample();
		Jugador.GetComponent<Animation>().CrossFade(s_anim);
    }

    /// <summary>
    /// Cross-fades the shooter to "naComplainStanding", which must exist on its Animation.
    /// </summary>
    public void AnimacionPerderShooter()
    {
        Jugador.GetComponent<Animation>().CrossFade("naComplainStanding");
    }
    #endregion

    #region corutinas

    /// <summary>
    /// Times one kick: waits tiempoEntreRondas, plays the clip chosen by IniciarAnimacionJugador,
    /// waits until the clip's kicking moment, slows time, computes direction and curl, then hands
    /// off to FixedUpdate by setting multiplicadorFChute and aplicarFuerzasChute. The fuerza
    /// parameter is the strength captured when the clip was chosen.
    /// </summary>
    IEnumerator Chute( GameObject instancia, float tiempoEsperaChute , float fuerza)
	{
        chuteIniciado = true;
        lanzamientoPendiente = true;

        yield return new WaitForSeconds(tiempoEntreRondas);

        Jugador.GetComponent<Animation>().Play();

        yield return new WaitForSeconds(tiempoEsperaChute);

        if (GameManager.instance.isTraining)
        {
            // Training scales time to 0.6 + dificultad; tournaments to 0.6 + 0.02 per striker
            // round after the first + 0.005 per tournament match, e.g. round 5 of match 2 gives
            // 0.6 + 0.08 + 0.01 = 0.69. The cap below reaches 1 in tournaments from round 21 on in
            // match 0.
            Time.timeScale = 0.6f + dificultad;
        }
        else
        {
            Time.timeScale = 0.6f + ((DelanteroManager.numeroDeRonda - 1) * 0.02f) + (TournamentManager.instance.partidoTorneo * 0.005f) ;
        }

        if (Time.timeScale >= 1)
            Time.timeScale = 1;

        // The direction is made a unit vector so that only fuerza sets the launch speed; the curl
        // vector is not normalized, so its length is the curl force.
        if (instancia.GetComponent<Rigidbody>() != null)
        {
            v_DireccionChute = (objetivoAltura.transform.position - pelotaInstancia.transform.position);
            v_DireccionChute = v_DireccionChute.normalized;
            v_CorreccionChute = objetivoEfecto.transform.position - objetivoPorteria.transform.position;
            aplicarFCorreccion = true;
		}

        multiplicadorFChute = fuerza;
        aplicarFuerzasChute = true;
	}


    /// <summary>
    /// Entry work of st_CHUTE: picks the shooter clip from the player's side and the shot style,
    /// sets the matching wait until the kick, shows idle while Chute waits, and starts Chute, plus
    /// the wall jump when there is a wall. Animation.Play() in Chute plays the clip assigned here.
    /// </summary>
    public void IniciarAnimacionJugador(GameObject instancia)
    {
        Jugador.GetComponent<Animation>().Stop();

        int posicion;
        // Player x of 0 or more uses the "Left" clips and negative x the "Right" ones.
        if (Jugador.transform.position.x >= 0)
            posicion = 0;
        else
            posicion = 1;

        // Penalties get their strength here from the striker round; wall shots keep the fuerza
        // CalculaElchute set.
        if (!juegoConBarrera)
        {
            fuerza = QueLaFuerzaMeAcompanye(DelanteroManager.numeroDeRonda);
        }

        // Five shot styles, 0 to 4, are rolled for penalties only; every other mode uses the plain
        // run-up, style 0.
        int Tipo_De_Remate = UnityEngine.Random.Range(0, 5);
        if (modoJuego != GameManager.ESceneType.Gkppr_Penalty)
        {
            Tipo_De_Remate = 0;
        }

        if (posicion == 0) // IZQUIERDA
        {
            if (Tipo_De_Remate == 0)
            {
                // Strength below 30 uses the slow run-up and 30 or more the fast one: 27.5 picks
                // naLeftSlow with a 1.59999 s wait, 35 picks naLeftFast with 1.2 s.
                if (fuerza < 30)
                    Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naLeftSlow"].clip;
                else
                    Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naLeftFast"].clip;
            }
            else if (Tipo_De_Remate == 1)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naLeftParadinha"].clip;
            }
            else if (Tipo_De_Remate == 2)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naLeftPanenka"].clip;
            }
            else if (Tipo_De_Remate == 3)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naLeftRabona"].clip;
            }
            else if (Tipo_De_Remate == 4)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naLeftChangeFoot"].clip;
            }
        }
        else
        {
            if (Tipo_De_Remate == 0)
            {
                if (fuerza < 30)
                    Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naRightSlow"].clip;
                else
                    Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naRightFast"].clip;
            }
            else if (Tipo_De_Remate == 1)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naRightParadinha"].clip;
            }
            else if (Tipo_De_Remate == 2)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naRightPanenka"].clip;
            }
            else if (Tipo_De_Remate == 3)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naRightRabona"].clip;
            }
            else if (Tipo_De_Remate == 4)
            {
                Jugador.GetComponent<Animation>().clip = Jugador.GetComponent<Animation>()["naRightChangeFoot"].clip;
            }
        }


        // The wait is matched on substrings of the chosen clip name; a name matching several keeps
        // the last match in this order, and one matching none keeps slowShotTime.
        float tiempoEsperaChute = slowShotTime;
        if (Jugador.GetComponent<Animation>().clip.name.Contains("Slow"))
         {
			tiempoEsperaChute = slowShotTime;
		}
		if (Jugador.GetComponent<Animation>().clip.name.Contains("Fast"))
        {
			tiempoEsperaChute = fastShotTime;
		}
		if (Jugador.GetComponent<Animation>().clip.name.Contains("Paradinha"))
        {
			tiempoEsperaChute = paradinhaShotTime;
		}
		if (Jugador.GetComponent<Animation>().clip.name.Contains("Panenka"))
        {
			tiempoEsperaChute = panenkaShotTime;
		}
		if (Jugador.GetComponent<Animation>().clip.name.Contains("Rabona"))
        {
			tiempoEsperaChute = rabonaShotTime;
		}
		if (Jugador.GetComponent<Animation>().clip.name.Contains("ChangeFoot"))
        {
			tiempoEsperaChute = pieCambiadoShotTime;
		}
        
        // Idle is played by name, so Animation.clip stays the chosen shot clip for Chute's later
        // Play() call.
        Jugador.GetComponent<Animation>().Play("naIdle");

        StartCoroutine(Chute(instancia, tiempoEsperaChute, fuerza));
        if(juegoConBarrera)
            StartCoroutine(AnimarBarrera(tiempoEsperaChute));
    }

    /// <summary>
    /// Penalty strength: 15 plus 1.25 per round below 20, or a flat 40 from round 20, plus the
    /// tournament match number outside training, plus a random amount within ± (round / 4) on ints.
    /// Round 10 gives 27.5 ± 2, that is 25.5 to 29.5 and the slow clip; rounds 0 to 3 get no
    /// randomness.
    /// </summary>
    float QueLaFuerzaMeAcompanye(int ronda)
    {
        float fuerzas;
        float aumentaFuerza = 1.25f, aleatoriedad;
        aleatoriedad = ronda / 4;
        if (ronda < 20)
            fuerzas = 15 + (ronda * aumentaFuerza);
        else
            fuerzas = 40;

        if (!GameManager.instance.isTraining)
            fuerzas += (TournamentManager.instance.partidoTorneo * 1);

        fuerzas += UnityEngine.Random.Range(-aleatoriedad, aleatoriedad);
        return fuerzas;
    }

    /// <summary>
    /// Shows the contextual text in place of the points for two seconds, then swaps back; needs the
    /// training texts found during initialization.
    /// </summary>
    IEnumerator ShowContextualText()
    {
        textoPuntos.SetActive(false);
        textoContext.SetActive(true);
        yield return twoSecondsWait;
        textoPuntos.SetActive(true);
        textoContext.SetActive(false);
    }

    /// <summary>
    /// Entry work of st_LIMPIAR_CAMPO. Destroy takes effect at the end of the frame, so the loop
    /// waits until the ball compares equal to null before choosing. Records open only when gameOver
    /// is set and PlayerPrefs holds a nonzero "puntuacionPortero"; otherwise the next shot is
    /// prepared. Kit textures are released in both cases.
    /// </summary>
    IEnumerator LimpiarCampo()
    {
		
        Destroy(pelotaInstancia);
        fuerzaCorreccion = 0;
        while (pelotaInstancia != null)
        {
            yield return null;
            
        }
		yield return new WaitForEndOfFrame();
        if(gameOver && PlayerPrefs.GetInt("puntuacionPortero") != 0)
            state = st_MOSTRAR_RECORDS;
        else
        { 
            state = st_PREPARACION;
        }

        PintarPlayer.instance.ReleaseTextures();
    }

    /// <summary>
    /// Launches the ball: turns on gravity and physics and applies a velocity change of direction ×
    /// initSpeed, so a unit direction with fuerza 25 gives 25 units per second toward
    /// objetivoAltura, then arms the curl. After one physics step it enters play; in training it
    /// starts the 5 s timeout kept in timeOut so cleanup can cancel it.
    /// </summary>
    IEnumerator Shoot_FK(Vector3 direction, float initSpeed, Vector3 newEffectForce)
    {
        lanzamientoPendiente = false;
        pelotaInstancia.GetComponent<Rigidbody>().useGravity = true;
        pelotaInstancia.GetComponent<Rigidbody>().isKinematic = false;

        pelotaInstancia.GetComponent<Rigidbody>().AddForce(direction * initSpeed, ForceMode.VelocityChange);
        addEffectForce = true;
        effectForce = newEffectForce;

        yield return new WaitForFixedUpdate();
        state = st_JUEGO;

        if (GameManager.instance.isTraining)
        {
            timeOut = StartCoroutine(IniciarTimeOut());
        }

		if (AudioManager.instance.activoSonido) {
			AudioManager.instance.PlayFX (0);
		}
    }

    /// <summary>
    /// Forces cleanup when play has not ended within 5 s; the wait is on scaled time, so at a time
    /// scale of 0.6 it lasts about 8.3 s of real time.
    /// </summary>
    IEnumerator IniciarTimeOut()
    {
        yield return new WaitForSeconds(5f);

        Debug.Log("Cambio de estado por timeOut");
        state = st_LIMPIAR_CAMPO;
    }

    /// <summary>
    /// Entry work of st_MOSTRAR_RECORDS: clears the wall, hides the shooter, lowers the volume,
    /// fills the localized panel with this run's saves and points against the stored bests, saves
    /// any new best, shows it for two seconds and zeroes the live score. With a new record the
    /// panel stays open with its accept button and the coroutine ends without changing state;
    /// otherwise the panel closes and preparation resumes after one more second.
    /// </summary>
    IEnumerator MuestraRecords()
	{
        BarreraManager.instance.ColocarBarreraEnPosicion(Vector3.zero, Vector3.zero, 0);
        Jugador.SetActive(false);

        if (AudioManager.instance != null)
        {
            AudioManager.instance.SetVolume(0.4f, 101, true);
            AudioManager.instance.PlayFX(11);
        }

		// Missing record keys are created as 0 so the comparisons below have a baseline.
		if (!PlayerPrefs.HasKey ("recordRondaPortero")) 
		{
			PlayerPrefs.SetInt ("recordRondaPortero", 0);
		}

		if (!PlayerPrefs.HasKey ("recordPuntuacionPortero")) 
		{
			PlayerPrefs.SetInt ("recordPuntuacionPortero", 0);
		}

        canvasRecords.transform.Find("RecordsWindow/Header/HeaderText").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#score");
        canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsTitle").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#saves");
        canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsTitle").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#points");
        Text roundText = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsActualNumber").gameObject.GetComponent<Text>();
        Text recordRoundsText = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsRecordLabel/RoundsRecordNumber").gameObject.GetComponent<Text>();
        GameObject recordRoundGameObj = canvasRecords.transform.Find("RecordsWindow/RoundsPanel/RoundsNewRecordText").gameObject;

        Text pointsText = canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsActualNumber").gameObject.GetComponent<Text>();
        Text recordPointsText = canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsRecordLabel/PointsRecordNumber").gameObject.GetComponent<Text>();
        GameObject recordPointsGameObj = canvasRecords.transform.Find("RecordsWindow/PointsPanel/PointsNewRecordText").gameObject;

        GameObject confetiRecord = canvasRecords.transform.Find("Particle_confeti").gameObject;
        GameObject buttonRecord = canvasRecords.transform.Find("RecordsWindow/AcceptButton").gameObject;

        bool isRoundRecord = false;
        bool isPointsRecord = false;

        int roundInt = PlayerPrefs.GetInt("rondaPortero");
        int pointsInt = PlayerPrefs.GetInt("puntuacionPortero");
        int roundRecordInt = PlayerPrefs.GetInt("recordRondaPortero");
        int pointsRecordInt = PlayerPrefs.GetInt("recordPuntuacionPortero");

        recordRoundGameObj.SetActive(false);
        recordPointsGameObj.SetActive(false);
        confetiRecord.SetActive(false);
        buttonRecord.SetActive(false);

        roundText.text = roundInt.ToString();
        pointsText.text = pointsInt.ToString();
        recordRoundsText.text = roundRecordInt.ToString();
        recordPointsText.text = pointsRecordInt.ToString();
        recordRoundsText.gameObject.transform.parent.gameObject.SetActive(true);
        recordPointsText.gameObject.transform.parent.gameObject.SetActive(true);
        isRoundRecord = false;
        isPointsRecord = false;

        // A record needs a strictly higher value: 7 saves against a best of 5 stores 7, while 300
        // points against 300 is not a record. Either kind hides the old best, shows the new-record
        // label and turns on the confetti.
        if (roundInt > roundRecordInt)
        {
            isRoundRecord = true;
            recordRoundsText.gameObject.transform.parent.gameObject.SetActive(false);
            recordRoundGameObj.SetActive(true);
            if(!confetiRecord.activeSelf)
            {
                confetiRecord.SetActive(true);
            }
            PlayerPrefs.SetInt ("recordRondaPortero", roundInt);
		}

		if (pointsInt > pointsRecordInt)
        {
            isPointsRecord = true;
            recordPointsText.gameObject.transform.parent.gameObject.SetActive(false);
            recordPointsGameObj.SetActive(true);
            if (!confetiRecord.activeSelf)
            {
                confetiRecord.SetActive(true);
            }
            PlayerPrefs.SetInt ("recordPuntuacionPortero", pointsInt);
		}

        if (isRoundRecord || isPointsRecord)
        {
            if (AudioManager.instance != null)
            {
                AudioManager.instance.PlayFX(12);
            }
        }

        ScoreManager.instance.textoPuntuacion.gameObject.SetActive(false);
        canvasRecords.SetActive(true);
        yield return twoSecondsWait;
        ScoreManager.instance.textoPuntuacion.gameObject.SetActive(true);
        // Adding the negative of the current score brings it back to 0, e.g. 450 plus −450.
        ScoreManager.instance.SumarPuntuacion(ScoreManager.instance.puntuacion * -1);

        if (isRoundRecord || isPointsRecord)
        {
            cursorMenu.SetActive(true);
            buttonRecord.SetActive(true);
        }
		else
		{
            canvasRecords.SetActive(false);
            yield return oneSecondWait;
			state = st_PREPARACION;
		}
	}
    #endregion

    #region CALCULAR DONDE VA A CAER LA PELOTA
    /// <summary>
    /// Picks a random kick type different from the last one, with fewer types when a wall stands,
    /// then sets objetivoAltura, objetivoEfecto and fuerza from the current shooter's table.
    /// Shooters 1 and 2 use fixed strengths from 20 to 40; shooters 0 and 3 to 7 use the
    /// ball-to-aim distance. Types 21 to 29 aim from alturaX, 1.3 × alturaY and efectoX and keep
    /// the targets' z, while table rows set z to 0; a shooter outside 0 to 7 leaves targets and
    /// fuerza as they were.
    /// </summary>
    void CalculaElchute()
    {
		int tipoDeChute; //variable que recibe los chutes aleatorios
        bool superior = false;

        // In tournament free kicks the wall size comes from TournamentManager for this round,
        // replacing the size instanciarBarrera rolled.
        if(!GameManager.instance.isTraining && modoJuego == GameManager.ESceneType.Gkppr_Freekicks)
            numeroDeJugadoresEnLaBarrera = TournamentManager.instance.numeroBarrerasRonda;

        // With a two-player wall the type is 1 to 20, with three 1 to 10, otherwise 1 to 29,
        // because the int Random.Range excludes its top value; types 21 and up are therefore only
        // possible without a 2- or 3-player wall.
        if (numeroDeJugadoresEnLaBarrera == 2)
        {
			tipoDeChute = UnityEngine.Random.Range(1, 21);  //random del chute (rectangulo de chutes)
        }
        else if (numeroDeJugadoresEnLaBarrera == 3)
        {
			tipoDeChute = UnityEngine.Random.Range(1, 11);  //random de los chutes para la barrera de 3 
        }
        else
        {
			tipoDeChute = UnityEngine.Random.Range(1, 30); // random de los tiros libres sin barrera 
        }

        // Rerolls while the type equals the previous shot's; each range holds at least ten values,
        // so a repeat is rare and the loop soon ends.
        while (ultimoChuteID == tipoDeChute)
        {
            if (numeroDeJugadoresEnLaBarrera == 2)
            {
                tipoDeChute = UnityEngine.Random.Range(1, 21);   
            }
            else if (numeroDeJugadoresEnLaBarrera == 3)
            {
                tipoDeChute = UnityEngine.Random.Range(1, 11);   
            }
            else
            {
                tipoDeChute = UnityEngine.Random.Range(1, 30);
            }

        }

        ultimoChuteID = tipoDeChute;

        //DEBUG PARA INPUT DE TIRO CURVO
        //EL DEBUG ESTÁ COMPROBADO EN CADA POSICIÓN DONDE PUEDA CAER EL TIRO
        //PARA QUE NO DE FUERA, EN EL PEOR CASO QUE DE POR ENCIMA DE LA BARRERA
        if(lanzadorIndex == 1)//DEBUG LANZADOR DERECHA
		{
			// Shooter 1 table; shooter 2's table largely mirrors these entries in x, e.g. type 11
			// here aims at (7, 0) with curl (−10, 0) and there at (−7, 0) with (10, 0). Strengths
			// of 30 or more here select the fast run-up clip.
			if (tipoDeChute == 11) // izquierda abajo
			{					  
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (7, 0, 0);
				objetivoEfecto.transform.position = new Vector3(-10, 0, 0);
			}
			else if (tipoDeChute == 12) // derecha abajo
			{
				fuerza = 25;		
				objetivoAltura.transform.position = new Vector3 (-6, 0, 0);
				objetivoEfecto.transform.position = new Vector3(13, 0, 0);
			}
			else if (tipoDeChute == 13) // Izquierda arriba alta 							          
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (7, 15, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -11, 0);
			}
			else if (tipoDeChute == 14) // izquierda arriba baja
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (3, 15, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -14, 0);
			}
			else if (tipoDeChute == 15) // alto alto derecha
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-14, -3, 0);
			}
			else if (tipoDeChute == 16) // alto alto izquierda
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (0, 30, 0);
				objetivoEfecto.transform.position = new Vector3(0, -7, 0);
			}
			else if (tipoDeChute == 17) // arriba izquierda
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-2.5f, 0, 0);
				objetivoEfecto.transform.position = new Vector3(0, 0, 0);
			}
			else if (tipoDeChute == 18) // arriba derecha
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (5, 0, 0);
				objetivoEfecto.transform.position = new Vector3(-4, 0, 0);
			}
			else if (tipoDeChute == 19) // derecha cruce poste arriba
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (3.5f, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-2, -1, 0);
			}
			else if (tipoDeChute == 20) // izquierda cruce poste arriba
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (-2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-3, -3, 0);
			}
			else if (tipoDeChute == 1) // izquierda muy caido
			{
				fuerza = 40;
				objetivoAltura.transform.position = new Vector3 (6, 4, 0);
				objetivoEfecto.transform.position = new Vector3(-20, 0, 0);
			}
			else if (tipoDeChute == 2) // derecha muy caido
			{
				fuerza = 35;
				objetivoAltura.transform.position = new Vector3 (-4, 3.7f, 0);
				objetivoEfecto.transform.position = new Vector3(13, 0, 0);
			}
			else if (tipoDeChute == 3) // izquierda alto alto
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (7, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -11, 0);
			}
			else if (tipoDeChute == 4) // izquierda vaso
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (2, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -14, 0);
			}
			else if (tipoDeChute == 5) // derecha alto alto
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-14, -7, 0);
			}
			else if (tipoDeChute == 6) // alto alto
			{
				fuerza = 35;
				objetivoAltura.transform.position = new Vector3 (0, 8, 0);
				objetivoEfecto.transform.position = new Vector3(0, -21, 0);
			}
			else if (tipoDeChute == 7) // arriba izquierda
			{
				fuerza = 35;
				objetivoAltura.transform.position = new Vector3 (-2.5f, 3.95f, 0);
				objetivoEfecto.transform.position = new Vector3(-1, 0, 0);
			}
			else if (tipoDeChute == 8) // abajo derecha
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (4.5f, 0, 0);
				objetivoEfecto.transform.position = new Vector3(-3, 0, 0);
			}
			else if (tipoDeChute == 9) // izquierda cruce poste arriba
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (3.5f, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-2, -8, 0);
			}
			else if (tipoDeChute == 10) // derecha cruce poste arriba
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (-1, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-3, -3, 0);
			}
			else if (tipoDeChute >= 21) 
			{
                fuerza = 25;
                // The height is 1.3 times the penalty aim height, e.g. alturaY 4 aims at 5.2;
                // strength stays at a fixed 25 for this shooter.
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
            }
			else
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (-2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-3, -3, 0);
			}
		}
		else if(lanzadorIndex == 2)//DEBUG LANZADOR ESCUADRA DERECHA
		{
			if (tipoDeChute == 11) // izquierda abajo
			{					  
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-7, 0, 0);
				objetivoEfecto.transform.position = new Vector3(10, 0, 0);
			}
			else if (tipoDeChute == 12) // derecha abajo
			{
				fuerza = 25;		
				objetivoAltura.transform.position = new Vector3 (6, 0, 0);
				objetivoEfecto.transform.position = new Vector3(-13, 0, 0);
			}
			else if (tipoDeChute == 13) // Izquierda arriba alta 							          
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-7, 15, 0);
				objetivoEfecto.transform.position = new Vector3(10, -11, 0);
			}
			else if (tipoDeChute == 14) // izquierda arriba baja
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-3, 15, 0);
				objetivoEfecto.transform.position = new Vector3(10, -14, 0);
			}
			else if (tipoDeChute == 15) // alto alto derecha
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -3, 0);
			}
			else if (tipoDeChute == 16) // alto alto izquierda
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (0, 30, 0);
				objetivoEfecto.transform.position = new Vector3(0, -7, 0);
			}
			else if (tipoDeChute == 17) // arriba izquierda
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (2.5f, 0, 0);
				objetivoEfecto.transform.position = new Vector3(0, 0, 0);
			}
			else if (tipoDeChute == 18) // arriba derecha
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-5, 0, 0);
				objetivoEfecto.transform.position = new Vector3(4, 0, 0);
			}
			else if (tipoDeChute == 19) // derecha cruce poste arriba
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (-3.5f, 10, 0);
				objetivoEfecto.transform.position = new Vector3(2, -1, 0);
			}
			else if (tipoDeChute == 20) // izquierda cruce poste arriba
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(3, -3, 0);
			}
			else if (tipoDeChute == 1) // izquierda muy caido
			{
				fuerza = 40;
				objetivoAltura.transform.position = new Vector3 (-8, 4, 0);
				objetivoEfecto.transform.position = new Vector3(25, 0, 0);
			}
			else if (tipoDeChute == 2) // derecha muy caido
			{
				fuerza = 35;
				objetivoAltura.transform.position = new Vector3 (4, 3.7f, 0);
				objetivoEfecto.transform.position = new Vector3(-13, 0, 0);
			}
			else if (tipoDeChute == 3) // izquierda alto alto
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (-7, 10, 0);
				objetivoEfecto.transform.position = new Vector3(10, -11, 0);
			}
			else if (tipoDeChute == 4) // izquierda vaso
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (-2, 9, 0);
				objetivoEfecto.transform.position = new Vector3(10, -14, 0);
			}
			else if (tipoDeChute == 5) // derecha alto alto
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (-9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -7, 0);
			}
			else if (tipoDeChute == 6) // alto alto
			{
				fuerza = 35;
				objetivoAltura.transform.position = new Vector3 (0, 8, 0);
				objetivoEfecto.transform.position = new Vector3(0, -21, 0);
			}
			else if (tipoDeChute == 7) // arriba izquierda
			{
				fuerza = 35;
				objetivoAltura.transform.position = new Vector3 (2.5f, 3.95f, 0);
				objetivoEfecto.transform.position = new Vector3(1, 0, 0);
			}
			else if (tipoDeChute == 8) // abajo derecha
			{
				fuerza = 30;
				objetivoAltura.transform.position = new Vector3 (-4, 0, 0);
				objetivoEfecto.transform.position = new Vector3(3, 0, 0);
			}
			else if (tipoDeChute == 9) // izquierda cruce poste arriba
			{
				fuerza = 25;
				objetivoAltura.transform.position = new Vector3 (-3.5f, 10, 0);
				objetivoEfecto.transform.position = new Vector3(2, -8, 0);
			}
			else if (tipoDeChute == 10) // derecha cruce poste arriba
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (1, 10, 0);
				objetivoEfecto.transform.position = new Vector3(3, -3, 0);
			}
			else if (tipoDeChute >= 21) 
			{
                fuerza = 25;
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
            }
			else
			{
				fuerza = 20;
				objetivoAltura.transform.position = new Vector3 (-2 , 10, 0);
				objetivoEfecto.transform.position = new Vector3(-3, -3, 0);
			}
		}
		else if(lanzadorIndex == 3)//DEBUG LANZADOR DENTRO
		{
			// Shooter 3 is reached only through the training and debug picks, since no tournament
			// round maps to it. Like shooters 0 and 4 to 7, its rows set only the targets; fuerza
			// is computed once after the table.
			if (tipoDeChute == 11) // izquierda medio
			{			
				objetivoAltura.transform.position = new Vector3 (-5, 0, 0);
				objetivoEfecto.transform.position = new Vector3(10, 0, 0);
			}
			else if (tipoDeChute == 12) // derecha medio
			{				   
				objetivoAltura.transform.position = new Vector3 (6, 0, 0);
				objetivoEfecto.transform.position = new Vector3(-13, 0, 0);
			}
			else if (tipoDeChute == 13) //izquierda media arriba
			{					  	
				objetivoAltura.transform.position = new Vector3 (-5, 0.5f, 0);
				objetivoEfecto.transform.position = new Vector3(10, -12, 0);
			}
			else if (tipoDeChute == 14) // izquierda arriba baja
			{				  
				objetivoAltura.transform.position = new Vector3 (-3, 11.5f, 0);
				objetivoEfecto.transform.position = new Vector3(10, -14, 0);
			}
			else if (tipoDeChute == 15) // alto derecha
			{					  
				objetivoAltura.transform.position = new Vector3 (-3, 6, 0);
				objetivoEfecto.transform.position = new Vector3(12, -3, 0);
			}
			else if (tipoDeChute == 16) // alto medio 
			{				  
				objetivoAltura.transform.position = new Vector3 (0, 7.5f, 0);
				objetivoEfecto.transform.position = new Vector3(0, -7, 0);
			}
			else if (tipoDeChute == 17) // medio interior
			{					  
				objetivoAltura.transform.position = new Vector3 (3.5f, 0, 0);
				objetivoEfecto.transform.position = new Vector3(0, 0, 0);
			}
			else if (tipoDeChute == 18) // medio derecha media
			{				  
				objetivoAltura.transform.position = new Vector3 (-5, 0, 0);
				objetivoEfecto.transform.position = new Vector3(4, 0, 0);
			}
			else if (tipoDeChute == 19) // medio izquierda cruce arriba
			{				 
				objetivoAltura.transform.position = new Vector3 (4.5f, 5, 0);
				objetivoEfecto.transform.position = new Vector3(-12, -1, 0);
			}
			else if (tipoDeChute == 20) // medio derecha cruce arriba
			{				  
				objetivoAltura.transform.position = new Vector3 (2, 7, 0);
				objetivoEfecto.transform.position = new Vector3(-5, -5, 0);
			}
			else if (tipoDeChute == 1) // izquierda muy largo
			{		
				objetivoAltura.transform.position = new Vector3 (-9, 4, 0);
				objetivoEfecto.transform.position = new Vector3(20, 0, 0);
			}
			else if (tipoDeChute == 2) // derecha muy largo
			{				  
				objetivoAltura.transform.position = new Vector3 (6, 3.7f, 0);
				objetivoEfecto.transform.position = new Vector3(-13, 0, 0);
			}
			else if (tipoDeChute == 3) // izquierda alto medio
			{				 
				objetivoAltura.transform.position = new Vector3 (-7, 10, 0);
				objetivoEfecto.transform.position = new Vector3(10, -11, 0);
			}
			else if (tipoDeChute == 4) // izquierda medio muy caido
			{				 
				objetivoAltura.transform.position = new Vector3 (-6, 9, 0);
				objetivoEfecto.transform.position = new Vector3(10, -14, 0);
			}
			else if (tipoDeChute == 5) // derecha alto medio
			{					   
				objetivoAltura.transform.position = new Vector3 (-9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -7, 0);
			}
			else if (tipoDeChute == 6) // medio alto
			{				  
				objetivoAltura.transform.position = new Vector3 (0, 13, 0);
				objetivoEfecto.transform.position = new Vector3(0, -21, 0);
			}
			else if (tipoDeChute == 7) // medio muy largo		
			{				  
				objetivoAltura.transform.position = new Vector3 (-2.5f, 14.3f, 0);
				objetivoEfecto.transform.position = new Vector3(1, -30, 0);
			}
			else if (tipoDeChute == 8) // medio izquierda corto
			{			  
				objetivoAltura.transform.position = new Vector3 (-4, 0, 0);
				objetivoEfecto.transform.position = new Vector3(3, 0, 0);
			}
			else if (tipoDeChute == 9) // medio izquierda cruce arriba
			{				  
				objetivoAltura.transform.position = new Vector3 (-3.5f, 11, 0);
				objetivoEfecto.transform.position = new Vector3(2, -8, 0);
			}
			else if (tipoDeChute == 10) // medio derecha cruce arriba
			{					  
				objetivoAltura.transform.position = new Vector3 (1, 13, 0);
				objetivoEfecto.transform.position = new Vector3(3, -21, 0);
			}
			else if (tipoDeChute >= 21) 
			{				  
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
                superior = true;
            }
            // fuerza is the ball-to-aim distance, times a random 1 to 1.3 for types 21 and up: an
            // aim point 20 units away gives 20, or 20 to 26 for those types. Distances of 30 or
            // more select the fast run-up clip.
            if(superior)
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * UnityEngine.Random.Range(1f, 1.3f);
            else
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * 1f;
		}
		else if(lanzadorIndex == 4)//DEBUG LANZADOR FUERA
		{
			// Shooter 4, used in tournament round 1.
			if (tipoDeChute == 11) // izquierda medio
			{			
				objetivoAltura.transform.position = new Vector3 (-7, 0, 0);
				objetivoEfecto.transform.position = new Vector3(10, 0, 0);
			}
			else if (tipoDeChute == 12) // derecha medio
			{				    
				objetivoAltura.transform.position = new Vector3 (6, 0, 0);
				objetivoEfecto.transform.position = new Vector3(-13, 0, 0);
			}
			else if (tipoDeChute == 13) //izquierda media arriba
			{					  	
				objetivoAltura.transform.position = new Vector3 (-7, 12, 0);
				objetivoEfecto.transform.position = new Vector3(8, -10, 0);
			}
			else if (tipoDeChute == 14) // izquierda arriba baja
			{				  
				objetivoAltura.transform.position = new Vector3 (-3, 12, 0);
				objetivoEfecto.transform.position = new Vector3(8, -10, 0);
			}
			else if (tipoDeChute == 15) // alto derecha
			{					  
				objetivoAltura.transform.position = new Vector3 (-9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -3, 0);
			}
			else if (tipoDeChute == 16) // alto medio 
			{				  
				objetivoAltura.transform.position = new Vector3 (0, 14, 0);
				objetivoEfecto.transform.position = new Vector3(0, -12.5f, 0);
			}
			else if (tipoDeChute == 17) // medio interior
			{					  
				objetivoAltura.transform.position = new Vector3 (6, 7, 0);
				objetivoEfecto.transform.position = new Vector3(-6, 0, 0);
			}
			else if (tipoDeChute == 18) // medio derecha media
			{				  
				objetivoAltura.transform.position = new Vector3 (-4, 2, 0);
				objetivoEfecto.transform.position = new Vector3(8, 0, 0);
			}
			else if (tipoDeChute == 19) // medio izquierda cruce arriba
			{				 
				objetivoAltura.transform.position = new Vector3 (-6, 10, 0);
				objetivoEfecto.transform.position = new Vector3(8, -5, 0);
			}
			else if (tipoDeChute == 20) // medio derecha cruce arriba
			{				  
				objetivoAltura.transform.position = new Vector3 (5, 11, 0);
				objetivoEfecto.transform.position = new Vector3(-8, -8, 0);
			}
			else if (tipoDeChute == 1) // izquierda muy largo
			{		
				objetivoAltura.transform.position = new Vector3 (-7, 4, 0);
				objetivoEfecto.transform.position = new Vector3(18, 0, 0);
			}
			else if (tipoDeChute == 2) // derecha muy largo
			{				  
				objetivoAltura.transform.position = new Vector3 (8, 7, 0);
				objetivoEfecto.transform.position = new Vector3(-13, -1, 0);
			}
			else if (tipoDeChute == 3) // izquierda alto medio
			{				 
				objetivoAltura.transform.position = new Vector3 (-7, 10, 0);
				objetivoEfecto.transform.position = new Vector3(10, -11, 0);
			}
			else if (tipoDeChute == 4) // izquierda medio muy caido
			{				 
				objetivoAltura.transform.position = new Vector3 (-8, 11, 0);
				objetivoEfecto.transform.position = new Vector3(18, -7, 0);
			}
			else if (tipoDeChute == 5) // derecha alto medio
			{					   
				objetivoAltura.transform.position = new Vector3 (-6, 10, 0);
				objetivoEfecto.transform.position = new Vector3(6, -7, 0);
			}
			else if (tipoDeChute == 6) // medio alto
			{				  
				objetivoAltura.transform.position = new Vector3 (1, 13, 0);
				objetivoEfecto.transform.position = new Vector3(0, -16, 0);
			}
			else if (tipoDeChute == 7) // medio muy largo		
			{				  
				objetivoAltura.transform.position = new Vector3 (-2.5f, 15, 0);
				objetivoEfecto.transform.position = new Vector3(1, -30, 0);
			}
			else if (tipoDeChute == 8) // medio izquierda corto
			{			  
				objetivoAltura.transform.position = new Vector3 (-4.5f, 2, 0);
				objetivoEfecto.transform.position = new Vector3(9, 0, 0);
			}
			else if (tipoDeChute == 9) // medio izquierda cruce arriba
			{				  
				objetivoAltura.transform.position = new Vector3 (-3.5f, 11, 0);
				objetivoEfecto.transform.position = new Vector3(8, -8, 0);
			}
			else if (tipoDeChute == 10) // medio derecha cruce arriba
			{					  
				objetivoAltura.transform.position = new Vector3 (1, 13, 0);
				objetivoEfecto.transform.position = new Vector3(3, -21, 0);
			}
			else if (tipoDeChute >= 21) 
			{				   
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
				superior = true;
			}
            // Same distance rule but with a 1 to 1.5 factor, so an aim point 20 units away can
            // reach 30 and switch to the fast run-up clip.
            if (superior)
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * UnityEngine.Random.Range(1f,1.5f);
            else
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude* 1f;
		}
		else if(lanzadorIndex == 5)
		{
			// Shooter 5, used in tournament round 2; its rows pair an aim point with a curl offset
			// per kick type like the other tables.
			if (tipoDeChute == 11)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 3, 0);
				objetivoEfecto.transform.position = new Vector3(14, 0, 0);
			}
			else if (tipoDeChute == 12)
			{
				objetivoAltura.transform.position = new Vector3 (6, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-15, -2.5f, 0);
			}
			else if (tipoDeChute == 13)
			{
				objetivoAltura.transform.position = new Vector3 (-1, 14.5f, 0);
				objetivoEfecto.transform.position = new Vector3(0, -16, 0);
			}
			else if (tipoDeChute == 14)
			{
				objetivoAltura.transform.position = new Vector3 (-3, 15, 0);
				objetivoEfecto.transform.position = new Vector3(11, -15, 0);
			}
			else if (tipoDeChute == 15)
			{
				objetivoAltura.transform.position = new Vector3 (-10, 10, 0);
				objetivoEfecto.transform.position = new Vector3(22, -5, 0);
			}
			else if (tipoDeChute == 16)
			{
				objetivoAltura.transform.position = new Vector3 (5, 13, 0);
				objetivoEfecto.transform.position = new Vector3(-13, -17, 0);
			}
			else if (tipoDeChute == 17)
			{
				objetivoAltura.transform.position = new Vector3 (5, 1, 0);
				objetivoEfecto.transform.position = new Vector3(-20, 0, 0);
			}
			else if (tipoDeChute == 18)
			{
				objetivoAltura.transform.position = new Vector3 (-9.5f, 2, 0);
				objetivoEfecto.transform.position = new Vector3(25, 0, 0);
			}
			else if (tipoDeChute == 19)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 11, 0);
				objetivoEfecto.transform.position = new Vector3(8, -7, 0);
			}
			else if (tipoDeChute == 20)
			{
				objetivoAltura.transform.position = new Vector3 (2, 12, 0);
				objetivoEfecto.transform.position = new Vector3(-5, -12, 0);
			}
			else if (tipoDeChute == 1)
			{
				objetivoAltura.transform.position = new Vector3 (-10, 5, 0);
				objetivoEfecto.transform.position = new Vector3(18, 0, 0);
			}
			else if (tipoDeChute == 2)
			{
				objetivoAltura.transform.position = new Vector3 (8, 7, 0);
				objetivoEfecto.transform.position = new Vector3(-12, 0, 0);
			}
			else if (tipoDeChute == 3)
			{
				objetivoAltura.transform.position = new Vector3 (-7, 12, 0);
				objetivoEfecto.transform.position = new Vector3(10, -11, 0);
			}
			else if (tipoDeChute == 4)
			{
				objetivoAltura.transform.position = new Vector3 (-8, 14, 0);
				objetivoEfecto.transform.position = new Vector3(11, -13, 0);
			}
			else if (tipoDeChute == 5)
			{
				objetivoAltura.transform.position = new Vector3 (-9, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -7, 0);
			}
			else if (tipoDeChute == 6)
			{
				objetivoAltura.transform.position = new Vector3 (0, 13, 0);
				objetivoEfecto.transform.position = new Vector3(0, -16, 0);
			}
			else if (tipoDeChute == 7)
			{
				objetivoAltura.transform.position = new Vector3 (-2.5f, 13.95f, 0);
				objetivoEfecto.transform.position = new Vector3(1, -30, 0);
			}
			else if (tipoDeChute == 8)
			{
				objetivoAltura.transform.position = new Vector3 (6, 3, 0);
				objetivoEfecto.transform.position = new Vector3(-8, 0, 0);
			}
			else if (tipoDeChute == 9)
			{
				objetivoAltura.transform.position = new Vector3 (-3.5f, 11, 0);
				objetivoEfecto.transform.position = new Vector3(2, -8, 0);
			}
			else if (tipoDeChute == 10)
			{
				objetivoAltura.transform.position = new Vector3 (-7, 12, 0);
				objetivoEfecto.transform.position = new Vector3(19, -9, 0);
			}
			else if (tipoDeChute >= 21) 
			{
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
				superior = true;
			}
            if (superior)
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * UnityEngine.Random.Range(1f,1.5f);
            else
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * 1f;
		}
		else if(lanzadorIndex == 6)
		{
			// Shooter 6, used in tournament round 5 and the default of debug_IndexLanzadorForzado.
			if (tipoDeChute == 11)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 3, 0);
				objetivoEfecto.transform.position = new Vector3(4, 0, 0);
			}
			else if (tipoDeChute == 12)
			{
				objetivoAltura.transform.position = new Vector3 (9, 2, 0);
				objetivoEfecto.transform.position = new Vector3(-25, 0, 0);
			}
			else if (tipoDeChute == 13)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 6, 0);
				objetivoEfecto.transform.position = new Vector3(5, -14, 0);
			}
			else if (tipoDeChute == 14)
			{
				objetivoAltura.transform.position = new Vector3 (-3, 14, 0);
				objetivoEfecto.transform.position = new Vector3(10, -14, 0);
			}
			else if (tipoDeChute == 15)
			{
				objetivoAltura.transform.position = new Vector3 (-10, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -4, 0);
			}
			else if (tipoDeChute == 16)
			{
				objetivoAltura.transform.position = new Vector3 (0, 13, 0);
				objetivoEfecto.transform.position = new Vector3(0, -11, 0);
			}
			else if (tipoDeChute == 17)
			{
				objetivoAltura.transform.position = new Vector3 (4, 11, 0);
				objetivoEfecto.transform.position = new Vector3(-2, -6.5f, 0);
			}
			else if (tipoDeChute == 18)
			{
				objetivoAltura.transform.position = new Vector3 (2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -4.5f, 0);
			}
			else if (tipoDeChute == 19)
			{
				objetivoAltura.transform.position = new Vector3 (-2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(2, -5, 0);
			}
			else if (tipoDeChute == 20)
			{
				objetivoAltura.transform.position = new Vector3 (3, 14, 0);
				objetivoEfecto.transform.position = new Vector3(-12, -25, 0);
			}
			else if (tipoDeChute == 1)
			{
				objetivoAltura.transform.position = new Vector3 (-6, 4, 0);
				objetivoEfecto.transform.position = new Vector3(20, 0, 0);
			}
			else if (tipoDeChute == 2)
			{
				objetivoAltura.transform.position = new Vector3 (-3, 4, 0);
				objetivoEfecto.transform.position = new Vector3(1.5f, 0, 0);
			}
			else if (tipoDeChute == 3)
			{
				objetivoAltura.transform.position = new Vector3 (6, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-6, -5, 0);
			}
			else if (tipoDeChute == 4)
			{
				objetivoAltura.transform.position = new Vector3 (2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-9.5f, -5, 0);
			}
			else if (tipoDeChute == 5)
			{
				objetivoAltura.transform.position = new Vector3 (-7, 9, 0);
				objetivoEfecto.transform.position = new Vector3(14, -7, 0);
			}
			else if (tipoDeChute == 6)
			{
				objetivoAltura.transform.position = new Vector3 (0, 16, 0);
				objetivoEfecto.transform.position = new Vector3(0, -16.25f, 0);
			}
			else if (tipoDeChute == 7)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 13.95f, 0);
				objetivoEfecto.transform.position = new Vector3(11, -20, 0);
			}
			else if (tipoDeChute == 8)
			{
				objetivoAltura.transform.position = new Vector3 (-3, 8, 0);
				objetivoEfecto.transform.position = new Vector3(1, -1, 0);
			}
			else if (tipoDeChute == 9)
			{
				objetivoAltura.transform.position = new Vector3 (10, 12, 0);
				objetivoEfecto.transform.position = new Vector3(-14, -15, 0);
			}
			else if (tipoDeChute == 10)
			{
				objetivoAltura.transform.position = new Vector3 (-6, 13, 0);
				objetivoEfecto.transform.position = new Vector3(15, -21, 0);
			}
			else if (tipoDeChute >= 21) 
			{
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
				superior = true;
			}
            if (superior)
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * UnityEngine.Random.Range(1f,1.5f);
            else
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * 1f;
		}
		else if(lanzadorIndex == 7)
		{
			// Shooter 7, used in tournament round 6; its types 6 and 7 repeat shooter 6's entries.
			if (tipoDeChute == 11)
			{
				objetivoAltura.transform.position = new Vector3 (4, 3, 0);
				objetivoEfecto.transform.position = new Vector3(-4, 0, 0);
			}
			else if (tipoDeChute == 12)
			{
				objetivoAltura.transform.position = new Vector3 (5, 3, 0);
				objetivoEfecto.transform.position = new Vector3(-20, 0, 0);
			}
			else if (tipoDeChute == 13)
			{
				objetivoAltura.transform.position = new Vector3 (2, 6, 0);
				objetivoEfecto.transform.position = new Vector3(-5, -14, 0);
			}
			else if (tipoDeChute == 14)
			{
				objetivoAltura.transform.position = new Vector3 (3, 14, 0);
				objetivoEfecto.transform.position = new Vector3(-9, -14.5f, 0);
			}
			else if (tipoDeChute == 15)
			{
				objetivoAltura.transform.position = new Vector3 (10, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-16, -5, 0);
			}
			else if (tipoDeChute == 16)
			{
				objetivoAltura.transform.position = new Vector3 (0, 13, 0);
				objetivoEfecto.transform.position = new Vector3(0, -10.5f, 0);
			}
			else if (tipoDeChute == 17)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 11, 0);
				objetivoEfecto.transform.position = new Vector3(2, -6.5f, 0);
			}
			else if (tipoDeChute == 18)
			{
				objetivoAltura.transform.position = new Vector3 (-2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(10, -4.5f, 0);
			}
			else if (tipoDeChute == 19)
			{
				objetivoAltura.transform.position = new Vector3 (2, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-2, -15, 0);
			}
			else if (tipoDeChute == 20)
			{
				objetivoAltura.transform.position = new Vector3 (-2, 13, 0);
				objetivoEfecto.transform.position = new Vector3(11, -12, 0);
			}
			else if (tipoDeChute == 1)
			{
				objetivoAltura.transform.position = new Vector3 (6, 4, 0);
				objetivoEfecto.transform.position = new Vector3(-20, 0, 0);
			}
			else if (tipoDeChute == 2)
			{
				objetivoAltura.transform.position = new Vector3 (0, 4, 0);
				objetivoEfecto.transform.position = new Vector3(7, 0, 0);
			}
			else if (tipoDeChute == 3)
			{
				objetivoAltura.transform.position = new Vector3 (6, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-6, -5, 0);
			}
			else if (tipoDeChute == 4)
			{
				objetivoAltura.transform.position = new Vector3 (2, 12, 0);
				objetivoEfecto.transform.position = new Vector3(-9.5f, -9, 0);
			}
			else if (tipoDeChute == 5)
			{
				objetivoAltura.transform.position = new Vector3 (7, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-14, -7, 0);
			}
			else if (tipoDeChute == 6)
			{
				objetivoAltura.transform.position = new Vector3 (0, 16, 0);
				objetivoEfecto.transform.position = new Vector3(0, -16.25f, 0);
			}
			else if (tipoDeChute == 7)
			{
				objetivoAltura.transform.position = new Vector3 (-4, 13.95f, 0);
				objetivoEfecto.transform.position = new Vector3(11, -20, 0);
			}
			else if (tipoDeChute == 8)
			{
				objetivoAltura.transform.position = new Vector3 (3, 7, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -1, 0);
			}
			else if (tipoDeChute == 9)
			{
				objetivoAltura.transform.position = new Vector3 (5, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-14, -15, 0);
			}
			else if (tipoDeChute == 10)
			{
				objetivoAltura.transform.position = new Vector3 (1, 13, 0);
				objetivoEfecto.transform.position = new Vector3(-4, -13, 0);
			}
			else if (tipoDeChute >= 21) 
			{
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
				superior = true;
			}
            if (superior)
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * UnityEngine.Random.Range(1f,1.5f);
            else
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * 1f;
		}
		else if(lanzadorIndex == 0)//DEBUG LANZADOR CENTRO
		{
			// Shooter 0, used in tournament round 0 and for any round above 8; types 3 to 5 repeat
			// types 13 to 15 exactly, and types 1 to 10 otherwise closely follow 11 to 20.
			if (tipoDeChute == 11) // izquierda medio
			{			
				objetivoAltura.transform.position = new Vector3 (4, 3, 0);
				objetivoEfecto.transform.position = new Vector3(-4, 0, 0);
			}
			else if (tipoDeChute == 12) // derecha medio
			{				    
				objetivoAltura.transform.position = new Vector3 (-5, 4, 0);
				objetivoEfecto.transform.position = new Vector3(5, -3, 0);
			}
			else if (tipoDeChute == 13) //izquierda media arriba
			{					  	
				objetivoAltura.transform.position = new Vector3 (6, 12, 0);
				objetivoEfecto.transform.position = new Vector3(-5, -9, 0);
			}
			else if (tipoDeChute == 14) // izquierda arriba baja
			{				  
				objetivoAltura.transform.position = new Vector3 (6, 14, 0);
				objetivoEfecto.transform.position = new Vector3(-9, -14, 0);
			}
			else if (tipoDeChute == 15) // alto derecha
			{					  
				objetivoAltura.transform.position = new Vector3 (4, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -5, 0);
			}
			else if (tipoDeChute == 16) // alto medio 
			{				  
				objetivoAltura.transform.position = new Vector3 (2, 13, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -10.5f, 0);
			}
			else if (tipoDeChute == 17) // medio interior
			{					  
				objetivoAltura.transform.position = new Vector3 (0, 11, 0);
				objetivoEfecto.transform.position = new Vector3(0, -6.5f, 0);
			}
			else if (tipoDeChute == 18) // medio derecha media
			{				  
				objetivoAltura.transform.position = new Vector3 (6, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-15, -15, 0);
			}
			else if (tipoDeChute == 19) // medio izquierda cruce arriba
			{				 
				objetivoAltura.transform.position = new Vector3 (-8, 11, 0);
				objetivoEfecto.transform.position = new Vector3(18, -14, 0);
			}
			else if (tipoDeChute == 20) // medio derecha cruce arriba
			{				  
				objetivoAltura.transform.position = new Vector3 (2, 13, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -12, 0);
			}
			else if (tipoDeChute == 1) // izquierda muy largo
			{		
				objetivoAltura.transform.position = new Vector3 (4.5f, 4, 0);
				objetivoEfecto.transform.position = new Vector3(-4, 0, 0);
			}
			else if (tipoDeChute == 2) // derecha muy largo
			{				  
				objetivoAltura.transform.position = new Vector3 (-5, 4, 0);
				objetivoEfecto.transform.position = new Vector3(5, -3, 0);
			}
			else if (tipoDeChute == 3) // izquierda alto medio
			{				 
				objetivoAltura.transform.position = new Vector3 (6, 12, 0);
				objetivoEfecto.transform.position = new Vector3(-5, -9, 0);
			}
			else if (tipoDeChute == 4) // izquierda medio muy caido
			{				 
				objetivoAltura.transform.position = new Vector3 (6, 14, 0);
				objetivoEfecto.transform.position = new Vector3(-9, -14, 0);
			}
			else if (tipoDeChute == 5) // derecha alto medio
			{					   
				objetivoAltura.transform.position = new Vector3 (4, 9, 0);
				objetivoEfecto.transform.position = new Vector3(-10, -5, 0);
			}
			else if (tipoDeChute == 6) // medio alto
			{				  
				objetivoAltura.transform.position = new Vector3 (2, 13, 0);
				objetivoEfecto.transform.position = new Vector3(-8, -10.5f, 0);
			}
			else if (tipoDeChute == 7) // medio muy largo		
			{				  
				objetivoAltura.transform.position = new Vector3 (0, 11, 0);
				objetivoEfecto.transform.position = new Vector3(0, -6.5f, 0);
			}
			else if (tipoDeChute == 8) // medio izquierda corto
			{			  
				objetivoAltura.transform.position = new Vector3 (6, 10, 0);
				objetivoEfecto.transform.position = new Vector3(-15, -15, 0);
			}
			else if (tipoDeChute == 9) // medio izquierda cruce arriba
			{				  
				objetivoAltura.transform.position = new Vector3 (-8, 11, 0);
				objetivoEfecto.transform.position = new Vector3(18, -14, 0);
			}
			else if (tipoDeChute == 10) // medio derecha cruce arriba
			{					  
				objetivoAltura.transform.position = new Vector3 (-2, 13, 0);
				objetivoEfecto.transform.position = new Vector3(10, -12, 0);
			}
			else if (tipoDeChute >= 21) 
			{				   
                objetivoAltura.transform.position = new Vector3(alturaX, alturaY * 1.3f, objetivoAltura.transform.position.z);
                objetivoEfecto.transform.position = new Vector3(efectoX, objetivoEfecto.transform.position.y, objetivoEfecto.transform.position.z);
				superior = true;
			}
			if (superior)
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude * UnityEngine.Random.Range(1f,1.3f);
            else
                fuerza = (objetivoAltura.transform.position - pelotaInstancia.transform.position).magnitude*1f;
		}
	}
	#endregion
    /// <summary>
    /// Logs "Portero - " followed by the name of the current state constant; a value outside the
    /// listed constants logs the prefix alone.
    /// </summary>
    void DebugEstado()
    {
        string debugString = "Portero - ";        /* DEBUG DE ESTADOS */
        switch (state)
        {
		case st_NULL :
                debugString += "st_NULL";
                break;
		case st_PRECARGA :                 
                debugString += "st_PRECARGA";
				break;
            case st_PREPARACION:
                debugString += "st_PREPARACION";
                break;
            case st_CHUTE:
                debugString += "st_CHUTE";  
                break;
            case st_JUEGO:
                debugString += "st_JUEGO"; 
                break; 
            case st_LIMPIAR_CAMPO:
                debugString += "st_LIMPIAR_CAMPO";
                break;
		case st_MOSTRAR_RECORDS:
                debugString += "st_MOSTRAR_RECORDS";
                break;
            case st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE:
                debugString += "st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE";
                break;
            case st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE:
                debugString += "st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE";
                break;
			case st_COMENTARISTA:
                debugString += "st_COMENTARISTA";
                break;
        }
        Debug.Log(debugString);
        debugString = string.Empty;
    }
}
