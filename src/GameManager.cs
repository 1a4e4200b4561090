/*
 * Keeps one persistent GameManager across scene loads and drives scene changes behind a
 * full-screen CanvasGroup fade. Awake keeps the first instance and destroys any later copy. Once
 * EstoyInicializado is called, Update makes a single exit from the start scene through
 * ChangeSceneWithType and then clears the fade. The FadeIn coroutines cover the view and can then
 * switch mode or scene, and FadeWhenSceneLoaded maps a scene type to its scene name before fading
 * out. Each frame, Update also sets anti-aliasing and menu music for the current scene, retries a
 * failed scene unload and recenters the Cardboard view on touch or the R key.
 */
#define CARDBOARD

using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
#region VARIABLES
	/// <summary>
	/// Values are grouped by tens: menus below 10, Gkppr_ types from 10 and Shtr_ types from 20;
	/// FadeWhenSceneLoaded maps each of them to a scene name.
	/// </summary>
	public enum ESceneType
	{
		SelectorModo = 0,
        PantallaTorneos = 1,
        Gkppr_Training = 10,
        Gkppr_Penalty = 11,
		Gkppr_Freekicks = 12,
		Shtr_Penalty = 20,
		Shtr_Freekicks = 21,
		Shtr_PenaltyTrain = 22,
		Shtr_FreekicksTrain = 23
	}
	// Public
	public static GameManager instance;
	[HideInInspector] public ESceneType tipoEscenaParaActivar;
	[HideInInspector] public int ultimoTorneoOfflineDesbloqueadoPenalty;
	[HideInInspector] public int ultimoTorneoOfflineDesbloqueadoFreekicks;
	[HideInInspector] public Pose3D initialHeadOrientation;

    public static string VERSION = "1.0";

    //Prefabs
    public GameObject cardboardPrefab;

    [HideInInspector] public ESceneType torneoCargado;
    [HideInInspector] public int gameState = 0;
    [HideInInspector] public MatchManager.eMatchMode nextModeToActivate;    

    [HideInInspector] public bool isTraining = true;
    
    public TorneoManager torneoManager;
	public CanvasGroup loadingFade;

	// Privadas
	private int escenaActiva;
	/// <summary>
	/// Build index of the scene last recorded as active; LiberarEscena compares it with the current
	/// active scene to decide whether anything must be unloaded.
	/// </summary>
	private int escenaActivaGuardada;
	/// <summary>
	/// Scene waiting to be unloaded; it is set to -1 once a retried unload succeeds.
	/// </summary>
	private int escenaActivaAntigua;
	private ChangeSceneWithType cambiaEscenaComponent;
	private LanguageManager languageManager;
	private bool inicializado = false;
	private bool musicaPuesta = false;
	private bool salidaDeInitHecha = false;
	/// <summary>
	/// Stays true while an unload is pending retry, so repeated LiberarEscena calls return early
	/// until it clears.
	/// </summary>
	private bool liberacionDeEscenaEnCurso = false;
	/// <summary>
	/// While true, Update retries the unload of escenaActivaAntigua every frame.
	/// </summary>
	private bool liberacionDeEscenaLista = false;
	/// <summary>
	/// Cached so the fade loops reuse one wait object instead of allocating a new one on every
	/// step.
	/// </summary>
	private WaitForSeconds whileWait = new WaitForSeconds(0.01f);
	private WaitForSeconds waitPoint75Seconds = new WaitForSeconds(0.75f);

	#endregion // VARIABLES

	#region FUNCIONES BASE
	private void Awake()
	{
		// DontDestroyOnLoad runs before the duplicate check, but a duplicate is destroyed right
		// after it, so only the first instance survives scene loads.
		DontDestroyOnLoad(gameObject);

		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}

		Inicializar();
	}

	// Use this for initialization
	void Start () 
	{
		// Records the starting scene so the first LiberarEscena call can tell whether the active
		// scene has changed.
		escenaActivaGuardada = SceneManager.GetActiveScene().buildIndex;
    }

    // Update is called once per frame
    void Update () 
	{
		// The block runs once, on the first frame after EstoyInicializado has been called.
		if (inicializado && !salidaDeInitHecha)
		{
			salidaDeInitHecha = true;

			// The scene is switched here only when the build-index-1 scene is active; in either
			// case the fade for the target type is started.
			if (SceneManager.GetActiveScene().buildIndex == 1)
			{
				cambiaEscenaComponent.CambiaEscenaActiva(cambiaEscenaComponent.tipoNuevaEscena);
			}

			StartCoroutine(FadeWhenSceneLoaded(cambiaEscenaComponent.tipoNuevaEscena));
		}

		// Runs every frame so that anti-aliasing and menu music follow whichever scene is active.
		AntiAliasCheck();

		if (liberacionDeEscenaLista) { LiberacionDeEscenaCheck(); }

        // Recentering is enabled only after the start-up exit has been made.
        if(salidaDeInitHecha)
        {
            if (Input.touchCount > 0 || Input.GetKeyDown(KeyCode.R))
            {
                Cardboard.SDK.Recenter();
            }
        }
    }
	#endregion

	#region FUNCIONES DE CARGA DE ESCENAS
	/// <summary>
	/// Unloads the previously saved scene once the active scene has changed; while a failed unload
	/// is being retried, further calls are ignored.
	/// </summary>
	public void LiberarEscena()
	{
		if (liberacionDeEscenaEnCurso) { return; }

		liberacionDeEscenaEnCurso = true;

		escenaActiva = SceneManager.GetActiveScene().buildIndex;

		// If the active scene is still the saved one, nothing is unloaded.
		if (escenaActiva != escenaActivaGuardada)
		{
			escenaActivaAntigua = escenaActivaGuardada;
			escenaActivaGuardada = SceneManager.GetActiveScene().buildIndex;

			// Only an unload that failed is left for Update to retry.
			liberacionDeEscenaLista = !SceneManager.UnloadScene(escenaActivaAntigua);
		}
		// The in-progress flag stays set only when the unload failed, so a successful or skipped
		// unload lets the next call run again.
		liberacionDeEscenaEnCurso = liberacionDeEscenaLista;
	}

	/// <summary>
	/// Called each frame by Update while a retry is pending; on success it clears both flags so
	/// LiberarEscena accepts new calls.
	/// </summary>
	private void LiberacionDeEscenaCheck()
	{
		if (SceneManager.UnloadScene(escenaActivaAntigua))
		{
			escenaActivaAntigua = -1;
			liberacionDeEscenaLista = false;
			liberacionDeEscenaEnCurso = false;
		}
	}
	#endregion

	#region FUNCIONES DE INICIALIZACION
	/// <summary>
	/// Marks start-up as finished; Update reacts to it on its next frame.
	/// </summary>
	public void EstoyInicializado()
	{
		inicializado = true;
	}
	#endregion

	#region FUNCIONES AUXILIARES
	/// <summary>
	/// Instant mode sets alpha to 0 and waits 0.75 s; otherwise alpha drops by 0.1 every 0.01 s,
	/// about ten steps from 1. Either way, the fade's BoxCollider is turned off at the end.
	/// </summary>
	public IEnumerator FadeOut(bool instant)
	{
		if (instant)
		{
			loadingFade.alpha = 0;
			yield return waitPoint75Seconds;
		}
		else
		{
			while (loadingFade.alpha > 0)
			{
				loadingFade.alpha -= 0.1f;
				yield return whileWait;
			}
		}

		loadingFade.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Lens flares of a non-training Match are hidden first and the fade's collider is turned on.
	/// Alpha then rises to 1 either at once with a 0.75 s wait or in 0.25 steps, four steps from 0.
	/// With jumpToSwap, MatchManager switches mode only once the view is covered.
	/// </summary>
	public IEnumerator FadeIn(bool instant, bool jumpToSwap=false)
	{
        if (SceneManager.GetActiveScene().name == "Match" && !GameManager.instance.isTraining)
        {
            MatchManager.instance.lensFlares.SetActive(false);
        }

        loadingFade.GetComponent<BoxCollider>().enabled = true;

        if (instant)
		{
			loadingFade.alpha = 1;
			yield return waitPoint75Seconds;
		}
		else
		{
			while (loadingFade.alpha < 1)
			{
				loadingFade.alpha += 0.25f;
				yield return whileWait;
			}
		}

        if (jumpToSwap)
        {
            MatchManager.instance.SwapMode();
        }
    }

    public IEnumerator FadeIn(bool instant, ESceneType jumpToScene)
    {    
        loadingFade.GetComponent<BoxCollider>().enabled = true;

        if (instant)
        {
            loadingFade.alpha = 1;
            yield return waitPoint75Seconds;
        }
        else
        {
            while (loadingFade.alpha < 1)
            {
                loadingFade.alpha += 0.25f;
                yield return whileWait;
            }
        }

        // The scene changes only after the fade has fully covered the view.
        cambiaEscenaComponent.CambiaEscenaActiva(jumpToScene);

        // Both menu types start the fade-out with SelectorModo, so the wait uses the "MainMenu"
        // name even for PantallaTorneos.
        if (jumpToScene == ESceneType.SelectorModo || jumpToScene == ESceneType.PantallaTorneos)
        {
            StartCoroutine(FadeWhenSceneLoaded(ESceneType.SelectorModo));                    
        }
    }

    public IEnumerator FadeWhenSceneLoaded(string sceneName)
	{
        // Lens flares hidden by FadeIn are shown again here when a non-training Match is active.
        if (SceneManager.GetActiveScene().name == "Match" && !GameManager.instance.isTraining)
        {
            MatchManager.instance.lensFlares.SetActive(true);
        }

        yield return SceneManager.GetSceneByName(sceneName).isLoaded;

		StartCoroutine(FadeOut(true));
	}

	public IEnumerator FadeWhenSceneLoaded(ESceneType sceneType)
    {
        if (SceneManager.GetActiveScene().name == "Match" && !GameManager.instance.isTraining)
        {
            MatchManager.instance.lensFlares.SetActive(true);
        }

        string sceneName = String.Empty;

		// Every enum value has a case, so sceneName is always set; all seven Gkppr_ and Shtr_
		// types share the single "Match" scene.
		switch (sceneType)
		{
			case ESceneType.SelectorModo:
				sceneName = "MainMenu";
				break;

            case ESceneType.PantallaTorneos:
                sceneName = "Torneos";
                break;

            case ESceneType.Gkppr_Training:
			case ESceneType.Gkppr_Penalty:
			case ESceneType.Gkppr_Freekicks:

			case ESceneType.Shtr_Penalty:
			case ESceneType.Shtr_Freekicks:

			case ESceneType.Shtr_PenaltyTrain:
			case ESceneType.Shtr_FreekicksTrain:
				sceneName = "Match";
				break;
		}
		
		yield return SceneManager.GetSceneByName(sceneName).isLoaded;

		StartCoroutine(FadeOut(true));
	}
	#endregion

	#region FUNCIONES PRIVADAS
	/// <summary>
	/// Called only from Awake for the first instance. It caps the frame rate at 60, sets the static
	/// instance and caches the sibling ChangeSceneWithType and TorneoManager components that Update
	/// and the fades rely on.
	/// </summary>
	private void Inicializar()
	{
        Application.targetFrameRate = 60;
        instance = this;
		
		languageManager = LanguageManager.instance;
		cambiaEscenaComponent = gameObject.GetComponent<ChangeSceneWithType>();

        InicializarCardboard();
        
        torneoManager = gameObject.GetComponent<TorneoManager>();
    }

    /// <summary>
    /// In "MainMenu" or "Torneos", anti-aliasing 0 is raised to 2 and the music check runs once per
    /// visit. Elsewhere, 2 is dropped to 0 and the once-per-visit flag is reset. Any other
    /// anti-aliasing value is left unchanged.
    /// </summary>
    private void AntiAliasCheck()
	{
		if (SceneManager.GetActiveScene().name == "MainMenu" ||
			SceneManager.GetActiveScene().name == "Torneos")
		{                        
			if (QualitySettings.antiAliasing == 0)
			{
				QualitySettings.antiAliasing = 2;
			}

			if (!musicaPuesta)
			{
				musicaPuesta = true;

				if (AudioManager.instance.activoMusica &&
					!AudioManager.instance.aSouceMusica.isPlaying)
				{
					AudioManager.instance.PlayMusic();
				}

                // StopSound runs on each menu entry after the music check, whether or not the
                // music was started.
                AudioManager.instance.StopSound();
            }            
		}
		else
		{
			if (QualitySettings.antiAliasing == 2)
			{
				QualitySettings.antiAliasing = 0;
			}

			musicaPuesta = false;
		}
	}

    /// <summary>
    /// Calls to this method are compiled only because CARDBOARD is defined at the top; it takes the
    /// child "CardboardMain" as the rig.
    /// </summary>
    [System.Diagnostics.Conditional("CARDBOARD")]
    private void InicializarCardboard()
    {
        cardboardPrefab = transform.Find("CardboardMain").gameObject;
    }

    /// <summary>
    /// Calls to this method compile only when OVR is defined. It builds a "VRcamera" parent, moves
    /// the main camera under it, removes the eye cameras and stereo components, moves CanvasHead
    /// onto the camera and destroys "CardboardMain".
    /// </summary>
    [System.Diagnostics.Conditional("OVR")]
    private void InicializarOVR()
    {
        cardboardPrefab = new GameObject();

        cardboardPrefab.gameObject.name = "VRcamera";
        cardboardPrefab.gameObject.transform.parent = transform;
        cardboardPrefab.gameObject.transform.localPosition = Vector3.zero;

        // The main camera must be reparented first, because the Find paths that follow are looked
        // up under the new object.
        Camera.main.gameObject.transform.parent = cardboardPrefab.transform;
        Camera.main.gameObject.transform.localPosition = Vector3.zero;
        Camera.main.gameObject.transform.localRotation = Quaternion.identity;

        Destroy(cardboardPrefab.transform.Find("Main Camera/Main Camera Left").gameObject);
        Destroy(cardboardPrefab.transform.Find("Main Camera/Main Camera Right").gameObject);
        Destroy(cardboardPrefab.transform.Find("Main Camera").GetComponent<StereoController>());
        Destroy(cardboardPrefab.transform.Find("Main Camera").GetComponent<CardboardAudioListener>());

        transform.Find("CardboardMain/Head/CanvasHead").gameObject.transform.parent = cardboardPrefab.transform.Find("Main Camera").gameObject.transform;
        cardboardPrefab.transform.Find("Main Camera/CanvasHead").gameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
        cardboardPrefab.transform.Find("Main Camera/CanvasHead").gameObject.GetComponent<RectTransform>().localRotation = Quaternion.identity;

        Destroy(transform.Find("CardboardMain").gameObject);
    }    
	#endregion
}
