/*
 * ButtonAction asks the scene managers' singletons in a fixed order (main menu, then tournament
 * screen, then match), and only the first one that is not null handles the press. Each handler
 * recognises the button by comparing this object with the manager's button fields, or by its
 * object name. A button that matches nothing does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On every gaze button (tag "UIButton", with a BoxCollider). PointerManager focuses it while it
/// is looked at and calls ButtonAction once the dwell timer has run out; the action is found from
/// what the button is to the manager of its scene.
/// </summary>
public class UIButton : MonoBehaviour
{
	public bool needsShortWait = false;

	private Vector3 escalaOriginal;
	private bool enfocado = false;

	void Awake()
	{
		// Captured once, so UnFocus always returns to the scale from Awake, however many focus
		// cycles have passed.
		escalaOriginal = transform.localScale;
	}

	public void Focus()
	{
		// The flag keeps repeated Focus calls from compounding. A scale of 1 becomes 1.1 once and
		// does not become 1.21 on a second call. UnFocus on a button that is not focused leaves it
		// untouched.
		if (!enfocado)
		{
			enfocado = true;
			transform.localScale = escalaOriginal * 1.1f;
		}
	}

	public void UnFocus()
	{
		if (enfocado)
		{
			enfocado = false;
			transform.localScale = escalaOriginal;
		}
	}

	public void ButtonAction()
	{
		if (MainMenuManager.instance != null)
		{
			AccionMenuPrincipal(MainMenuManager.instance);
		}
		else if (TournamentManager.instance != null)
		{
			AccionPantallaTorneos(TournamentManager.instance);
		}
		else if (MatchManager.instance != null)
		{
			AccionPartido();
		}
	}

	private void AccionMenuPrincipal(MainMenuManager menu)
	{
		// A main button takes the menu back to its main state, so that its press flag is read and
		// the section can change from one to another.
		if (gameObject == menu.mainMenuButton_Entrenamiento)
		{
			menu.state = MainMenuManager.st_MENU_PRINCIPAL;
			menu.flg_trainingPressed = true;
		}
		else if (gameObject == menu.mainMenuButton_TorneoOffline1 || gameObject == menu.mainMenuButton_TorneoOffline2)
		{
			menu.state = MainMenuManager.st_MENU_PRINCIPAL;
			menu.flg_offlinePressed = true;
		}
		else if (gameObject == menu.mainMenuButton_TorneoOnline)
		{
			menu.state = MainMenuManager.st_MENU_PRINCIPAL;
			menu.flg_onlinePressed = true;
		}
		else if (gameObject == menu.mainMenuButton_FullEdition)
		{
			menu.state = MainMenuManager.st_MENU_PRINCIPAL;
			menu.flg_finalKickPressed = true;
		}
		else if (gameObject == menu.trainingButton_Goalkeeper)
		{
			Entrenar(GameManager.ESceneType.Gkppr_Training);
		}
		else if (gameObject == menu.trainingButton_Penalty)
		{
			Entrenar(GameManager.ESceneType.Shtr_PenaltyTrain);
		}
		else if (gameObject == menu.trainingButton_Freekicks)
		{
			Entrenar(GameManager.ESceneType.Shtr_FreekicksTrain);
		}
		else if (gameObject == menu.offlineTournamentButton_Penalty1 || gameObject == menu.offlineTournamentButton_Penalty2)
		{
			ElegirTorneos(GameManager.ESceneType.Shtr_Penalty);
		}
		else if (gameObject == menu.offlineTournamentButton_Freekicks1 || gameObject == menu.offlineTournamentButton_Freekicks2)
		{
			ElegirTorneos(GameManager.ESceneType.Shtr_Freekicks);
		}
		else if (gameObject == menu.finalKickFullEdition)
		{
			menu.OpenFinalKickFullEdition();
		}
		else if (gameObject == menu.perfectAngleVR)
		{
			menu.OpenPerfectAngleVR();
		}
		else if (gameObject == menu.restorePurchases)
		{
			ComprasManager.instance.RestaurarCompras();
		}
	}

	private void AccionPantallaTorneos(TournamentManager torneos)
	{
		// A tournament card is checked before the named buttons below. A locked card ignores the
		// press.
		OfflineTournamentButton botonTorneo = GetComponent<OfflineTournamentButton>();

		if (botonTorneo != null)
		{
			if (!botonTorneo.locked)
			{
				torneos.ActualizarDatosVentanaTorneo(torneos.DevuelveIDTorneoSegunKey(botonTorneo.keyString));
			}
		}
		else if (name == "StartBttn")
		{
			// The match is set up and isTraining cleared before the scene of the tournament type
			// stored earlier by ElegirTorneos is loaded.
			torneos.IniciarPartidoTorneo();
			GameManager.instance.isTraining = false;
			CambiarEscena(GameManager.instance.torneoCargado);
		}
		else if (name == "CloseBttn")
		{
			torneos.CloseVentanaTorneos();
		}
		else if (torneos.backButtonText.transform.IsChildOf(transform))
		{
			CambiarEscena(GameManager.ESceneType.SelectorModo);
		}
	}

	private void AccionPartido()
	{
		if (name == "NextMatchButton")
		{
			TournamentManager.instance.CargaSiguientePartido();
		}
		else if (name == "ButtonOK")
		{
			MatchManager.instance.EscondeFelicidadesOffline();
			TournamentManager.instance.CargaSiguientePartido();
		}
		else if (name == "AcceptButton")
		{
			// The same AcceptButton name closes the records canvas of whichever mode the match is
			// in.
			if (MatchManager.instance.GetMatchMode() == MatchManager.eMatchMode.goalkeeperMode)
			{
				PorteroManager.instance.canvasRecords.SetActive(false);
				PorteroManager.instance.state = PorteroManager.st_PREPARACION;
			}
			else
			{
				DelanteroManager.instance.canvasRecords.SetActive(false);
				// Adds minus the current score (350 gets -350) so that the next kick starts from a
				// cleared score.
				ScoreManager.instance.SumarPuntuacion(ScoreManager.instance.puntuacion * -1);
				DelanteroManager.instance.state = DelanteroManager.st_PREPARAR_CHUTE;
			}
		}
	}

	private void Entrenar(GameManager.ESceneType tipo)
	{
		GameManager.instance.isTraining = true;
		CambiarEscena(tipo);
	}

	private void ElegirTorneos(GameManager.ESceneType torneo)
	{
		// Remembered so that StartBttn on the tournament screen later loads this type.
		GameManager.instance.torneoCargado = torneo;
		GameManager.instance.isTraining = false;
		CambiarEscena(GameManager.ESceneType.PantallaTorneos);
	}

	private void CambiarEscena(GameManager.ESceneType tipo)
	{
		// The coroutine is started on GameManager, so it belongs to that object and keeps running
		// even if this button is disabled during the fade.
		GameManager.instance.StartCoroutine(GameManager.instance.FadeIn(false, tipo));
	}
}
