// Plain stand-in for the game's scene files, not the editor's scenes: each scene that the scripts
// load is built in code as the plainest object tree that their fields and Find paths need, with
// blank placeholder art.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	/// <summary>Build index order; GameManager expects the boot scene at index 1.</summary>
	public static readonly string[] BuildList = { "Splash", "boot", "MainMenu", "Torneos", "Match", "Training", "Stadium" };

	public static void BuildScene(string scene)
	{
		switch (scene)
		{
			case "boot": Boot(); break;
			case "MainMenu": MainMenu(); break;
			case "Torneos": Torneos(); break;
			case "Match": Match(); break;
			case "Training": Venue("TrainingPitch"); break;
			case "Stadium": Venue("StadiumStands"); break;
		}
	}

	/// <summary>Calls GameManager.EstoyInicializado once the boot scene's managers are set.</summary>
	class BootScene : MonoBehaviour
	{
		void Start()
		{
			GameManager.instance.EstoyInicializado();
		}
	}

	/// <summary>
	/// The persistent GameManager object with the managers under it, the headset rig, the loading
	/// fade and the sound sources.
	/// </summary>
	static void Boot()
	{
		GameObject gm = Build.Obj("GameManager", null);

		GameObject rig = Build.Obj("CardboardMain", gm.transform);
		GameObject head = Build.Obj("Head", rig.transform);
		head.AddComponent<CardboardHead>();
		GameObject camera = Build.Obj("Main Camera", head.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<StereoController>();
		camera.AddComponent<CardboardAudioListener>();
		GameObject canvasHead = Build.Obj("CanvasHead", head.transform);
		GameObject cursor = Build.Obj("PuntoCursor", canvasHead.transform, new Vector3(0f, 0f, 0.5f));
		cursor.AddComponent<Image>();
		GameObject timerCanvas = Build.Obj("TimerCanvas", canvasHead.transform, new Vector3(0f, 0f, 0.5f));
		Build.Picture("Timer", timerCanvas.transform);
		timerCanvas.SetActive(false);
		GameObject esperar = Build.Obj("PanelEsperar", canvasHead.transform, new Vector3(0f, 0f, 0.5f));
		Build.Picture("Timer", esperar.transform);
		esperar.SetActive(false);

		GameObject fade = Build.Obj("LoadingFade", head.transform, new Vector3(0f, 0f, 1f));
		CanvasGroup loadingFade = fade.AddComponent<CanvasGroup>();
		loadingFade.alpha = 1f;
		fade.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 0.01f);

		GameObject fps = Build.Obj("CanvasFPS", canvasHead.transform);
		FPSDebugger fpsDebugger = Build.Obj("FPS", fps.transform).AddComponent<FPSDebugger>();
		fpsDebugger.textoFPS = Build.Label("TextoFPS", fpsDebugger.transform);

		GameManager gameManager = gm.AddComponent<GameManager>();
		gameManager.loadingFade = loadingFade;
		gm.AddComponent<ChangeSceneWithType>().tipoNuevaEscena = GameManager.ESceneType.SelectorModo;
		gm.AddComponent<TorneoManager>();

		AudioManager audio = gm.AddComponent<AudioManager>();
		audio.aSouceMusica = Build.Obj("Musica", gm.transform).AddComponent<AudioSource>();
		// Unity's AudioClip has no public constructor: clips come from imported assets or from
		// AudioClip.Create, which takes samples, channels and frequency. Here a clip is only a
		// name and a length.
		audio.aSouceMusica.clip = new AudioClip("menuMusic", 120f);
		audio.aSourceAmbiente = Build.Obj("Ambiente", gm.transform).AddComponent<AudioSource>();
		audio.aSourceFX = Build.Obj("FX", gm.transform).AddComponent<AudioSource>();
		audio.aSourceVoz = Build.Obj("Voz", gm.transform).AddComponent<AudioSource>();
		audio.clipsFX = Build.Clips("fx", 13, 0.5f);
		audio.clipsAmbiente = new AudioClip[] { new AudioClip("ambientStadium", 60f), new AudioClip("ambientTraining", 60f) };
		audio.clips_GOAL = Build.Clips("voiceGoal", 3, 1.5f);
		audio.clips_GOAL_KICK = Build.Clips("voiceGoalKick", 3, 1.5f);
		audio.clips_SAVE = Build.Clips("voiceSave", 3, 1.5f);
		audio.clips_POST = Build.Clips("voicePost", 2, 1.5f);
		audio.clips_OUT = Build.Clips("voiceOut", 2, 1.5f);

		gm.AddComponent<ScoreManager>();
		gm.AddComponent<QualityManager>();
		gm.AddComponent<ComprasManager>().precioFullVersion = "1,99 €";
		gm.AddComponent<PintarPlayer>();
		PointerManager pointer = gm.AddComponent<PointerManager>();
		pointer.pointerObject = cursor;
		pointer.timerCanvas = timerCanvas;
		gm.AddComponent<WakeLock>();
		gm.AddComponent<PlayerPrefsManager>();

		Build.Obj("Boot", null).AddComponent<BootScene>();
	}

	/// <summary>
	/// The main menu in front of the menu viewpoint (0, 3.25, -51), which looks along -x: the four
	/// main buttons on the left, and the four sections' panels to their right.
	/// </summary>
	static void MainMenu()
	{
		GameObject canvas = Build.Obj("MenuCanvas", null, new Vector3(-6f, 3.25f, -51f));
		canvas.transform.rotation = Quaternion.Euler(0f, -90f, 0f);

		MainMenuManager menu = Build.Obj("MainMenuManager", null).AddComponent<MainMenuManager>();
		menu.buttonBg_Focus = new Sprite("button_focus");
		menu.buttonBg_UnFocus = new Sprite("button_unfocus");

		Transform main = Build.Obj("MainButtons", canvas.transform, new Vector3(-2.6f, 0f, 0f)).transform;
		menu.mainMenuButton_Entrenamiento = Build.Button("TrainingButton", main, new Vector3(0f, 1.2f, 0f), "ButtonText");
		menu.mainMenuButton_TorneoOffline1 = Build.Button("OfflineTournamentButton", main, new Vector3(0f, 0.4f, 0f), "ButtonText");
		menu.mainMenuButton_TorneoOffline2 = Build.Button("OfflineTournamentButton2", main, new Vector3(0f, 0.4f, 0f), "ButtonText");
		menu.mainMenuButton_TorneoOnline = Build.Button("OnlineTournamentButton", main, new Vector3(0f, -0.4f, 0f), "ButtonText");
		menu.mainMenuButton_FullEdition = Build.Button("MoreOptionsButton", main, new Vector3(0f, -1.2f, 0f), "ButtonText");

		Transform training = Build.Obj("PanelTraining", canvas.transform, new Vector3(-0.6f, 0f, 0f)).transform;
		// Build.Panel sets up transitions on the stub's Animator in code, which Unity's Animator
		// cannot do at runtime. In Unity, a panel's slide in and out would come from its
		// controller asset.
		menu.trainingAnimations = Build.Panel(training.gameObject, "ePortero_IN", "ePortero_OUT", "PanelOpcionesEntrenamientoPortero_Idle_2");
		menu.trainingButton_Goalkeeper = PanelButton("GoalkeeperButton", training, 1.2f);
		menu.trainingButton_Penalty = PanelButton("PenaltyTrainingButton", training, 0.4f);
		menu.trainingButton_Freekicks = PanelButton("FreekicksTrainingButton", training, -0.4f);

		Transform offline = Build.Obj("PanelOfflineTournament", canvas.transform, new Vector3(1.2f, 0f, 0f)).transform;
		menu.offlineTournamentAnimations1 = Build.Panel(offline.gameObject, "eDelantero_IN", "eDelantero_OUT", "PanelOpcionesEntrenamientoDelantero_Idle_2");
		menu.offlineTournamentButton_Penalty1 = PanelButton("PenaltyTournamentButton", offline, 1.2f);
		menu.offlineTournamentButton_Freekicks1 = PanelButton("FreekicksTournamentButton", offline, 0.4f);

		Transform online = Build.Obj("PanelOnlineTournament", canvas.transform, new Vector3(3f, 0f, 0f)).transform;
		menu.onlineTournamentAnimations = Build.Panel(online.gameObject, "eCampeonato_IN", "eCampeonato_OUT", "PanelOpcionesCampeonatoOffline_Idle_2");
		menu.onlineTournamentButton_Penalty = PanelButton("PenaltyOnlineButton", online, 1.2f);
		menu.onlineTournamentButton_Freekicks = PanelButton("FreekicksOnlineButton", online, 0.4f);

		Transform more = Build.Obj("PanelMoreOptions", canvas.transform, new Vector3(4.8f, 0f, 0f)).transform;
		menu.finalKickAnimations = Build.Panel(more.gameObject, "eFinSemana_IN", "eFinSemana_OUT", "PanelOpcionesTorneoFinSemana_Idle_2");
		menu.finalKickFullEdition = PanelButton("FullVersionButton", more, 1.2f);
		menu.perfectAngleVR = PanelButton("OtherGameButton", more, 0.4f);
		menu.restorePurchases = PanelButton("RestorePurchasesButton", more, -0.4f);
	}

	/// <summary>A section's button: its collider stays off until the panel has slid in.</summary>
	static GameObject PanelButton(string name, Transform panel, float y)
	{
		GameObject button = Build.Button(name, panel, new Vector3(0f, y, 0f), "Text");
		button.GetComponent<BoxCollider>().enabled = false;
		return button;
	}
}
