/*
 * Runs a match scene in one of two modes, goalkeeper or shooter. Each mode starts by activating
 * its root object and initializing its manager singleton. Start opens the mode that GameManager
 * has queued. SetMatchMode and SwapMode end the running mode and start the other, and every start
 * also loads the Training or Stadium scene additively, depending on GameManager.isTraining.
 * LateUpdate triggers the fade-out once, after the Match scene is loaded. After a tournament
 * match, MuestraResultadosOfflineIniciada fills the results panel from the goal counters and
 * TournamentManager data and saves per-round stars to PlayerPrefs, while
 * MuestraFelicidadesOfflineIniciada shows the tournament-won panel with stars derived from the
 * tournament mean.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MatchManager : MonoBehaviour
{

  /// <summary>
  /// Mode selector. goalkeeperMode is the zero value, so activeMode starts as goalkeeperMode before
  /// any call sets it.
  /// </summary>
  public enum eMatchMode
  {
    goalkeeperMode,
    shooterMode
  }

  /// <summary>
  /// Set in Awake to the most recently awakened instance; other scripts reach this manager through
  /// it.
  /// </summary>
  public static MatchManager instance;

  /// <summary>
  /// Goal counters for the current match. The results panel reads them to show the score, to pick
  /// the win or lose greeting and to derive the round's stars.
  /// </summary>
  [HideInInspector] public int numGoalsPlayer;
  [HideInInspector] public int numGoalsOponent;

  public CanvasGroup LoadingFade;

  public GameObject canvasResultadosTorneos;
  public GameObject canvasFelicidadesTorneos;

  public Sprite estrellaVacia;
  public Sprite estrellaLlena;

  public LightmapData lightmapTraining;
  public LightmapData lightmapStadium;

  [Header("Modes")]
  public GameObject goalkeeperMode;
  public GameObject shooterMode;

  [Header("Scenarios")]
  public GameObject trainingScenario;
  public GameObject stadiumScenario;

  [Header("Only stadium")]
  public GameObject lensFlares;

  /// <summary>
  /// Mode currently running. It decides which teardown SwapMode runs and how far in front of the
  /// camera rig, and with what rotation, the tournament panels are placed.
  /// </summary>
  private eMatchMode activeMode;

  /// <summary>
  /// Latch so the fade-out starts only once, on the first LateUpdate in which the Match scene
  /// reports as loaded.
  /// </summary>
  private bool fadeInProgress;

  private void Awake()
  {
    instance = this;
  }

  void Start()
  {
    // Relies on GameManager.instance already holding the mode to open with. A goalkeeper value
    // here runs no teardown, because activeMode already defaults to it.
    SetMatchMode(GameManager.instance.nextModeToActivate);
  }

  void LateUpdate()
  {
    if(!fadeInProgress)
    {
      // While Match is not loaded, isLoaded is false, so this check repeats every frame until it
      // becomes true.
      if(SceneManager.GetSceneByName("Match").isLoaded)
      {
        fadeInProgress = true;
        // The coroutine is started on GameManager's behaviour, so its lifetime follows that object
        // rather than this component.
        GameManager.instance.StartCoroutine(GameManager.instance.FadeOut(true));
      }
    }
  }

  public void SetMatchMode(eMatchMode mode)
  {

    // Only a repeated shooter request ends the running mode first, so StartShooterMode begins from
    // a torn-down state. A call with a different mode ends nothing here; SwapMode is the path that
    // ends one mode before starting the other.
    if(mode == activeMode && mode == eMatchMode.shooterMode)
    {
      EndShooterMode();
    }

    activeMode = mode;

    switch(mode)
    {
      case eMatchMode.goalkeeperMode:
        StartGoalkeeperMode();
      break;

      default:
        StartShooterMode();
      break;
    }
    // In tournament play (not training), TournamentManager is told about the current match after
    // every SetMatchMode call; SwapMode does not make this call.
    if(!GameManager.instance.isTraining)
      TournamentManager.instance.SetCurrentPlayingMatch();
  }

  public void SwapMode()
  {
    // activeMode is updated before the End and Start calls, so any GetMatchMode call made during
    // them already returns the new mode.
    if(activeMode == eMatchMode.goalkeeperMode)
    {
      activeMode = eMatchMode.shooterMode;
      EndGoalkeeperMode();
      StartShooterMode();
    }
    else
    {
      activeMode = eMatchMode.goalkeeperMode;
      EndShooterMode();
      StartGoalkeeperMode();
    }
  }

  public eMatchMode GetMatchMode()
  {
    return activeMode;
  }

  /// <summary>
  /// Scenario loading is requested before the mode root is activated. PorteroManager is reached
  /// through its static instance, so it must be assigned by this point.
  /// </summary>
  private void StartGoalkeeperMode()
  {
    EnableCorrectScenario();
    goalkeeperMode.SetActive(true);

    PorteroManager.instance.InicializarPorteroManager();
  }

  private void StartShooterMode()
  {
    EnableCorrectScenario();
    shooterMode.SetActive(true);
    // Same order as the goalkeeper start, with DelanteroManager initialized after the shooter root
    // becomes active.
    DelanteroManager.instance.InicializarDelanteroManager();
  }


  /// <summary>
  /// Undoes the goalkeeper setup in order: moves the Head children back under the goalkeeper root,
  /// returns the camera rig to GameManager's object at a fixed pose, hides the records and results
  /// canvases, destroys the ball, and finally deactivates the root.
  /// </summary>
  public void EndGoalkeeperMode()
  {

    // Restauramos las cosas a su estado inicial porque GameManager y ScoreManager persisten y si no, se destruiran al ir cambiando escenas
    string gm = string.Empty;
    // Each child is looked up under Head and moved only if it is found, so a child that was
    // already moved back is skipped instead of causing a null access.
    gm = "Head/";
    // Gloves (mano grande)
    if (GameManager.instance.cardboardPrefab.transform.Find(gm + "GuantesMain") != null)
      GameManager.instance.cardboardPrefab.transform.Find(gm + "GuantesMain").gameObject.transform.SetParent(goalkeeperMode.transform);
    if (GameManager.instance.cardboardPrefab.transform.Find(gm + "HandsCenter") != null)
      GameManager.instance.cardboardPrefab.transform.Find(gm + "HandsCenter").gameObject.transform.SetParent(goalkeeperMode.transform);
    // Cursors
    if (GameManager.instance.cardboardPrefab.transform.Find(gm + "Cursores") != null)
      GameManager.instance.cardboardPrefab.transform.Find(gm + "Cursores").gameObject.transform.SetParent(goalkeeperMode.transform);
    // The rig is detached from the mode objects before the goalkeeper root is deactivated below,
    // so it does not go inactive with that root. Position and rotation are reset to the same pose
    // that EndShooterMode uses.
    GameManager.instance.cardboardPrefab.transform.SetParent(GameManager.instance.gameObject.transform);
    GameManager.instance.cardboardPrefab.transform.position = new Vector3(0f, 3.25f, -51f);
    GameManager.instance.cardboardPrefab.transform.rotation = Quaternion.Euler(new Vector3(0f,-90F,0f));

    PorteroManager.instance.canvasRecords.SetActive(false);
    PorteroManager.instance.canvasResultadosTorneos.SetActive(false);

    // Deactivating the root last also makes the objects reparented above go inactive with it.
    Destroy(PorteroManager.instance.pelotaInstancia);
    goalkeeperMode.SetActive(false);
  }

  /// <summary>
  /// Shooter teardown. It applies the same rig reset as EndGoalkeeperMode but moves no Head
  /// children, then hides the shooter records canvas, destroys the goalkeeper instance held by
  /// DelanteroManager and deactivates the shooter root.
  /// </summary>
  public void EndShooterMode()
  {
    GameManager.instance.cardboardPrefab.transform.SetParent(GameManager.instance.gameObject.transform);
    GameManager.instance.cardboardPrefab.transform.position = new Vector3(0f, 3.25f, -51f);
    GameManager.instance.cardboardPrefab.transform.rotation = Quaternion.Euler(new Vector3(0F, -90F, 0F));

    DelanteroManager.instance.canvasRecords.SetActive(false);

    Destroy(DelanteroManager.instance.instanciaPortero);
    shooterMode.SetActive(false);
  }

  /// <summary>
  /// Loads Training when in training and Stadium otherwise, additively so the Match scene stays
  /// loaded. It returns early if the target scene is already loaded, so a mode swap does not load a
  /// second copy. Only the target scene is checked, and the other one is not unloaded here.
  /// </summary>
  private void EnableCorrectScenario()
  {
    if (GameManager.instance.isTraining)
    {
      if (SceneManager.GetSceneByName("Training").isLoaded)
        return;

      SceneManager.LoadScene("Training", LoadSceneMode.Additive);

    }
    else
    {
      if (SceneManager.GetSceneByName("Stadium").isLoaded)
        return;

      SceneManager.LoadScene("Stadium", LoadSceneMode.Additive);

    }
  }

    /// <summary>
    /// Shows the tournament-won panel. It attaches the panel's parent to the camera rig, localizes
    /// the texts, sets three cup stars from the tournament's mean star value, and then enables the
    /// panel and the active mode's cursor menu.
    /// </summary>
    public void MuestraFelicidadesOfflineIniciada()
    {

        canvasFelicidadesTorneos.transform.parent.SetParent(GameManager.instance.cardboardPrefab.transform);
        // In goalkeeper mode the panel sits 1 unit ahead; in shooter mode it sits 1.2 ahead and is
        // turned 180 degrees around Y. Only the shooter branch sets the rotation, so in goalkeeper
        // mode the parent keeps the local rotation it already had.
        if (activeMode == eMatchMode.goalkeeperMode) // Portero
        {
            canvasFelicidadesTorneos.transform.parent.localPosition = new Vector3(0f, -0.25f, 1f);
        }
        else // Delantero
        {

            canvasFelicidadesTorneos.transform.parent.localPosition = new Vector3(0f, -0.25f, 1.2f);
            canvasFelicidadesTorneos.transform.parent.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }

        //Poner textos
        Text textoHeader = canvasFelicidadesTorneos.transform.Find("CongratsWindow/Header/HeaderText").gameObject.GetComponent<Text>();
        Text textoCongratulations = canvasFelicidadesTorneos.transform.Find("CongratsWindow/InfoPanel/CongratulationsText").gameObject.GetComponent<Text>();
        Text textoInfo = canvasFelicidadesTorneos.transform.Find("CongratsWindow/InfoPanel/YouWonText").gameObject.GetComponent<Text>();
        Text textoOk = canvasFelicidadesTorneos.transform.Find("CongratsWindow/ButtonsPanel/ButtonOK/Text").gameObject.GetComponent<Text>();


        // literalName serves as the localization key for the header and as the key passed to
        // DevuelveIDTorneoSegunKey to get the tournament id.
        string nombreTorneo = TournamentManager.instance.datosTorneoActual.literalName;

        textoHeader.text = LanguageManager.instance.IdiomaKey(nombreTorneo);
        textoCongratulations.text = LanguageManager.instance.IdiomaKey("#congratulations");
        textoInfo.text = LanguageManager.instance.IdiomaKey("#you_win_tournament");
        textoOk.text = LanguageManager.instance.IdiomaKey("#ok");


        float numEstrellasTotales = TournamentManager.instance.CalculateTournamentMeanStars(TournamentManager.instance.
          DevuelveIDTorneoSegunKey(TournamentManager.instance.datosTorneoActual.literalName));
        //Poner estrellas
        numEstrellasTotales /= 12f;
        if (numEstrellasTotales > 0.3f)
        {
            canvasFelicidadesTorneos.transform.Find("CongratsWindow/CupPanel/Cup/TournamentStars/Estrella_1").
            gameObject.GetComponent<Image>().sprite = estrellaLlena;

        }
        else
        {
            canvasFelicidadesTorneos.transform.Find("CongratsWindow/CupPanel/Cup/TournamentStars/Estrella_1").
            gameObject.GetComponent<Image>().sprite = estrellaVacia;

        }
        if (numEstrellasTotales > 0.6f)
        {
            canvasFelicidadesTorneos.transform.Find("CongratsWindow/CupPanel/Cup/TournamentStars/Estrella_2").
            gameObject.GetComponent<Image>().sprite = estrellaLlena;
        }
        else
        {
            canvasFelicidadesTorneos.transform.Find("CongratsWindow/CupPanel/Cup/TournamentStars/Estrella_2").
            gameObject.GetComponent<Image>().sprite = estrellaVacia;

        }
        if (numEstrellasTotales > 0.9f)
        {
            canvasFelicidadesTorneos.transform.Find("CongratsWindow/CupPanel/Cup/TournamentStars/Estrella_3").
            gameObject.GetComponent<Image>().sprite = estrellaLlena;

        }
        else
        {
            canvasFelicidadesTorneos.transform.Find("CongratsWindow/CupPanel/Cup/TournamentStars/Estrella_3").
            gameObject.GetComponent<Image>().sprite = estrellaVacia;

        }

        // The panel is shown only after all texts and sprites are set.
        canvasFelicidadesTorneos.SetActive(true);

        if (activeMode == eMatchMode.goalkeeperMode) // Portero
        {
            PorteroManager.instance.cursorMenu.SetActive(true);

        }
        else // Delantero
        {
            DelanteroManager.instance.canvasCursorMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Only hides the panel; it stays parented to the camera rig where
    /// MuestraFelicidadesOfflineIniciada placed it.
    /// </summary>
    public void EscondeFelicidadesOffline()
    {
        canvasFelicidadesTorneos.SetActive(false);
    }

    /// <summary>
    /// Builds the post-match tournament results panel. It uses the same rig placement as the
    /// congrats panel, then fills in the opponent name, the score, the win or lose greeting, and
    /// the four round labels with their teams. Unless this is a replay, it also saves and draws the
    /// per-round stars through OtorgaEstrellasRondaSegunPlayerPref.
    /// </summary>
    public void MuestraResultadosOfflineIniciada() {

    canvasResultadosTorneos.transform.parent.SetParent(GameManager.instance.cardboardPrefab.transform);

    if (activeMode == eMatchMode.goalkeeperMode)
    {// Portero
      canvasResultadosTorneos.transform.parent.localPosition = new Vector3 (0f, -0.25f, 1f);
    }
    else
    {// Delantero
      canvasResultadosTorneos.transform.parent.localPosition = new Vector3(0f, -0.25f, 1.2f);
      canvasResultadosTorneos.transform.parent.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));      
    }


    //Poner textos
    Text textoHeader = canvasResultadosTorneos.transform.Find("ResultsWindow/Header/HeaderText").gameObject.GetComponent<Text>();
    Text textoOponent = canvasResultadosTorneos.transform.Find("ResultsWindow/MatchResultsPanel/OponentTeamText").gameObject.GetComponent<Text>();
    Text textoGoalsMy = canvasResultadosTorneos.transform.Find("ResultsWindow/MatchResultsPanel/MatchResults/MyTeamResults").gameObject.GetComponent<Text>();
    Text textoGoalsOther = canvasResultadosTorneos.transform.Find("ResultsWindow/MatchResultsPanel/MatchResults/OtherTeamResults").gameObject.GetComponent<Text>();

    Text textoRondaL1 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/SweetSixteen/TextRonda").gameObject.GetComponent<Text>();
    Text textoRondaL2 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/Quarter/TextRonda").gameObject.GetComponent<Text>();
    Text textoRondaL3 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/SemiFinal/TextRonda").gameObject.GetComponent<Text>();
    Text textoRondaL4 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/Final/TextRonda").gameObject.GetComponent<Text>();

    Text textoRondaEquipo1 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/SweetSixteen/TextTeam").gameObject.GetComponent<Text>();
    Text textoRondaEquipo2 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/Quarter/TextTeam").gameObject.GetComponent<Text>();
    Text textoRondaEquipo3 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/SemiFinal/TextTeam").gameObject.GetComponent<Text>();
    Text textoRondaEquipo4 = canvasResultadosTorneos.transform.Find("ResultsWindow/TournamentProgressPanel/InfoRondas/Final/TextTeam").gameObject.GetComponent<Text>();

    Text textoGreeting = canvasResultadosTorneos.transform.Find("ResultsWindow/PuntuationPanel/GreetingText").gameObject.GetComponent<Text>();

    string nombreTorneo = TournamentManager.instance.datosTorneoActual.literalName;

    // The current opponent comes from matches[partidoTorneo], while the bracket reads matches 0 to
    // 3 by fixed index. So datosTorneoActual.matches needs at least four entries, and
    // partidoTorneo must be a valid index into it. The team names are then used as localization
    // keys.
    string nombreEquipoL1 = TournamentManager.instance.DevuelveEquipoSegunID
      (TournamentManager.instance.datosTorneoActual.matches[TournamentManager.instance.partidoTorneo].opponentClothesItemId);
    string nombreEquipoL2 = TournamentManager.instance.DevuelveEquipoSegunID(TournamentManager.instance.datosTorneoActual.matches[0].opponentClothesItemId);
    string nombreEquipoL3 = TournamentManager.instance.DevuelveEquipoSegunID(TournamentManager.instance.datosTorneoActual.matches[1].opponentClothesItemId);
    string nombreEquipoL4 = TournamentManager.instance.DevuelveEquipoSegunID(TournamentManager.instance.datosTorneoActual.matches[2].opponentClothesItemId);
    string nombreEquipoL5 = TournamentManager.instance.DevuelveEquipoSegunID(TournamentManager.instance.datosTorneoActual.matches[3].opponentClothesItemId);


    textoHeader.text = LanguageManager.instance.IdiomaKey(nombreTorneo);

    textoOponent.text = LanguageManager.instance.IdiomaKey(nombreEquipoL1);

    textoGoalsMy.text = numGoalsPlayer.ToString();
    textoGoalsOther.text = numGoalsOponent.ToString();

    // A win needs strictly more goals, so a draw shows the lose greeting in red; a win is shown in
    // green.
    textoGreeting.text = LanguageManager.instance.IdiomaKey(numGoalsPlayer > numGoalsOponent ? "#you_win" : "#you_lose");
    textoGreeting.color = numGoalsPlayer > numGoalsOponent ? new Color32(83,167,71,255) : new Color32(218,50,50,255);

        
    // Round labels are fixed localization keys. The team under each label comes from matches 0 to
    // 3 in order, whatever round is being played.
    textoRondaL1.text = LanguageManager.instance.IdiomaKey("#pre_quarter_finals");
    textoRondaL2.text = LanguageManager.instance.IdiomaKey("#quarter_finals");
    textoRondaL3.text = LanguageManager.instance.IdiomaKey("#semifinal");
    textoRondaL4.text = LanguageManager.instance.IdiomaKey("#final");
    textoRondaEquipo1.text = LanguageManager.instance.IdiomaKey(nombreEquipoL2);
    textoRondaEquipo2.text = LanguageManager.instance.IdiomaKey(nombreEquipoL3);
    textoRondaEquipo3.text = LanguageManager.instance.IdiomaKey(nombreEquipoL4);
    textoRondaEquipo4.text = LanguageManager.instance.IdiomaKey(nombreEquipoL5);

        // Stars are written and drawn only when this is not a replay; in a replay the round star
        // sprites are not touched here.
        if (!TournamentManager.instance.GetReplay()) {
            // Round stars equal the goal difference, clamped at zero. For example, 3–1 gives 2 and
            // 1–2 gives 0, while 5–0 gives 5, which is stored as 5 but drawn as three full stars.
            int estrellasRonda = Mathf.Max(0, numGoalsPlayer - numGoalsOponent);

            // Si no es replay, guardar PlayerPrefs necesarios
            for (int i = 0; i < TournamentManager.instance.partidoTorneo + 1; i++) {

                // Walks every round up to and including the one just played. Rounds before
                // ultimoPartidoCompletadoConAnterioridad use the Record key variant. Only the
                // round equal to partidoTorneo receives the new count; the others re-read their
                // stored value.
                if(i < TournamentManager.instance.ultimoPartidoCompletadoConAnterioridad)
                    OtorgaEstrellasRondaSegunPlayerPref(i, estrellasRonda, true);
                else
                    OtorgaEstrellasRondaSegunPlayerPref(i, estrellasRonda);
            }
        }




    // Shown after the round stars are drawn, followed by the active mode's cursor menu, the same
    // as for the congrats panel.
    canvasResultadosTorneos.SetActive(true);

    if (activeMode == eMatchMode.goalkeeperMode) // Portero
    {
      PorteroManager.instance.cursorMenu.SetActive(true);

    }
    else // Delantero
    {
      DelanteroManager.instance.canvasCursorMenu.SetActive(true);
    }
  }

    /// <summary>
    /// Saves and draws the stars for one round. The PlayerPrefs key is the tournament literalName,
    /// then _Penalty_ or _Freekicks_ depending on GameManager.torneoCargado, then the round index,
    /// with Record appended when esRecord is set. For example, round 2 of a penalty tournament
    /// gives literalName_Penalty_2 or literalName_Penalty_2Record.
    /// </summary>
    private void OtorgaEstrellasRondaSegunPlayerPref(int ronda, int numEstrellasRondaActual, bool esRecord = false) {

        string clavePlayerPref = string.Empty;

        if (GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
            clavePlayerPref = TournamentManager.instance.datosTorneoActual.literalName + "_Penalty_" + ronda;

            if (esRecord)
                clavePlayerPref += "Record";

        } else if (GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
            clavePlayerPref = TournamentManager.instance.datosTorneoActual.literalName + "_Freekicks_" + ronda;

            if (esRecord)
                clavePlayerPref += "Record";
        }

        int numEstrellasRonda = 0;

        // For the round just played, the new count is stored under the key. When esRecord is
        // false, the Record variant is kept as the best so far: it is written if missing and
        // raised only when the new count is higher, so a stored record of 2 with a new count of 1
        // stays 2. When esRecord is true, the key already ends in Record, so the new count is
        // written there directly without the comparison.
        if (ronda == TournamentManager.instance.partidoTorneo) {
            // Es la ronda que se acaba de jugar
            numEstrellasRonda = numEstrellasRondaActual;
            PlayerPrefs.SetInt(clavePlayerPref, numEstrellasRondaActual);

            if (!esRecord) {
            
                if(PlayerPrefs.HasKey(clavePlayerPref + "Record")) {
                    if (numEstrellasRondaActual > PlayerPrefs.GetInt(clavePlayerPref + "Record")) {
                        PlayerPrefs.SetInt(clavePlayerPref + "Record", numEstrellasRondaActual);
                    }
                                
                } else {
                    PlayerPrefs.SetInt(clavePlayerPref + "Record", numEstrellasRondaActual);
                }

            }
        } else {
            // Me la estoy saltando porque he ganado esta ronda antes
            numEstrellasRonda = PlayerPrefs.GetInt(clavePlayerPref);

        }


        GameObject estrellasRonda1 = canvasResultadosTorneos.transform.Find 
        ("ResultsWindow/TournamentProgressPanel/InfoRondas/SweetSixteen/EstrellasRonda").gameObject;
        GameObject estrellasRonda2 = canvasResultadosTorneos.transform.Find 
        ("ResultsWindow/TournamentProgressPanel/InfoRondas/Quarter/EstrellasRonda").gameObject;
        GameObject estrellasRonda3 = canvasResultadosTorneos.transform.Find 
        ("ResultsWindow/TournamentProgressPanel/InfoRondas/SemiFinal/EstrellasRonda").gameObject;
        GameObject estrellasRonda4 = canvasResultadosTorneos.transform.Find 
        ("ResultsWindow/TournamentProgressPanel/InfoRondas/Final/EstrellasRonda").gameObject;

      // Each case maps round index 0 to 3 to its star group. A count of 1 or 2 fills that many
      // stars, any count of 3 or more fills all three, and 0 empties all three. In the 1 and 2
      // cases the remaining stars are not assigned and keep their current sprite. A ronda outside
      // 0 to 3 draws nothing.
      switch (ronda) {
            case 0: //Pre-Quarter

                // Poner estrellas a las de ronda
                if (numEstrellasRonda > 0) {
                if (numEstrellasRonda == 1) {
                    estrellasRonda1.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else if (numEstrellasRonda == 2) {
                    estrellasRonda1.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda1.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else {
                    estrellasRonda1.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda1.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda1.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaLlena;
                }
            } else {
                estrellasRonda1.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaVacia;
                estrellasRonda1.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaVacia;
                estrellasRonda1.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaVacia;
            }
            break;

            case 1: //Quarter

                // Poner estrellas a las de ronda
                if (numEstrellasRonda > 0) {
                if (numEstrellasRonda == 1) {
                    estrellasRonda2.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else if (numEstrellasRonda == 2) {
                    estrellasRonda2.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda2.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else {
                    estrellasRonda2.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda2.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda2.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaLlena;
                }
            } else {
                estrellasRonda2.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaVacia;
                estrellasRonda2.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaVacia;
                estrellasRonda2.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaVacia;
            }
            break;

            case 2: //SemiFinal

                // Poner estrellas a las de ronda
                if (numEstrellasRonda > 0) {
                if (numEstrellasRonda == 1) {
                    estrellasRonda3.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else if (numEstrellasRonda == 2) {
                    estrellasRonda3.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda3.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else {
                    estrellasRonda3.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda3.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda3.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaLlena;
                }
            } else {
                estrellasRonda3.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaVacia;
                estrellasRonda3.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaVacia;
                estrellasRonda3.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaVacia;
            }
            break;

            case 3: //Final

                // Poner estrellas a las de ronda
                if (numEstrellasRonda > 0) {
                if (numEstrellasRonda == 1) {
                    estrellasRonda4.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else if (numEstrellasRonda == 2) {
                    estrellasRonda4.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda4.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                } else {
                    estrellasRonda4.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda4.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaLlena;
                    estrellasRonda4.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaLlena;
                }
            } else {
                estrellasRonda4.transform.Find("Estrella_1")
                        .GetComponent<Image>().sprite = estrellaVacia;
                 estrellasRonda4.transform.Find("Estrella_2")
                        .GetComponent<Image>().sprite = estrellaVacia;
                 estrellasRonda4.transform.Find("Estrella_3")
                        .GetComponent<Image>().sprite = estrellaVacia;
            }
            break;
        }

     

    }


}
