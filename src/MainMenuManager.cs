/*
 * Runs a world-space main menu as a per-frame state machine. Other code sets one of the public
 * pressed flags, and Update moves state to the matching panel. Each panel state then highlights
 * its main button and sends that panel's in animation parameter once. It also sends the other
 * panels' out parameters once, and enables the panel's own button colliders only after its
 * animator reaches an idle state. Start must run before Update: it picks the first set of
 * offline-tournament objects, fills the labels, moves GameManager's shared head rig into place and
 * caches every BoxCollider the helpers toggle. Awake publishes the component through the static
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
	/// <summary>
	/// State codes read by Update's switch: 0 waits for a pressed flag, and 10 to 13 each keep one
	/// option panel open.
	/// </summary>
	public const int st_MENU_PRINCIPAL = 0;
	public const int st_MENU_ENTRENAMIENTO_IN = 10;
	public const int st_MENU_TORNEO_OFFLINE_IN = 11;
	public const int st_MENU_TORNEO_ONLINE_IN = 12;
	public const int st_MENU_FINAL_KICK_IN = 13;

	/// <summary>
	/// These codes equal the matching IN code plus 10. Update's switch has no case for them, so
	/// while state holds one of them Update changes nothing.
	/// </summary>
	public const int st_MENU_ENTRENAMIENTO_OUT = 20;
	public const int st_MENU_TORNEO_OFFLINE_OUT = 21;
	public const int st_MENU_TORNEO_ONLINE_OUT = 22;
	public const int st_MENU_FINAL_KICK_OUT = 23;

	/// <summary>
	/// Current menu state, starting at 0. It is public so other scripts can read or set it, but
	/// hidden from the Inspector.
	/// </summary>
	[HideInInspector] public int state = 0;

	/// <summary>
	/// Requests set by other code and consumed by Update in state 0, which clears each one it
	/// finds. If several are set together, all are cleared and the last assignment wins; for
	/// example, training and online both true leaves state at 12.
	/// </summary>
	[HideInInspector] public bool flg_trainingPressed = false;
	[HideInInspector] public bool flg_offlinePressed = false;
	[HideInInspector] public bool flg_onlinePressed = false;
	[HideInInspector] public bool flg_finalKickPressed = false;

	/// <summary>
	/// Assigned in Awake; if a second component of this type wakes later, it overwrites the
	/// reference.
	/// </summary>
	public static MainMenuManager instance = null;

	/// <summary>
	/// Panel animators driven through bool parameters ending in _IN or _OUT; Update also polls the
	/// state name on layer 0 of each.
	/// </summary>
	public Animator trainingAnimations;
	public Animator offlineTournamentAnimations1;
	public Animator offlineTournamentAnimations2;
	/// <summary>
	/// Resolves to one of the two offline animators in Start; every offline animation call in
	/// Update goes through this field.
	/// </summary>
	private Animator offlineTournamentAnimations;
	public Animator onlineTournamentAnimations;
	public Animator finalKickAnimations;

	/// <summary>
	/// Swapped onto the Image of the four main buttons so that only the button of the open panel
	/// shows the focus sprite.
	/// </summary>
	public Sprite buttonBg_Focus;
	public Sprite buttonBg_UnFocus;

	public GameObject mainMenuButton_Entrenamiento;

	/// <summary>
	/// Two alternative offline main buttons. Start keeps the first in the private field below and
	/// deactivates the second's GameObject.
	/// </summary>
	public GameObject mainMenuButton_TorneoOffline1;
	public GameObject mainMenuButton_TorneoOffline2;
	private GameObject mainMenuButton_TorneoOffline;

	public GameObject mainMenuButton_TorneoOnline;
	public GameObject mainMenuButton_FullEdition;

	public GameObject trainingButton_Goalkeeper;
	public GameObject trainingButton_Penalty;
	public GameObject trainingButton_Freekicks;

	/// <summary>
	/// Alternative offline panel buttons, resolved in Start the same way as the main button so
	/// texts and colliders come from the first variant.
	/// </summary>
	public GameObject offlineTournamentButton_Penalty1;
	public GameObject offlineTournamentButton_Penalty2;
	private GameObject offlineTournamentButton_Penalty;
	public GameObject offlineTournamentButton_Freekicks1;
	public GameObject offlineTournamentButton_Freekicks2;
	private GameObject offlineTournamentButton_Freekicks;

	public GameObject onlineTournamentButton_Penalty;
	public GameObject onlineTournamentButton_Freekicks;

	public GameObject finalKickFullEdition;
	public GameObject perfectAngleVR;
	public GameObject restorePurchases;

	/// <summary>
	/// Cached in Start. Update switches these colliders on and off rather than the GameObjects, so
	/// a button stays visible while its collider is disabled.
	/// </summary>
	private BoxCollider mainMBttnCollider_Training;
	private BoxCollider mainMBttnCollider_OfflineTournament;
	private BoxCollider mainMBttnCollider_OnlineTournament;
	private BoxCollider mainMBttnCollider_FinalKick;

	private BoxCollider trainingBttnCollider_Goalkeeper;
	private BoxCollider trainingBttnCollider_Penalty;
	private BoxCollider trainingBttnCollider_Freekick;

	private BoxCollider offlineTournamentBttnCollider_Penalty;
	private BoxCollider offlineTournamentBttnCollider_Freekick;

	private BoxCollider onlineTournamentBttnCollider_Penalty;
	private BoxCollider onlineTournamentBttnCollider_Freekick;

	private BoxCollider finalKickFullEditionCollider;
	private BoxCollider perfectAngleVRCollider;
	private BoxCollider restorePurchasesCollider;

	/// <summary>
	/// One-shot markers per panel. InDone and OutDone record that the in or out parameters were
	/// already sent during the current state. InAnimDone records that the colliders were enabled
	/// after the idle state was seen. Each panel state clears the markers belonging to the opposite
	/// direction, so the action can fire again the next time that direction is needed.
	/// </summary>
	private bool flg_trainingInDone;
	private bool flg_trainingInAnimDone;
	private bool flg_trainingOutDone;
	private bool flg_trainingOutAnimDone;
	private bool flg_offlineInDone;
	private bool flg_offlineInAnimDone;
	private bool flg_offlineOutDone;
	private bool flg_offlineOutAnimDone;
	private bool flg_onlineInDone;
	private bool flg_onlineInAnimDone;
	private bool flg_onlineOutDone;
	private bool flg_onlineOutAnimDone;
	private bool flg_finalKickInDone;
	private bool flg_finalKickInAnimDone;
	private bool flg_finalKickOutDone;
	private bool flg_finalKickOutAnimDone;

	/// <summary>
	/// Stops a second store page from opening until the training, offline or online panel state
	/// runs and clears it.
	/// </summary>
	private bool flg_URLisOpened = false;

	private void Awake()
	{
		// Set in Awake so other components can use it from their own Start, which Unity calls
		// after every Awake in the loaded scene.
		instance = this;
	}

	private void Start()
	{
		// Chooses the first offline variant. This must happen before InitializeMainMenuTexts and
		// the collider lookups below, because both read these private fields.
		offlineTournamentAnimations = offlineTournamentAnimations1;
		mainMenuButton_TorneoOffline = mainMenuButton_TorneoOffline1;
		offlineTournamentButton_Penalty = offlineTournamentButton_Penalty1;
		offlineTournamentButton_Freekicks = offlineTournamentButton_Freekicks1;

		mainMenuButton_TorneoOffline2.SetActive(false);

		InitializeMainMenuTexts();

		// Places GameManager's shared head rig at the menu viewing position, turned -90 degrees
		// about the Y axis.
		GameManager.instance.cardboardPrefab.transform.position = new Vector3(0f, 3.25f, -51f);
		GameManager.instance.cardboardPrefab.transform.rotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));

		// The Find calls below search relative to the rig's Head child.
		string path = "Head/";

		// Re-enables PuntoCursor if it was left inactive. Unlike the three lookups below, this
		// path is read without first checking that Find found it.
		if (!GameManager.instance.cardboardPrefab.transform.Find(path + "CanvasHead/PuntoCursor").gameObject.activeSelf)
		{
			GameManager.instance.cardboardPrefab.transform.Find(path + "CanvasHead/PuntoCursor").gameObject.SetActive(true);
		}

		// Removes these children if present. Transform converts to false when Find returns null,
		// and Destroy takes effect at the end of the frame.
		if (GameManager.instance.cardboardPrefab.transform.Find(path + "GuantesMain"))
		{
			Destroy(GameManager.instance.cardboardPrefab.transform.Find(path + "GuantesMain").gameObject);
		}

		if (GameManager.instance.cardboardPrefab.transform.Find(path + "HandsCenter"))
		{
			Destroy(GameManager.instance.cardboardPrefab.transform.Find(path + "HandsCenter").gameObject);
		}

		if (GameManager.instance.cardboardPrefab.transform.Find(path + "Cursores"))
		{
			Destroy(GameManager.instance.cardboardPrefab.transform.Find(path + "Cursores").gameObject);
		}

		// Every one of these GameObjects is expected to carry a BoxCollider, because the TurnOn
		// and TurnOff helpers read enabled without a null check. The offline colliders come from
		// the variant chosen above.
		mainMBttnCollider_Training = mainMenuButton_Entrenamiento.GetComponent<BoxCollider>();
		mainMBttnCollider_OfflineTournament = mainMenuButton_TorneoOffline.GetComponent<BoxCollider>();
		mainMBttnCollider_OnlineTournament = mainMenuButton_TorneoOnline.GetComponent<BoxCollider>();
		mainMBttnCollider_FinalKick = mainMenuButton_FullEdition.GetComponent<BoxCollider>();

		trainingBttnCollider_Goalkeeper = trainingButton_Goalkeeper.GetComponent<BoxCollider>();
		trainingBttnCollider_Penalty = trainingButton_Penalty.GetComponent<BoxCollider>();
		trainingBttnCollider_Freekick = trainingButton_Freekicks.GetComponent<BoxCollider>();

		offlineTournamentBttnCollider_Penalty = offlineTournamentButton_Penalty.GetComponent<BoxCollider>();
		offlineTournamentBttnCollider_Freekick = offlineTournamentButton_Freekicks.GetComponent<BoxCollider>();

		onlineTournamentBttnCollider_Penalty = onlineTournamentButton_Penalty.GetComponent<BoxCollider>();
		onlineTournamentBttnCollider_Freekick = onlineTournamentButton_Freekicks.GetComponent<BoxCollider>();

		finalKickFullEditionCollider = finalKickFullEdition.GetComponent<BoxCollider>();
		perfectAngleVRCollider = perfectAngleVR.GetComponent<BoxCollider>();
		restorePurchasesCollider = restorePurchases.GetComponent<BoxCollider>();
	}

	/// <summary>
	/// The body of the current state runs every frame. The one-shot markers limit animator
	/// parameters and main-button colliders to the first frame of a state, while sprite and
	/// collider writes happen only when the value differs.
	/// </summary>
	private void Update()
	{
		switch (state)
		{
		// Checks the four requests in fixed order; see the pressed-flag fields for what happens
		// when several arrive together.
		case st_MENU_PRINCIPAL:
			if (flg_trainingPressed)
			{
				flg_trainingPressed = false;
				state = MainMenuManager.st_MENU_ENTRENAMIENTO_IN;
			}

			if (flg_offlinePressed)
			{
				flg_offlinePressed = false;
				state = MainMenuManager.st_MENU_TORNEO_OFFLINE_IN;
			}

			if (flg_onlinePressed)
			{
				flg_onlinePressed = false;
				state = MainMenuManager.st_MENU_TORNEO_ONLINE_IN;
			}

			if (flg_finalKickPressed)
			{
				flg_finalKickPressed = false;
				state = MainMenuManager.st_MENU_FINAL_KICK_IN;
			}
			break;
		// Training panel open. Each sprite is assigned only when it differs, so repeated frames
		// leave the Images untouched.
		case st_MENU_ENTRENAMIENTO_IN:
			if (mainMenuButton_Entrenamiento.GetComponent<Image>().sprite != buttonBg_Focus)
			{
				mainMenuButton_Entrenamiento.GetComponent<Image>().sprite = buttonBg_Focus;
			}

			if (mainMenuButton_TorneoOffline.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_TorneoOffline.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_TorneoOnline.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_TorneoOnline.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_FullEdition.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_FullEdition.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			// Re-arms the training out step so another panel state can close this panel later.
			if (flg_trainingOutDone)
			{
				flg_trainingOutDone = false;
			}

			// Cleared on every frame of this state, so the idle check below runs each frame.
			// TurnOnTrainingColliders changes only colliders that are off, so repeating it has no
			// further effect.
			if (flg_trainingInAnimDone)
			{
				flg_trainingInAnimDone = false;
			}
			// First frame only: starts the in animation and leaves every main-button collider
			// enabled except training's.
			if (!flg_trainingInDone)
			{
				flg_trainingInDone = true;
				trainingAnimations.SetBool("ePortero_IN", true);

				TurnOffMainTrainingButton();
				TurnOnMainOfflineTournamentButton();
				TurnOnMainOnlineTournamentButton();
				TurnOnMainFinalKickButton();
			}

			// Espera a que la animación concluya para activar los colliders de este panel


			if (!flg_trainingInAnimDone)
			{
				// The panel colliders stay off until layer 0 reports this exact state name; if the
				// animator state is renamed, they never turn on.
				if (trainingAnimations.GetCurrentAnimatorStateInfo(0).IsName("PanelOpcionesEntrenamientoPortero_Idle_2"))
				{
					flg_trainingInAnimDone = true;
					TurnOnTrainingColliders();
				}
			}

			// Closes the offline panel. Its colliders are disabled before both out parameters are
			// sent, and its in markers are cleared so it can reopen later.
			if (flg_offlineInDone)
			{
				flg_offlineInDone = false;
			}
			if (flg_offlineInAnimDone)
			{
				flg_offlineInAnimDone = false;
			}
			if (!flg_offlineOutDone)
			{
				flg_offlineOutDone = true;
				TurnOffOfflineTournamentColliders();
				offlineTournamentAnimations.SetBool("eDelantero_OUT", true);
				offlineTournamentAnimations.SetBool("eFinSemana_OUT", true);
			}

			// Closes the online panel in the same way.
			if (flg_onlineInDone)
			{
				flg_onlineInDone = false;
			}
			if (flg_onlineInAnimDone)
			{
				flg_onlineInAnimDone = false;
			}
			if (!flg_onlineOutDone)
			{
				flg_onlineOutDone = true;
				TurnOffOnlineTournamentColliders();
				onlineTournamentAnimations.SetBool("eCampeonato_OUT", true);
			}

			// Closes the final-kick panel, disabling its three colliders first.
			if (flg_finalKickInDone)
			{
				flg_finalKickInDone = false;
			}
			if (flg_finalKickInAnimDone)
			{
				flg_finalKickInAnimDone = false;
			}
			if (!flg_finalKickOutDone)
			{
				flg_finalKickOutDone = true;
				TurnOffFinalKickColliders();
				finalKickAnimations.SetBool("eFinSemana_OUT", true);
			}

			// Allows a store page to open again once this state runs.
			if (flg_URLisOpened)
			{
				flg_URLisOpened = false;
			}
			break;
		// Offline panel open. It follows the training pattern, but two parameters drive the panel.
		case st_MENU_TORNEO_OFFLINE_IN:
			if (mainMenuButton_Entrenamiento.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_Entrenamiento.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_TorneoOffline.GetComponent<Image>().sprite != buttonBg_Focus)
			{
				mainMenuButton_TorneoOffline.GetComponent<Image>().sprite = buttonBg_Focus;
			}

			if (mainMenuButton_TorneoOnline.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_TorneoOnline.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_FullEdition.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_FullEdition.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (flg_offlineOutDone)
			{
				flg_offlineOutDone = false;
			}

			if (flg_offlineOutAnimDone)
			{
				flg_offlineOutAnimDone = false;
			}

			// Opening uses two parameters, matching the two out parameters the other states send.
			if (!flg_offlineInDone)
			{
				flg_offlineInDone = true;
				offlineTournamentAnimations.SetBool("eDelantero_IN", true);
				offlineTournamentAnimations.SetBool("eFinSemana_IN", true);

				TurnOffMainOfflineTournamentButton();
				TurnOnMainTrainingButton();
				TurnOnMainOnlineTournamentButton();
				TurnOnMainFinalKickButton();
			}

			// Espera a que la animación concluya para activar los colliders de este panel


			if (!flg_offlineInAnimDone)
			{
				// Either idle name ends the wait and enables the offline colliders.
				if (offlineTournamentAnimations.GetCurrentAnimatorStateInfo(0).IsName("PanelOpcionesEntrenamientoDelantero_Idle_2") ||
				    offlineTournamentAnimations.GetCurrentAnimatorStateInfo(0).IsName("PanelOpcionesTorneoFinSemana_Idle_2"))
				{
					flg_offlineInAnimDone = true;
					TurnOnOfflineTournamentColliders();
				}
			}

			// Closes the training panel: its colliders are disabled before the out parameter is
			// sent.
			if (flg_trainingInDone)
			{
				flg_trainingInDone = false;
			}
			if (flg_trainingInAnimDone)
			{
				flg_trainingInAnimDone = false;
			}
			if (!flg_trainingOutDone)
			{
				flg_trainingOutDone = true;

				TurnOffTrainingColliders();
				trainingAnimations.SetBool("ePortero_OUT", true);
			}

			if (flg_onlineInDone)
			{
				flg_onlineInDone = false;
			}
			if (flg_onlineInAnimDone)
			{
				flg_onlineInAnimDone = false;
			}
			if (!flg_onlineOutDone)
			{
				flg_onlineOutDone = true;
				TurnOffOnlineTournamentColliders();
				onlineTournamentAnimations.SetBool("eCampeonato_OUT", true);
			}

			if (flg_finalKickInDone)
			{
				flg_finalKickInDone = false;
			}
			if (flg_finalKickInAnimDone)
			{
				flg_finalKickInAnimDone = false;
			}
			if (!flg_finalKickOutDone)
			{
				flg_finalKickOutDone = true;
				TurnOffFinalKickColliders();
				finalKickAnimations.SetBool("eFinSemana_OUT", true);
			}

			if (flg_URLisOpened)
			{
				flg_URLisOpened = false;
			}
			break;
		// Online panel open, following the same pattern with a single in parameter.
		case st_MENU_TORNEO_ONLINE_IN:
			if (mainMenuButton_Entrenamiento.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_Entrenamiento.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_TorneoOffline.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_TorneoOffline.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_TorneoOnline.GetComponent<Image>().sprite != buttonBg_Focus)
			{
				mainMenuButton_TorneoOnline.GetComponent<Image>().sprite = buttonBg_Focus;
			}

			if (mainMenuButton_FullEdition.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_FullEdition.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (flg_onlineOutDone)
			{
				flg_onlineOutDone = false;
			}

			if (flg_onlineOutAnimDone)
			{
				flg_onlineOutAnimDone = false;
			}

			if (!flg_onlineInDone)
			{
				flg_onlineInDone = true;
				onlineTournamentAnimations.SetBool("eCampeonato_IN", true);

				TurnOffMainOnlineTournamentButton();
				TurnOnMainTrainingButton();
				TurnOnMainOfflineTournamentButton();
				TurnOnMainFinalKickButton();
			}

			// Espera a que la animación concluya para activar los colliders de este panel
			if (!flg_onlineInAnimDone)
			{
				// Waits for this idle state name on layer 0 before enabling the online colliders.
				if (onlineTournamentAnimations.GetCurrentAnimatorStateInfo(0).IsName("PanelOpcionesCampeonatoOffline_Idle_2"))
				{
					flg_onlineInAnimDone = true;
					TurnOnOnlineTournamentColliders();
				}
			}

			// Closes the other three panels exactly as the offline state does.
			if (flg_trainingInDone)
			{
				flg_trainingInDone = false;
			}
			if (flg_trainingInAnimDone)
			{
				flg_trainingInAnimDone = false;
			}
			if (!flg_trainingOutDone)
			{
				flg_trainingOutDone = true;

				TurnOffTrainingColliders();
				trainingAnimations.SetBool("ePortero_OUT", true);
			}

			if (flg_offlineInDone)
			{
				flg_offlineInDone = false;
			}
			if (flg_offlineInAnimDone)
			{
				flg_offlineInAnimDone = false;
			}
			if (!flg_offlineOutDone)
			{
				flg_offlineOutDone = true;
				TurnOffOfflineTournamentColliders();
				offlineTournamentAnimations.SetBool("eDelantero_OUT", true);
				offlineTournamentAnimations.SetBool("eFinSemana_OUT", true);
			}

			if (flg_finalKickInDone)
			{
				flg_finalKickInDone = false;
			}
			if (flg_finalKickInAnimDone)
			{
				flg_finalKickInAnimDone = false;
			}
			if (!flg_finalKickOutDone)
			{
				flg_finalKickOutDone = true;
				TurnOffFinalKickColliders();
				finalKickAnimations.SetBool("eFinSemana_OUT", true);
			}

			if (flg_URLisOpened)
			{
				flg_URLisOpened = false;
			}
			break;
		// Final-kick panel open. Unlike the other panel states, this one never clears
		// flg_URLisOpened. After one store page opens here, further open calls do nothing until
		// another panel state runs.
		case st_MENU_FINAL_KICK_IN:
			if (mainMenuButton_Entrenamiento.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_Entrenamiento.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_TorneoOffline.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_TorneoOffline.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_TorneoOnline.GetComponent<Image>().sprite != buttonBg_UnFocus)
			{
				mainMenuButton_TorneoOnline.GetComponent<Image>().sprite = buttonBg_UnFocus;
			}

			if (mainMenuButton_FullEdition.GetComponent<Image>().sprite != buttonBg_Focus)
			{
				mainMenuButton_FullEdition.GetComponent<Image>().sprite = buttonBg_Focus;
			}

			if (flg_finalKickOutDone)
			{
				flg_finalKickOutDone = false;
			}

			if (flg_finalKickOutAnimDone)
			{
				flg_finalKickOutAnimDone = false;
			}

			if (!flg_finalKickInDone)
			{
				flg_finalKickInDone = true;
				// First frame only: starts the in animation and leaves the other three main-button
				// colliders enabled.
				finalKickAnimations.SetBool("eFinSemana_IN", true);

				TurnOffMainFinalKickButton();
				TurnOnMainTrainingButton();
				TurnOnMainOfflineTournamentButton();
				TurnOnMainOnlineTournamentButton();
			}

			// Espera a que la animación concluya para activar los colliders de este panel


			if (!flg_finalKickInAnimDone)
			{
				// The same idle name as the offline check, but read from finalKickAnimations.
				if (finalKickAnimations.GetCurrentAnimatorStateInfo(0).IsName("PanelOpcionesTorneoFinSemana_Idle_2"))
				{
					flg_finalKickInAnimDone = true;
					TurnOnFinalKickColliders();
				}
			}

			// Closes the training, offline and online panels in the same order as the other
			// states.
			if (flg_trainingInDone)
			{
				flg_trainingInDone = false;
			}
			if (flg_trainingInAnimDone)
			{
				flg_trainingInAnimDone = false;
			}
			if (!flg_trainingOutDone)
			{
				flg_trainingOutDone = true;

				TurnOffTrainingColliders();
				trainingAnimations.SetBool("ePortero_OUT", true);
			}

			if (flg_offlineInDone)
			{
				flg_offlineInDone = false;
			}
			if (flg_offlineInAnimDone)
			{
				flg_offlineInAnimDone = false;
			}
			if (!flg_offlineOutDone)
			{
				flg_offlineOutDone = true;
				TurnOffOfflineTournamentColliders();
				offlineTournamentAnimations.SetBool("eDelantero_OUT", true);
				offlineTournamentAnimations.SetBool("eFinSemana_OUT", true);
			}

			if (flg_onlineInDone)
			{
				flg_onlineInDone = false;
			}
			if (flg_onlineInAnimDone)
			{
				flg_onlineInAnimDone = false;
			}
			if (!flg_onlineOutDone)
			{
				flg_onlineOutDone = true;
				TurnOffOnlineTournamentColliders();
				onlineTournamentAnimations.SetBool("eCampeonato_OUT", true);
			}
			break;
		}


	}

	// Initialize menus texts
	void InitializeMainMenuTexts()
	{
		// Main buttons keep their label in a child named ButtonText, and panel buttons in a child
		// named Text. Each label comes from LanguageManager by key, and the penalty and free-kick
		// keys are reused across the three panels.
		mainMenuButton_Entrenamiento.transform.Find("ButtonText").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#training");
		mainMenuButton_TorneoOffline.transform.Find("ButtonText").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#offlineTournament");
		mainMenuButton_TorneoOnline.transform.Find("ButtonText").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#onlineTournament");
		mainMenuButton_FullEdition.transform.Find("ButtonText").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#moreOption");

		trainingButton_Goalkeeper.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#goalkeeperTraining");
		trainingButton_Penalty.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#penalty");
		trainingButton_Freekicks.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#freekick");

		// Writes into the offline variant chosen in Start, so the second variant's texts stay as
		// they are.
		offlineTournamentButton_Penalty.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#penalty");
		offlineTournamentButton_Freekicks.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#freekick");

		onlineTournamentButton_Penalty.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#penalty");
		onlineTournamentButton_Freekicks.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#freekick");

		// These two labels are fixed strings rather than lookups by key.
		finalKickFullEdition.transform.Find("Text").gameObject.GetComponent<Text>().text = "Final Kick Full Edition";
		perfectAngleVR.transform.Find("Text").gameObject.GetComponent<Text>().text = "Perfect Angle VR";
		restorePurchases.transform.Find("Text").gameObject.GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#restore_purchases");
	}

	// Turn on/off each collider on Main Menu
	void TurnOffMainTrainingButton()
	{
		// Each helper writes enabled only when it differs, so Update can call the same helper on
		// many frames without changing a collider already in the wanted state.
		if (mainMBttnCollider_Training.enabled)
		{
			mainMBttnCollider_Training.enabled = false;
		}
	}

	void TurnOnMainTrainingButton()
	{
		if (!mainMBttnCollider_Training.enabled)
		{
			mainMBttnCollider_Training.enabled = true;
		}
	}

	void TurnOffMainOfflineTournamentButton()
	{
		if (mainMBttnCollider_OfflineTournament.enabled)
		{
			mainMBttnCollider_OfflineTournament.enabled = false;
		}
	}

	void TurnOnMainOfflineTournamentButton()
	{
		if (!mainMBttnCollider_OfflineTournament.enabled)
		{
			mainMBttnCollider_OfflineTournament.enabled = true;
		}
	}

	void TurnOffMainOnlineTournamentButton()
	{
		if (mainMBttnCollider_OnlineTournament.enabled)
		{
			mainMBttnCollider_OnlineTournament.enabled = false;
		}
	}

	void TurnOnMainOnlineTournamentButton()
	{
		if (!mainMBttnCollider_OnlineTournament.enabled)
		{
			mainMBttnCollider_OnlineTournament.enabled = true;
		}
	}

	void TurnOffMainFinalKickButton()
	{
		if (mainMBttnCollider_FinalKick.enabled)
		{
			mainMBttnCollider_FinalKick.enabled = false;
		}
	}

	void TurnOnMainFinalKickButton()
	{
		if (!mainMBttnCollider_FinalKick.enabled)
		{
			mainMBttnCollider_FinalKick.enabled = true;
		}
	}


	// Turn on/off each collider on Training Menu
	void TurnOffTrainingColliders()
	{
		// Disables all three training panel colliders. Update calls this before sending the out
		// parameter.
		if (trainingBttnCollider_Goalkeeper.enabled)
		{
			trainingBttnCollider_Goalkeeper.enabled = false;
		}

		if (trainingBttnCollider_Penalty.enabled)
		{
			trainingBttnCollider_Penalty.enabled = false;
		}

		if (trainingBttnCollider_Freekick.enabled)
		{
			trainingBttnCollider_Freekick.enabled = false;
		}


	}

	void TurnOnTrainingColliders()
	{
		// Called from Update only once the training animator has reached its idle state.
		if (!trainingBttnCollider_Goalkeeper.enabled)
		{
			trainingBttnCollider_Goalkeeper.enabled = true;
		}

		if (!trainingBttnCollider_Penalty.enabled)
		{
			trainingBttnCollider_Penalty.enabled = true;
		}

		if (!trainingBttnCollider_Freekick.enabled)
		{
			trainingBttnCollider_Freekick.enabled = true;
		}
	}


	// Turn on/off each collider on Offline Tournament Menu
	void TurnOffOfflineTournamentColliders()
	{
		// Acts on the colliders cached from the first offline variant.
		if (offlineTournamentBttnCollider_Penalty.enabled)
		{
			offlineTournamentBttnCollider_Penalty.enabled = false;
		}

		if (offlineTournamentBttnCollider_Freekick.enabled)
		{
			offlineTournamentBttnCollider_Freekick.enabled = false;
		}
	}

	void TurnOnOfflineTournamentColliders()
	{
		if (!offlineTournamentBttnCollider_Penalty.enabled)
		{
			offlineTournamentBttnCollider_Penalty.enabled = true;
		}

		if (!offlineTournamentBttnCollider_Freekick.enabled)
		{
			offlineTournamentBttnCollider_Freekick.enabled = true;
		}
	}


	// Turn on/off each collider on Online Tournament Menu
	void TurnOffOnlineTournamentColliders()
	{
		// Disables both online panel colliders before the online out parameter is sent.
		if (onlineTournamentBttnCollider_Penalty.enabled)
		{
			onlineTournamentBttnCollider_Penalty.enabled = false;
		}

		if (onlineTournamentBttnCollider_Freekick.enabled)
		{
			onlineTournamentBttnCollider_Freekick.enabled = false;
		}
	}

	void TurnOnOnlineTournamentColliders()
	{
		// Called once the online animator reports its idle state.
		if (!onlineTournamentBttnCollider_Penalty.enabled)
		{
			onlineTournamentBttnCollider_Penalty.enabled = true;
		}

		if (!onlineTournamentBttnCollider_Freekick.enabled)
		{
			onlineTournamentBttnCollider_Freekick.enabled = true;
		}
	}


	// Turn on/off each collider on Final Kick Menu
	void TurnOffFinalKickColliders()
	{
		// The final-kick panel has three colliders, including the restore purchases button.
		if (finalKickFullEditionCollider.enabled)
		{
			finalKickFullEditionCollider.enabled = false;
		}

		if (perfectAngleVRCollider.enabled)
		{
			perfectAngleVRCollider.enabled = false;
		}

		if (restorePurchasesCollider.enabled)
		{
			restorePurchasesCollider.enabled = false;
		}
	}

	void TurnOnFinalKickColliders()
	{
		// Enabled only after the final-kick idle state is seen.
		if (!finalKickFullEditionCollider.enabled)
		{
			finalKickFullEditionCollider.enabled = true;
		}

		if (!perfectAngleVRCollider.enabled)
		{
			perfectAngleVRCollider.enabled = true;
		}

		if (!restorePurchasesCollider.enabled)
		{
			restorePurchasesCollider.enabled = true;
		}
	}

	public void OpenFinalKickFullEdition()
	{
		// Opens a fixed store page through Application.OpenURL. Repeated calls do nothing while
		// flg_URLisOpened stays true, which lasts until a panel state clears it.
		if (!flg_URLisOpened)
		{
			flg_URLisOpened = true;
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.final_kick.best_penalty_shootout.soccer_football_game_free");
		}
	}

	public void OpenPerfectAngleVR()
	{
		// Uses the same guard flag as OpenFinalKickFullEdition, so opening either page blocks both
		// until the flag is cleared.
		if (!flg_URLisOpened)
		{
			flg_URLisOpened = true;
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mellanor.PerfectAngleAR");
		}
	}

	void DebugEstado()
	{
		string s = "Main Menu - ";

		// Codes without a case, such as the OUT values, leave only the prefix; for example, state
		// 21 logs just the prefix text.
		switch (state)
		{
		case st_MENU_PRINCIPAL:
			s += "MENU_PRINCIPAL";
			break;
		case st_MENU_ENTRENAMIENTO_IN:
			s += "MENU_ENTRENAMIENTO_IN";
			break;
		case st_MENU_TORNEO_OFFLINE_IN:
			s += "MENU_TORNEO_OFFLINE_IN";
			break;

		case st_MENU_TORNEO_ONLINE_IN:
			s += "MENU_TORNEO_ONLINE_IN";
			break;

		case st_MENU_FINAL_KICK_IN:
			s += "MENU_FINAL_KICK_IN";
			break;
		}
		Debug.Log(s);
		s = string.Empty;
	}
}
