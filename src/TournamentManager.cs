using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Main script for each Offline Tournament
/// </summary>
public class TournamentManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach this manager only after this object has woken.
    /// </summary>
    public static TournamentManager instance;

    /// <summary>
    /// Assigned from the Inspector; nothing in this class reads it.
    /// </summary>
    public GameObject canvasCompras;
    /// <summary>
    /// Indice del partido que toca jugar en cada torneo
    /// </summary>
    public int partidoTorneo = 0;
    /// <summary>
    /// numero de la ronda que se está jugando
    /// </summary>
    public int rondaTorneo = 0;
    /// <summary>
    /// Para poder cargar el último partido completo de algún torneo cuando hay partidos sin completar por delante
    /// </summary>
    public int ultimoPartidoCompletadoConAnterioridad;
    /// <summary>
    /// Agilidad de la IA del jugador 
    /// </summary>
    public float dificultadTirador = 0;
    /// <summary>
    /// Reflejos de la barrera 
    /// </summary>
    public float dificultadPortero = 0;
    /// <summary>
    /// Bool que determina si estamos en una prórroga.
    /// </summary>
    public bool partidoEnProrroga = false;
    /// <summary>
    /// Siguient escena que se activará al ganar el partido
    /// </summary>
    public GameManager.ESceneType siguienteEscena;
    /// <summary>
    /// datos del tornero actual para poder
    /// cargar el siguiente partido, ademas de actualizar los resultados
    /// </summary>
    public OfflineTournament datosTorneoActual;
    /// <summary>
    /// Almacena los puntos de falta del torneo actual para ambas rondas
    /// </summary>
    [HideInInspector] public int puntoFaltaRonda = 0;
    /// <summary>
    /// Almacena el numero de barreras del torneo actual para ambas rondas
    /// </summary>
    [HideInInspector] public int numeroBarrerasRonda = 0;

    /// <summary>
    /// One slot per kick of a five-kick match: -1 not yet taken, 0 missed, 1 scored. The round
    /// counter rondaTorneo indexes these arrays, so it must stay in 0..4.
    /// </summary>
    private int[] resultadosRondaPlayer = new int[] { -1, -1, -1, -1, -1 };
    private int[] resultadosRondaEnemy = new int[] { -1, -1, -1, -1, -1 };
    /// <summary>
    /// These four counters are recomputed from the result arrays in ComprobarParcial and
    /// ComprobarFinPartido, so they never carry a value across calls.
    /// </summary>
    private int numeroFallosPlayer = 0;
    private int numeroFallosOponente = 0;
    private int numeroAciertosPlayer = 0;
    private int numeroAciertosOponente = 0;
    /// <summary>
    /// Goals carried over from tied five-kick stretches. Each tie adds its goals here before the
    /// arrays are cleared for another stretch.
    /// </summary>
    private int numeroGolesJugadorEmpate = 0;
    private int numeroGolesOponenteEmpate = 0;

    /// <summary>
    /// Guards CargaSiguientePartido against being run twice before ComprobarFinPartido clears it
    /// again.
    /// </summary>
    private bool cargandoPartido = false;

    /// <summary>
    /// Lista con todos los que van apareciendo en cada presentacion
    /// </summary>
    private List<string> tournamentNames = new List<string>();

    /// <summary>
    /// Dificultad incrementada por cada torneo que el jugador va superando
    /// </summary>
    private float dificultadPorTorneo = 0.05f;
    /// <summary>
    /// Dificultad incrementada por cada partido que el jugador va superando
    /// </summary>
    private float dificultadPorPartido = 0.005f;

    /// <summary>
    /// Current playing tournament id (id can be repeated for both game modes). Set to -1 to disable.
    /// </summary>
    private int currentPlayingTournamentId = -1;

    /// <summary>
    /// Current playing match index. Only valid when currentPlayingTournamentId is >= 0.
    /// </summary>
    private int currentPlayingMatchIndex = -1;

    /// <summary>
    /// Number of retries on the same match
    /// </summary>
    private int retriesSameMatch = 0;

    /// <summary>
    /// Computes the difficulty of the current playing match from the loaded tournament and match index
    /// </summary>
    public void SetCurrentPlayingMatch() {
        // Compute playing tournament id
        tournamentId = DevuelveIDTorneoSegunKey(datosTorneoActual.literalName) + 1;
        // Compute playing match index
        matchIndex = partidoTorneo;
        // Check if playing tournament id has changed
        if(tournamentId == currentPlayingTournamentId && matchIndex == currentPlayingMatchIndex) {
            // playing tournament id hasn't changed (replaying same tournament?). Increase the number of retries.
            retriesSameMatch++;
        } else {
            // Reset retries counter
            retriesSameMatch = 0;
        }
        // Update current playing tournament id
        currentPlayingTournamentId = tournamentId;
        // Update current playing match index
        currentPlayingMatchIndex = matchIndex;

        // Compute goalkeeper/barrier's reflexes difficulty parameter ([0,1] range)
        float goalkeeperTemp = Mathf.Max(0, Mathf.Min(1f,
            currentPlayingTournamentId * dificultadPorTorneo + // Incease goalkeeper/barrier's reflexes difficulty with number of tournaments won
            currentPlayingMatchIndex * dificultadPorPartido)); // Incease goalkeeper/barrier's reflexes difficulty with number of matches won
        // First round modifiers
        float goalkeeperReflexes = goalkeeperTemp * 0.7f;       // Round 1: Nerfed goalkeeper's reflexes
        // Second round modifiers
        float shooterSpeed = goalkeeperTemp * 0.5f + 0.5f;      // Round 2: Buffed shooter's ball speed
        // A set of modifiers for the first tournament in case that it's the very first time the user plays it
        if(tournamentId == 1) {
            // These fixed speeds replace the computed shooter speed only in the first tournament
            // (tournamentId is the array index plus one). They apply before the retry multipliers
            // below, so a retry still lowers them.
            if(matchIndex == 0) {
                shooterSpeed = 0.1f;
            } else if(matchIndex == 1) {
                shooterSpeed = 0.2f;
            } else if(matchIndex == 2) {
                shooterSpeed = 0.3f;
            } else {
                shooterSpeed = 0.4f;
            }
        }

        // Apply tips
        // Each time a player retries on the same match both the goalkeeper's reflexes and the shooter's speed get nerfed.
        if(retriesSameMatch == 1) {             // First try: minor nerf
            // The multipliers shrink as retries grow. Example on the first retry: reflexes 0.112
            // become 0.1008, and the shooter speed is kept as it is.
            goalkeeperReflexes *= 0.9f;
            shooterSpeed *= 1f;
        } else if(retriesSameMatch == 2) {      // Second try: medium nerf
            // Example on the second retry with base reflexes 0.112 and speed 0.58: reflexes become
            // 0.0952 and speed becomes 0.522.
            goalkeeperReflexes *= 0.85f;
            shooterSpeed *= 0.9f;
        } else if(retriesSameMatch == 3) {      // Third try: intermediate nerf
            goalkeeperReflexes *= 0.8f;
            shooterSpeed *= 0.85f;
        } else if(retriesSameMatch > 3) {       // 4th -> Nth try: maximum nerf
            // Every retry from the fourth on uses the same floor, so the nerf stops growing there.
            goalkeeperReflexes *= 0.75f;
            shooterSpeed *= 0.8f;
        }

        // Update goalkeeper's reflexes
        dificultadPortero = goalkeeperReflexes * 10f;
        // Update shooter's speed
        dificultadTirador = Mathf.Lerp(0, 15f, shooterSpeed);
    }

    // Index of the current playing tournament [0,tournamentsLength-1]
    private int tournamentId = -1;
    // Index of the current playing match [0,3]
    private int matchIndex = -1;

    /// <summary>
    /// Logica para empezar un partido de torneo, para no tener que hacer 
    /// el SendClips a la IA cada vez que encadenemos un partido 
    /// </summary>
    public void IniciarPartidoTorneo() {
        // Resets every per-match flag and counter. The winner must return to indefinido, or
        // ComprobarParcial would end the new match at once.
        debeRejugar = false;
        ultimoPartidoDelTorneo = false;
        ganadorPartido = eGanadorPartido.indefinido;
        numeroFallosPlayer = 0;
        numeroFallosOponente = 0;
        numeroAciertosPlayer = 0;
        numeroAciertosOponente = 0;
        numeroGolesJugadorEmpate = 0;
        numeroGolesOponenteEmpate = 0;
    }

    /// <summary>
    /// Enum que devuelve el resultado del turno (lo usan el jugador
    /// y el oponente)
    /// </summary>
    public enum eResultadoTurno {
        gol,
        parada,
        poste,
        fuera
    }

    /// <summary>
    /// Función que determina si el partido ha terminado si cualquiera de
    /// los dos equipos le saca al otro más goles de diferencia de los que quedan por tirar
    /// (se tiene en cuenta la ronda en la que estamos)
    /// </summary>
    public void ComprobarParcial() {

        // Counts are rebuilt from scratch each call, so calling this more than once per kick does
        // not double them.
        numeroFallosPlayer = 0;
        numeroFallosOponente = 0;
        numeroAciertosPlayer = 0;
        numeroAciertosOponente = 0;
        
        for(int i = 0; i < resultadosRondaPlayer.Length; ++i) {
            if(resultadosRondaPlayer[i] == 1)
                ++numeroAciertosPlayer;
            else if(resultadosRondaPlayer[i] == 0)
                ++numeroFallosPlayer;
        }

        for(int i = 0; i < resultadosRondaEnemy.Length; ++i) {
            if(resultadosRondaEnemy[i] == 1)
                ++numeroAciertosOponente;
            else if(resultadosRondaEnemy[i] == 0)
                ++numeroFallosOponente;
        }

        // A positive value means the player leads.
        int diferenciaGoles = numeroAciertosPlayer - numeroAciertosOponente;

        if(diferenciaGoles > 0) {
            // Kicks left after this round: 5 - (rondaTorneo + 1). Example: in round 2 (the third
            // kick) two kicks remain. Mathf.Max stops it going below 0 in the last round.
            int faltasRestantes = Mathf.Max(0,5 - (rondaTorneo + 1));

            // In shooter mode the count is raised by one, so the player needs a bigger lead to win
            // early. Example in round 2: a lead of 3 is not enough here, but it is in goalkeeper
            // mode.
            if(MatchManager.instance.GetMatchMode() == MatchManager.eMatchMode.shooterMode)
                ++faltasRestantes;

            // The match ends early only when the lead is strictly greater than the kicks left,
            // because an equal lead could still be caught.
            if(diferenciaGoles > faltasRestantes) {
                ganadorPartido = eGanadorPartido.jugador;
            }
        } else if(diferenciaGoles < 0) {
            // There is no shooter-mode bonus on this side, so the opponent wins early as soon as
            // the deficit exceeds the plain kicks left.
            int faltasRestantes = Mathf.Max(0, 5 - (rondaTorneo + 1));
            if(-diferenciaGoles > faltasRestantes) {
                ganadorPartido = eGanadorPartido.oponente;
            }
        }

        // finalizarPartido stays true once set, and only CargaSiguientePartido clears it.
        if (ganadorPartido != eGanadorPartido.indefinido)
            finalizarPartido = true;

        if(finalizarPartido) {
            ComprobarFinPartido();
        } else {
            if(MatchManager.instance.GetMatchMode() == MatchManager.eMatchMode.goalkeeperMode) {
                // Only the goalkeeper-mode half of a round moves the round counter on. During
                // extra time the counter stays at its slot and the match is settled by
                // ComprobarFinPartido instead.
                if(!partidoEnProrroga && rondaTorneo < resultadosRondaPlayer.Length - 1) {
                    rondaTorneo++;
                    // Swaps to the shooter scene of the same kind (penalty or free kick) for the
                    // other half of the round.
                    if(PorteroManager.instance.modoJuego == GameManager.ESceneType.Gkppr_Penalty) {
                        GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Shtr_Penalty;
                    } else if(PorteroManager.instance.modoJuego == GameManager.ESceneType.Gkppr_Freekicks) {
                        GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Shtr_Freekicks;
                    }

                    // These state numbers belong to PorteroManager's own state machine. The next
                    // state is stored first, then state 9 is entered to carry it out.
                    PorteroManager.instance.nextTournamentState = PorteroManager.st_CARGA_ESCENA_DELANTERO;
                    PorteroManager.instance.state = PorteroManager.st_COMENTARISTA;
                } else {
                    ComprobarFinPartido();
                }
            } else {
                // In shooter mode the round is not advanced here. It moves on only after the
                // goalkeeper half is checked.
                if(DelanteroManager.instance.modoJuego == GameManager.ESceneType.Shtr_Penalty) {
                    GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Gkppr_Penalty;
                } else if(DelanteroManager.instance.modoJuego == GameManager.ESceneType.Shtr_Freekicks) {
                    GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Gkppr_Freekicks;
                }

                // These are DelanteroManager's state numbers: next state 9, entered through state
                // 10.
                DelanteroManager.instance.nextTournamentState = DelanteroManager.st_CARGA_ESCENA_PORTERO;
                DelanteroManager.instance.state = DelanteroManager.st_COMENTARISTA;
            }
        }
    }

    /// <summary>
    /// Función que se invoca cuando finalizamos todos los turnos de un partido en concreto
    /// </summary>
    public void ComprobarFinPartido() {
        
        // Only goals are counted here. Misses do not matter for who wins.
        numeroAciertosPlayer = 0;
        numeroAciertosOponente = 0;

        foreach(int nResultadoRondaJugador in resultadosRondaPlayer) {
            if(nResultadoRondaJugador == 1)
                ++numeroAciertosPlayer;
        }
        
        foreach(int nResultadoRondaOponente in resultadosRondaEnemy) {
            if(nResultadoRondaOponente == 1)
                ++numeroAciertosOponente;
        }

        // These branches only set debeRejugar when the player loses. A tie is handled in the block
        // below.
        if(numeroAciertosPlayer > numeroAciertosOponente) {
            // Ha acertado mas goles, es decir gana

        } else if(numeroAciertosPlayer < numeroAciertosOponente) {
            // Ha perdido... rejugar el partido
            debeRejugar = true;
        } else {
            // Iguales, habria que hacer prorroga
        }


        // Si es la ultima ronda y se han hecho lo mismo, toca entrar en una "ronda extra"
        if(numeroAciertosPlayer == numeroAciertosOponente) {
            // On a tie, this stretch's goals are added to the running totals before the arrays are
            // cleared. A match can go through several tied stretches, and all of them show in the
            // final score.
            numeroGolesJugadorEmpate = numeroGolesJugadorEmpate + numeroAciertosPlayer;
            numeroGolesOponenteEmpate = numeroGolesOponenteEmpate + numeroAciertosOponente;
            // The match restarts from round 0 with empty slots. Extra time therefore keeps the
            // five-slot arrays and the five-kick scoreboard layout.
            partidoEnProrroga = true;
            rondaTorneo = 0;
            resultadosRondaPlayer = new int[] { -1, -1, -1, -1, -1 };
            resultadosRondaEnemy = new int[] { -1, -1, -1, -1, -1 };
            // Extra time always resumes with the shooter scene of the same kind, set the same way
            // as in ComprobarParcial.
            if(PorteroManager.instance.modoJuego == GameManager.ESceneType.Gkppr_Penalty) {
                GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Shtr_Penalty;
            } else if(PorteroManager.instance.modoJuego == GameManager.ESceneType.Gkppr_Freekicks) {
                GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Shtr_Freekicks;
            }
            PorteroManager.instance.nextTournamentState = PorteroManager.st_CARGA_ESCENA_DELANTERO;
            PorteroManager.instance.state = PorteroManager.st_COMENTARISTA;
        } else {
            #region Cambiar_texto_boton
            // The results button label depends on the outcome: repeat after a loss, next match
            // before the last match, and next tournament after the last match (partidoTorneo 3).
            if(debeRejugar) {
                MatchManager.instance.canvasResultadosTorneos.transform.
                    Find("ResultsWindow/ButtonsPanel/NextMatchButton/NextMatchText").GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#repeat_match");
            } else {
                if(partidoTorneo < 3)
                    MatchManager.instance.canvasResultadosTorneos.transform.
                        Find("ResultsWindow/ButtonsPanel/NextMatchButton/NextMatchText").GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#next_match");
                else if(partidoTorneo >= 3)
                    MatchManager.instance.canvasResultadosTorneos.transform.
                        Find("ResultsWindow/ButtonsPanel/NextMatchButton/NextMatchText").GetComponent<Text>().text = LanguageManager.instance.IdiomaKey("#next_tournament");
            }
            #endregion

            // With extra time, the shown score is the sum of all stretches. Example: 3-3, then 1-0
            // in extra time, shows 4-3. The carried totals keep the earlier stretches only, because
            // SetResultadosRondas adds this stretch from the arrays.
            if(partidoEnProrroga) {
                numeroAciertosPlayer = numeroGolesJugadorEmpate + numeroAciertosPlayer;
                numeroAciertosOponente = numeroGolesOponenteEmpate + numeroAciertosOponente;
            } else {
                // Outside extra time the carried totals are cleared, so no leftover from an
                // earlier match can leak into the next one.
                numeroGolesJugadorEmpate = 0;
                numeroGolesOponenteEmpate = 0;
            }

            // MatchManager gets the final score, including extra-time sums, before the results
            // window is shown.
            MatchManager.instance.numGoalsPlayer = numeroAciertosPlayer;
            MatchManager.instance.numGoalsOponent = numeroAciertosOponente;

            // Cambio de variables para puntuaciones
            if(partidoTorneo >= 3) {
                // Match index 3 is the fourth and last match of a tournament.
                ultimoPartidoDelTorneo = true;
                
                // After a win in the final, the next-match button is hidden. After a loss it stays
                // so the final can be replayed.
                if(!debeRejugar) {
                    MatchManager.instance.canvasResultadosTorneos.transform.
                        Find("ResultsWindow/ButtonsPanel/NextMatchButton").gameObject.SetActive(false);
                }

                // Actualizamos el numero de torneos desbloqueados
                // para cargar el siguiente en el ultimo partido del torneo
                if(!debeRejugar && GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
                    // Runs only when the last match is won, before CargaSiguientePartido chooses
                    // the next tournament. The new value is also saved to PlayerPrefs so it
                    // survives a restart.
                    ++GameManager.instance.ultimoTorneoOfflineDesbloqueadoPenalty;
                    PlayerPrefs.SetInt("UltimoTorneoOfflineDesbloqueado_Penalty", GameManager.instance.ultimoTorneoOfflineDesbloqueadoPenalty);
                } else if(!debeRejugar && GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
                    ++GameManager.instance.ultimoTorneoOfflineDesbloqueadoFreekicks;
                    PlayerPrefs.SetInt("UltimoTorneoOfflineDesbloqueado_Freekicks", GameManager.instance.ultimoTorneoOfflineDesbloqueadoFreekicks);
                }
            }

            //Por si estamos en la ultima ronda del torneo y debemos rejugar el partido
            if(MatchManager.instance.GetMatchMode() == MatchManager.eMatchMode.goalkeeperMode) {
                // State 8 is used only when the final was won. Every other ending, including a
                // loss in the final, takes state 7.
                if(ultimoPartidoDelTorneo && !debeRejugar)
                    PorteroManager.instance.nextTournamentState = PorteroManager.st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE;
                else
                    PorteroManager.instance.nextTournamentState = PorteroManager.st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE;

                PorteroManager.instance.state = PorteroManager.st_COMENTARISTA;
            } else {
                if(ultimoPartidoDelTorneo && !debeRejugar) {
                    DelanteroManager.instance.nextTournamentState = DelanteroManager.st_MOSTRAR_FELICIDADES_TORNEO_OFFLINE;
                } else {
                    DelanteroManager.instance.nextTournamentState = DelanteroManager.st_MOSTRAR_RESULTADOS_TORNEO_OFFLINE;
                }
                DelanteroManager.instance.state = DelanteroManager.st_COMENTARISTA;
            }
            
            // Desbloqueamos la carga de una nueva ventana de resultados
            cargandoPartido = false;
        }
    }

    /// <summary>
    /// Si la variable debeRejugar es true, hay que rejugar el partido.
    /// Se recuperan los valores del txt offline guardados y hay que
    /// usar el SendClips del nuevo IA.
    /// </summary>
    /// <returns></returns>
    public bool GetReplay() {
        // True only after a lost match. IniciarPartidoTorneo resets it when the next match starts.
        return debeRejugar;
    }

    /// <summary>
    /// Metodos para contabilizar lo que hace el jugador en su turno
    /// </summary>
    public void FinTurnoPlayer(eResultadoTurno resultadoTurno) {

        int resultado = -1;
        // The commentary line plays before the score is recorded, and it is picked from the raw
        // turn result, so a post and a miss sound different even though both count as 0.
        PlayNextAnnouncerVoice(resultadoTurno);

        // A save, a post hit and a ball off target all count as a miss (0). Only a goal scores 1.
        switch(resultadoTurno) {
            case eResultadoTurno.gol:
                resultado = 1;
                DelanteroManager.instance.instanciaPortero.GetComponent<PorteroIA>().AnimacionPerder();
                BarreraManager.instance.BarrierLosing();
                break;

            case eResultadoTurno.parada:
            case eResultadoTurno.poste:
            case eResultadoTurno.fuera:
                resultado = 0;
                DelanteroManager.instance.instanciaPortero.GetComponent<PorteroIA>().AnimacionGanar();
                BarreraManager.instance.BarrierCelebration();
                break;
        }

        // Writes into the slot for the current round. rondaTorneo must be 0..4 here or the array
        // index fails.
        resultadosRondaPlayer[rondaTorneo] = resultado;
        // withCheck is true, so the partial score is checked, and the match may end or change
        // scene, before the scoreboard is redrawn.
        SetResultadosRondas(DelanteroManager.instance.marcadorCampeonato, true);
    }

    /// <summary>
    /// Metodos para contabilizar lo que hace el oponente en su turno
    /// </summary>
    public void FinTurnoOponente(eResultadoTurno resultadoTurno) {

        int resultado = -1;
        PlayNextAnnouncerVoice(resultadoTurno);

        switch(resultadoTurno) {
            case eResultadoTurno.gol:
                resultado = 1;
                PorteroManager.instance.AnimacionGanarShooter();
                BarreraManager.instance.BarrierLosing();
                break;

            case eResultadoTurno.parada:
            case eResultadoTurno.poste:
            case eResultadoTurno.fuera:
                resultado = 0;
                PorteroManager.instance.AnimacionPerderShooter();
                BarreraManager.instance.BarrierCelebration();
                break;
        }
        
        // The opponent's slot for the same round index as the player's.
        resultadosRondaEnemy[rondaTorneo] = resultado;
        SetResultadosRondas(PorteroManager.instance.MarcadorCampeonato, true);
    }

    /// <summary>
    /// Metodo que actualiza la ventana de resultados dependiendo de si 
    /// gana el jugador o el oponente (cada vez que se compruebe el marcador)
    /// </summary>
    public void SetResultadosRondas(GameObject go, bool withCheck = false) {

        // The check runs first because it may change the extra-time state and the carried totals
        // that the drawing below reads.
        if(withCheck) {
            ComprobarParcial();
        }

        // The opponent's team key comes from the match that is being played now. partidoTorneo
        // must be a valid match index.
        string idOponente = DevuelveEquipoSegunID(datosTorneoActual.matches[partidoTorneo].opponentClothesItemId);
        int numeroGolesJugador = 0;
        int numeroGolesRival = 0;
        int golesJugadorEmpate = numeroGolesJugadorEmpate;
        int golesOponenteEmpate = numeroGolesOponenteEmpate;

        // These loops count goals (value 1).
        foreach(int nResultadoJugador in resultadosRondaPlayer) {
            if(nResultadoJugador == 1)
                ++numeroGolesJugador;
        }

        foreach(int nResultadoOponente in resultadosRondaEnemy) {
            if(nResultadoOponente == 1)
                ++numeroGolesRival;
        }

        // Extra-time display adds the carried totals to the goals of the current stretch. This
        // matches the arithmetic in ComprobarFinPartido.
        if(partidoEnProrroga) {
            golesJugadorEmpate = golesJugadorEmpate + numeroGolesJugador;
            golesOponenteEmpate = golesOponenteEmpate + numeroGolesRival;
            numeroGolesJugador = golesJugadorEmpate;
            numeroGolesRival = golesOponenteEmpate;
        } else {
            golesJugadorEmpate = 0;
            golesOponenteEmpate = 0;
        }

        go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/OponentTeamText").GetComponent<Text>().text = LanguageManager.instance.IdiomaKey(idOponente);
        if(partidoEnProrroga) {
            go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Score/ScoreJugador").GetComponent<Text>().text = golesJugadorEmpate.ToString();
            go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Score/ScoreOponente").GetComponent<Text>().text = golesOponenteEmpate.ToString();
        } else {
            go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Score/ScoreJugador").GetComponent<Text>().text = numeroGolesJugador.ToString();
            go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Score/ScoreOponente").GetComponent<Text>().text = numeroGolesRival.ToString();
        }

        // Each kick slot maps to the child object "Ronda_i". An unplayed slot (-1) hides both
        // icons, 0 shows the miss icon, and 1 shows the goal icon.
        for(int i = 0; i < resultadosRondaPlayer.Length; i++) {
            switch(resultadosRondaPlayer[i]) {
                case -1:
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Jugador/Gol").GetComponent<Image>().enabled = false;
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Jugador/Fallo").GetComponent<Image>().enabled = false;
                    break;
                case 0:
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Jugador/Gol").GetComponent<Image>().enabled = false;
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Jugador/Fallo").GetComponent<Image>().enabled = true;
                    break;
                case 1:
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Jugador/Gol").GetComponent<Image>().enabled = true;
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Jugador/Fallo").GetComponent<Image>().enabled = false;
                    break;
            }
        }

        for(int i = 0; i < resultadosRondaEnemy.Length; i++) {
            switch(resultadosRondaEnemy[i]) {
                case -1:
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Oponente/Gol").GetComponent<Image>().enabled = false;
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Oponente/Fallo").GetComponent<Image>().enabled = false;
                    break;
                case 0:
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Oponente/Gol").GetComponent<Image>().enabled = false;
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Oponente/Fallo").GetComponent<Image>().enabled = true;
                    break;
                case 1:
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Oponente/Gol").GetComponent<Image>().enabled = true;
                    go.transform.Find("Puntuacion/Marcador/MarcadorTorneo/Ronda_" + i + "/Oponente/Fallo").GetComponent<Image>().enabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Cuando finaliza un partido, se carga el siguiente, haya
    /// perdido o ganado el partido anterior (al perderlo se bloquea la next Window
    /// al igual que en el offline normal, podiendo jugar el mismo partido las veces que se quiera)
    /// </summary>
    public void CargaSiguientePartido() {

        // A second call while a load is running is ignored. The flag is cleared at the end of
        // ComprobarFinPartido.
        if(cargandoPartido)
            return;

        cargandoPartido = true;

        if(partidoTorneo <= 3) {
            // After a loss the match index stays put, so the same match is replayed.
            if(!debeRejugar) {
                // Si estamos en el último partido cargamos el siguiente torneo (si existe)
                if(partidoTorneo >= 3) {
                    // tournamentId is one more than the tournament's array index (see
                    // SetCurrentPlayingMatch), so this picks the entry after the current
                    // tournament.
                    datosTorneoActual = offlineTournaments[tournamentId];
                    partidoTorneo = 0;
                    // The won final hid the next-match button; the new tournament needs it again.
                    MatchManager.instance.canvasResultadosTorneos.transform.
                        Find("ResultsWindow/ButtonsPanel/NextMatchButton").gameObject.SetActive(true);
                } else {
                    ++partidoTorneo;
                }
            }

            // Per-match counters are reset before the round state, so no result from the last
            // match remains when play starts again.
            IniciarPartidoTorneo();

            rondaTorneo = 0;
            partidoEnProrroga = false;
            finalizarPartido = false;
            // Fresh arrays with all slots set to -1 mean no kick is taken yet.
            resultadosRondaPlayer = new int[] { -1, -1, -1, -1, -1 };
            resultadosRondaEnemy = new int[] { -1, -1, -1, -1, -1 };

            #region Controlar_Mensajes_Channel
            // Each new match starts on the shooter scene of the loaded tournament's mode.
            if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
                GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Shtr_Penalty;
            } else if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
                GameManager.instance.tipoEscenaParaActivar = GameManager.ESceneType.Shtr_Freekicks;
            }
            #endregion

            if(MatchManager.instance.GetMatchMode() == MatchManager.eMatchMode.goalkeeperMode) {
                // In goalkeeper mode the restart goes through PorteroManager state 6. Otherwise
                // the match mode is switched back to shooter.
                PorteroManager.instance.state = PorteroManager.st_CARGA_ESCENA_DELANTERO;
            } else {
                MatchManager.instance.SetMatchMode(MatchManager.eMatchMode.shooterMode);
            }
        }
    }

    /// <summary>
    /// Plays a voice from the possible voices depending on the turn result.
    /// </summary>
    /// <param name="turnResult">Result of the turn.</param>
    private void PlayNextAnnouncerVoice(eResultadoTurno turnResult) {
        AudioManager.instance.PlayVoice(GetRandomUnplayedClipOfList(turnResult).name);
    }

    /// <summary>
    /// Played lists of different voice groups. The sounds that has been played before get stored to ensure that the same sound doesn't get played again until all the others have been played.
    /// </summary>
    private List<AudioClip> playedClips_GOAL = new List<AudioClip>();
    private List<AudioClip> playedClips_GOAL_KICK = new List<AudioClip>();
    private List<AudioClip> playedClips_POST = new List<AudioClip>();
    private List<AudioClip> playedClips_OUT = new List<AudioClip>();
    private List<AudioClip> playedClips_SAVE = new List<AudioClip>();

    /// <summary>
    /// Gets a random sound from the list of given type ensuring that the same clip doesn't get played again until all the clips has been played.
    /// </summary>
    /// <returns>The random unplayed clip of list.</returns>
    /// <param name="listName">List name.</param>
    private AudioClip GetRandomUnplayedClipOfList(eResultadoTurno listName) {

        // Placeholder value. Every case of the switch below replaces it.
        AudioClip[] listToPlayFrom = new AudioClip[1] { null };
        List<AudioClip> listOfPlayedClips = new List<AudioClip>();
        int randomIndex = -1;
        bool newClipFound = false;

        // Switch over the list name to specify which sound group to pick the sounds from
        switch(listName) {
            // Free-kick tournaments use their own goal lines. All other turn results share one
            // list in both modes.
            case eResultadoTurno.gol:
                // Check if playing sounds for common goal or freekick goal
                if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
                    // Set freekick goal sounds list as source list
                    listToPlayFrom = AudioManager.instance.clips_GOAL_KICK;
                    // Set freekick goal sound list that keeps track of played sounds as list to store played sounds
                    listOfPlayedClips = playedClips_GOAL_KICK;
                } else {
                    // Set common goal sounds list as source list
                    listToPlayFrom = AudioManager.instance.clips_GOAL;
                    // Set common goal sound list that keeps track of played sounds as list to store played sounds
                    listOfPlayedClips = playedClips_GOAL;
                }
                break;
            case eResultadoTurno.parada:
                listToPlayFrom = AudioManager.instance.clips_SAVE;
                listOfPlayedClips = playedClips_SAVE;
                break;
            case eResultadoTurno.poste:
                listToPlayFrom = AudioManager.instance.clips_POST;
                listOfPlayedClips = playedClips_POST;
                break;
            case eResultadoTurno.fuera:
                listToPlayFrom = AudioManager.instance.clips_OUT;
                listOfPlayedClips = playedClips_OUT;
                break;
        }

        // Check all the sounds of the list have played
        if(listOfPlayedClips.Count >= listToPlayFrom.Length) {
            // All clips have been played, clear list of played clips
            listOfPlayedClips.Clear();

            /*
             * Get random index in range [0,n-1]
             */
            randomIndex = UnityEngine.Random.Range(0, listToPlayFrom.Length);

            /*
             * Add newly picked sound to list of played sounds
             */
            listOfPlayedClips.Add(listToPlayFrom[randomIndex]);

            /*
             * Return random clip from sound list
             */
            return listToPlayFrom[randomIndex];
        }

        // Start searching a clip that hasn't been played yet
        while(!newClipFound) {
            /*
             * Get random index in range [0,n-1]
             */
            randomIndex = UnityEngine.Random.Range(0, listToPlayFrom.Length);

            /*
             * Check if sound has been played
             */
            if(!listOfPlayedClips.Contains(listToPlayFrom[randomIndex])) {
                /*
                 * Add newly picked sound to list of played sounds
                 */
                listOfPlayedClips.Add(listToPlayFrom[randomIndex]);

                // End search
                newClipFound = true;
                break;
            }
        }


        /*
         * Return random clip from sound list
         */
        return listToPlayFrom[randomIndex];
    }

    /// <summary>
    /// Inicializa los torneos con los datos del fichero ofline_torneos.
    /// </summary>
    private void InicializaTorneosOffline(TextAsset data) {
        // The file is a JSON array of tournaments. Each one has tournament_literal_name and a
        // matches array, and each match has clothes ids and a players array.
        var torneosJson = JSON.Parse(data.ToString());
        offlineTournaments = new OfflineTournament[torneosJson.Count];
        for(int i = 0; i < torneosJson.Count; i++) {
            offlineTournaments[i] = new OfflineTournament();
            offlineTournaments[i].literalName = torneosJson[i]["tournament_literal_name"];
            // Names are collected in file order, so a tournament's position in the file is its
            // index everywhere else.
            tournamentNames.Add(offlineTournaments[i].literalName);

            offlineTournaments[i].matches = new OfflineTournamentMatch[torneosJson[i]["matches"].Count];
            for(int j = 0; j < torneosJson[i]["matches"].Count; j++) {

                offlineTournaments[i].matches[j] = new OfflineTournamentMatch();
                // Ids are stored as strings and parsed with int.Parse. A value that is not a
                // number throws and stops the loading.
                offlineTournaments[i].matches[j].opponentClothesItemId = int.Parse(torneosJson[i]["matches"][j]["team_clothes_id"]);
                offlineTournaments[i].matches[j].opponentGoalkeeperClothesItemId = int.Parse(torneosJson[i]["matches"][j]["goalkeeper_clothes_id"]);

                offlineTournaments[i].matches[j].players = new OfflineTournamentPlayer[torneosJson[i]["matches"][j]["players"].Count];
                for(int a = 0; a < torneosJson[i]["matches"][j]["players"].Count; a++) {
                    offlineTournaments[i].matches[j].players[a] = new OfflineTournamentPlayer();
                    offlineTournaments[i].matches[j].players[a].playerName = torneosJson[i]["matches"][j]["players"][a]["name"];
                    offlineTournaments[i].matches[j].players[a].playerLookId = int.Parse(torneosJson[i]["matches"][j]["players"][a]["look"]);
                }
            }
        }

        // The buttons are built only after all data is parsed, because each button reads a
        // tournament's literal name.
        CreaCanvasTorneos();
    }

    /// <summary>
    /// Inicializa los datos y cosas de la ventana informativa del torneo
    /// </summary>
    private void InicializarVentanaTorneo() {
        // Cached once at start. Every later window update writes through these references.
        textoHeaderRonda = panelRonda.transform.Find("Header/HeaderText").GetComponent<Text>();
        textoTituloRonda1 = panelRonda.transform.Find("InfoRondas/SweetSixteen/TextRonda").GetComponent<Text>();
        textoTituloRonda2 = panelRonda.transform.Find("InfoRondas/Quarter/TextRonda").GetComponent<Text>();
        textoTituloRonda3 = panelRonda.transform.Find("InfoRondas/SemiFinal/TextRonda").GetComponent<Text>();
        textoTituloRonda4 = panelRonda.transform.Find("InfoRondas/Final/TextRonda").GetComponent<Text>();
        textoEquipoRonda1 = panelRonda.transform.Find("InfoRondas/SweetSixteen/TextTeam").GetComponent<Text>();
        textoEquipoRonda2 = panelRonda.transform.Find("InfoRondas/Quarter/TextTeam").GetComponent<Text>();
        textoEquipoRonda3 = panelRonda.transform.Find("InfoRondas/SemiFinal/TextTeam").GetComponent<Text>();
        textoEquipoRonda4 = panelRonda.transform.Find("InfoRondas/Final/TextTeam").GetComponent<Text>();
        textoStartTournament = panelRonda.transform.Find("StartBttn/StartBttnText").GetComponent<Text>();
        textoCloseWindow = panelRonda.transform.Find("CloseBttn/CloseBttnText").GetComponent<Text>();

        /// Aquí va basicamente lo que va en el LenguageUpdater.cs
        textoTituloRonda1.text = LanguageManager.instance.IdiomaKey("#pre_quarter_finals");
        textoTituloRonda2.text = LanguageManager.instance.IdiomaKey("#quarter_finals");
        textoTituloRonda3.text = LanguageManager.instance.IdiomaKey("#semifinal");
        textoTituloRonda4.text = LanguageManager.instance.IdiomaKey("#final");
        textoStartTournament.text = LanguageManager.instance.IdiomaKey("#start_tournament");
        backButtonText.text = LanguageManager.instance.IdiomaKey("#back");

        // Forces the pointer on once the tournament window is set up.
        PointerManager.instance.ForzarEncendidoPuntero();
    }

    /// <summary>
    /// Calculates the sum of the points earned on all the rounds of the specified tournament (used mostly to share sometimes).
    /// </summary>
    /// <param name="tournamentID"></param>
    /// <returns></returns>
    public int CalculateTournamentMeanStars(int tournamentID) {

        // Sums the saved stars of the four matches. With up to 3 per match the result is 0..12,
        // not a mean. Matches with no saved record count 0.
        int totalStarCount = 0;
        for(int i = 0; i < 4; i++) {
            int numEstrellas = 0;
            // Record keys are literal name + mode + match index + "Record". Example:
            // "#tournament1_Penalty_0Record".
            if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
                if(PlayerPrefs.HasKey(offlineTournaments[tournamentID].literalName + "_Penalty_" + i.ToString() + "Record")) {
                    numEstrellas = PlayerPrefs.GetInt(offlineTournaments[tournamentID].literalName + "_Penalty_" + i.ToString() + "Record");
                }
            } else if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
                if(PlayerPrefs.HasKey(offlineTournaments[tournamentID].literalName + "_Freekicks_" + i.ToString() + "Record")) {
                    numEstrellas = PlayerPrefs.GetInt(offlineTournaments[tournamentID].literalName + "_Freekicks_" + i.ToString() + "Record");
                }
            }
            totalStarCount += numEstrellas;
        }

        return totalStarCount;
    }

    /// <summary>
    /// Actualiza los datos de la ventana del torneo dependiendo
    /// a que torneo prepresenta dependiendo del ID
    /// </summary>
    public void ActualizarDatosVentanaTorneo(int tournamentID) {
        // Ignores the call while the window is already open. CloseVentanaTorneos clears the flag.
        if(procesandoDatosTorneo)
            return;

        procesandoDatosTorneo = true;
        animVentanaTorneo.SetBool("eVentanaInfo_IN", true);

        /// Si el boton de start window no tiene el boxCollider activado... SE ACTIVA!
        if(panelRonda.transform.Find("StartBttn").gameObject.GetComponent<BoxCollider>() != null) {
            if(!panelRonda.transform.Find("StartBttn").gameObject.GetComponent<BoxCollider>().enabled)
                panelRonda.transform.Find("StartBttn").gameObject.GetComponent<BoxCollider>().enabled = true;
        }

        /// Si el boton de close window no tiene el boxCollider activado... SE ACTIVA!
        if(panelRonda.transform.Find("CloseBttn").gameObject.GetComponent<BoxCollider>() != null) {
            textoCloseWindow.text = LanguageManager.instance.IdiomaKey("#close");
            if(!panelRonda.transform.Find("CloseBttn").gameObject.GetComponent<BoxCollider>().enabled)
                panelRonda.transform.Find("CloseBttn").gameObject.GetComponent<BoxCollider>().enabled = true;
        }

        textoHeaderRonda.text = LanguageManager.instance.IdiomaKey(offlineTournaments[tournamentID].literalName);

        // Assumes every tournament has at least four matches. Indexes 0..3 are read directly.
        string idEquipoRonda1 = DevuelveEquipoSegunID(offlineTournaments[tournamentID].matches[0].opponentClothesItemId);
        string idEquipoRonda2 = DevuelveEquipoSegunID(offlineTournaments[tournamentID].matches[1].opponentClothesItemId);
        string idEquipoRonda3 = DevuelveEquipoSegunID(offlineTournaments[tournamentID].matches[2].opponentClothesItemId);
        string idEquipoRonda4 = DevuelveEquipoSegunID(offlineTournaments[tournamentID].matches[3].opponentClothesItemId);

        textoEquipoRonda1.text = LanguageManager.instance.IdiomaKey(idEquipoRonda1);
        textoEquipoRonda2.text = LanguageManager.instance.IdiomaKey(idEquipoRonda2);
        textoEquipoRonda3.text = LanguageManager.instance.IdiomaKey(idEquipoRonda3);
        textoEquipoRonda4.text = LanguageManager.instance.IdiomaKey(idEquipoRonda4);

        GameObject estrellasRonda1 = panelRonda.transform.Find("InfoRondas/SweetSixteen/EstrellasRonda").gameObject;
        GameObject estrellasRonda2 = panelRonda.transform.Find("InfoRondas/Quarter/EstrellasRonda").gameObject;
        GameObject estrellasRonda3 = panelRonda.transform.Find("InfoRondas/SemiFinal/EstrellasRonda").gameObject;
        GameObject estrellasRonda4 = panelRonda.transform.Find("InfoRondas/Final/EstrellasRonda").gameObject;
        GameObject datosGlobalesTorneo = panelRonda.transform.Find("EstrellasTorneo").gameObject;
        float numeroEstrellasTotales = 0;
        // -1 means every match has a saved record. Otherwise it becomes the first match with no
        // record in the loaded mode.
        primeraRondaNoCompletada = -1;
        for(int i = 0; i < 4; i++) {
            GameObject go = null;
            int numEstrellas = 0;
            if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
                if(PlayerPrefs.HasKey(offlineTournaments[tournamentID].literalName + "_Penalty_" + i.ToString() + "Record")) {
                    numEstrellas = PlayerPrefs.GetInt(offlineTournaments[tournamentID].literalName + "_Penalty_" + i.ToString() + "Record");
                } else {
                    if(primeraRondaNoCompletada == -1)
                        primeraRondaNoCompletada = i;
                }
            } else if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
                if(PlayerPrefs.HasKey(offlineTournaments[tournamentID].literalName + "_Freekicks_" + i.ToString() + "Record")) {
                    numEstrellas = PlayerPrefs.GetInt(offlineTournaments[tournamentID].literalName + "_Freekicks_" + i.ToString() + "Record");
                } else {
                    if(primeraRondaNoCompletada == -1)
                        primeraRondaNoCompletada = i;
                }
            }
            switch(i) {
                case 0:
                    go = estrellasRonda1;
                    break;
                case 1:
                    go = estrellasRonda2;
                    break;
                case 2:
                    go = estrellasRonda3;
                    break;
                case 3:
                    go = estrellasRonda4;
                    break;
            }

            EnciendeEstrellasRondaSegunPlayerPref(numEstrellas, go);
            numeroEstrellasTotales += numEstrellas;
        }
        // Divides by 12, the most stars four matches can hold (4 x 3). Example: 4 stars give 0.333
        // (one star), 8 give 0.667 (two), 11 give 0.917 (three), and 10 give 0.833 (still two).
        numeroEstrellasTotales /= 12;

        // The thresholds are strict. Exactly 0.3 would not light the first star.
        if(numeroEstrellasTotales > 0.3f) {
            datosGlobalesTorneo.transform.Find("Estrella_1").GetComponent<Image>().sprite = estrellaLlena;
        } else {
            datosGlobalesTorneo.transform.Find("Estrella_1").GetComponent<Image>().sprite = estrellaVacia;
        }

        if(numeroEstrellasTotales > 0.6f) {
            datosGlobalesTorneo.transform.Find("Estrella_2").GetComponent<Image>().sprite = estrellaLlena;
        } else {
            datosGlobalesTorneo.transform.Find("Estrella_2").GetComponent<Image>().sprite = estrellaVacia;
        }

        if(numeroEstrellasTotales > 0.9f) {
            datosGlobalesTorneo.transform.Find("Estrella_3").GetComponent<Image>().sprite = estrellaLlena;
        } else {
            datosGlobalesTorneo.transform.Find("Estrella_3").GetComponent<Image>().sprite = estrellaVacia;
        }

        // The selected tournament becomes the current one, so Start plays it from the chosen
        // match.
        datosTorneoActual = offlineTournaments[tournamentID];
        if(primeraRondaNoCompletada != -1) {
            textoStartTournament.text = LanguageManager.instance.IdiomaKey("#next_match");

            // Resumes from the first match with no record. ultimoPartidoCompletadoConAnterioridad
            // is always one less than that match.
            switch(primeraRondaNoCompletada) {
                case 0:
                    partidoTorneo = 0;
                    ultimoPartidoCompletadoConAnterioridad = -1;
                    textoStartTournament.text = LanguageManager.instance.IdiomaKey("#start_tournament");
                    break;
                case 1:
                    partidoTorneo = 1;
                    ultimoPartidoCompletadoConAnterioridad = 0;
                    break;
                case 2:
                    partidoTorneo = 2;
                    ultimoPartidoCompletadoConAnterioridad = 1;
                    break;
                case 3:
                    partidoTorneo = 3;
                    ultimoPartidoCompletadoConAnterioridad = 2;
                    break;
            }
        } else {
            textoStartTournament.text = LanguageManager.instance.IdiomaKey("#start_tournament");
            partidoTorneo = 0;
            ultimoPartidoCompletadoConAnterioridad = -1;
        }
    }

    /// <summary>
    /// Borramos los datos guardados de los partidos precargados
    /// </summary>
    public void BorramosResultadosDelTorneo() {
        string s1 = string.Empty;
        string s2 = string.Empty;

        if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
            // Runs only when the match index is 0. The first check compares DelanteroManager's
            // round number with the unlocked count plus one.
            if(DelanteroManager.numeroDeRonda != (GameManager.instance.ultimoTorneoOfflineDesbloqueadoPenalty + 1) && partidoTorneo == 0) {
                BorraResultados(s1, s2, "_Penalty_");
            }
        } else if(DelanteroManager.numeroDeRonda != (GameManager.instance.ultimoTorneoOfflineDesbloqueadoFreekicks + 1) && partidoTorneo == 0) {
            BorraResultados(s1, s2, "_Freekicks_");
        }
    }

    /// <summary>
    /// Borra los resultados del torneo en concreto... PenaltyMode
    /// </summary>
    private void BorraResultados(string str1, string str2, string modoJuego) {
        for(int i = 0; i < 4; i++) {

            str1 = instance.datosTorneoActual.literalName + modoJuego + i.ToString();
            // str2 is built from str1 plus "Record", the key form used for star records.
            str2 = str2 + str1 + "Record";

            // Only logs the keys that exist. Nothing is removed from PlayerPrefs here.
            if(PlayerPrefs.HasKey(str1)) {
                Debug.Log("Borro KEY: " + str1);
            }
            if(PlayerPrefs.HasKey(str2)) {
                Debug.Log("Borro KEY Rcrd: " + str2);
            }
            str1 = string.Empty;
            str2 = string.Empty;
        }
    }

    /// <summary>
    /// Se cierra la ventana de torneos
    /// </summary>
    public void CloseVentanaTorneos() {
        // Clears the guard so ActualizarDatosVentanaTorneo can run again.
        procesandoDatosTorneo = false;
        animVentanaTorneo.SetBool("eVentanaInfo_OUT", true);
        /// Si el boton de start window no tiene el boxCollider desactivado... SE DESACTIVA!
        if(panelRonda.transform.Find("StartBttn").gameObject.GetComponent<BoxCollider>() != null) {
            if(panelRonda.transform.Find("StartBttn").gameObject.GetComponent<BoxCollider>().enabled)
                panelRonda.transform.Find("StartBttn").gameObject.GetComponent<BoxCollider>().enabled = false;
        }

        /// Si el boton de close window no tiene el boxCollider desactivado... SE DESACTIVA!
        if(panelRonda.transform.Find("CloseBttn").gameObject.GetComponent<BoxCollider>() != null) {
            if(panelRonda.transform.Find("CloseBttn").gameObject.GetComponent<BoxCollider>().enabled)
                panelRonda.transform.Find("CloseBttn").gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Creamos por codigo las veinte mini ventanas de torneo que son los botones que cargan el resto de datos en la ventana principal del torneo
    /// </summary>
    private void CreaCanvasTorneos() {

        // The grid is 5 columns by 4 rows, which is 20 buttons. The data file must therefore hold
        // at least 20 tournaments, or the lookup below fails.
        int columnasTotales = 5;
        int rondasTotales = 4;

        for(int columna = 0; columna < columnasTotales; columna++) {
            for(int ronda = 0; ronda < rondasTotales; ronda++) {

                bool lockedTournament = true;

                // Indice del torneo que representa el boton segun su fila y columna
                int numeroTorneoSegunRonda = 0;

                #region Comprobamos_locked_button
                int suma = 0;

                // suma is ronda * 5 - 1, so the index is ronda * 5 + columna. Tournaments run along
                // each row. Example: column 2, row 1 gives 4 + 3 = 7.
                switch(ronda) {
                    case 0:
                        suma = -1;
                        break;
                    case 1:
                        suma = 4;
                        break;
                    case 2:
                        suma = 9;
                        break;
                    case 3:
                        suma = 14;
                        break;
                }

                numeroTorneoSegunRonda = suma + (columna + 1);

                if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Penalty) {
                    // Si los el torneo numero numeroTorneo es mayor al numero de torneos desbloqueados, dejamos el boton locked
                    if(GameManager.instance.ultimoTorneoOfflineDesbloqueadoPenalty >= numeroTorneoSegunRonda) {
                        lockedTournament = false;
                    }
                } else if(GameManager.instance.torneoCargado == GameManager.ESceneType.Shtr_Freekicks) {
                    // Si los el torneo numero numeroTorneo es mayor al numero de torneos desbloqueados, dejamos el boton locked
                    if(GameManager.instance.ultimoTorneoOfflineDesbloqueadoFreekicks >= numeroTorneoSegunRonda) {
                        lockedTournament = false;
                    }
                }
                #endregion

                // Una vez tenemos toda la información del torneo que rellena los botones de la ventana
                // podemos crear este último.
                GameObject tournamentButton = Instantiate(prefabTournamentButton, Vector3.zero, Quaternion.identity);
                // Setting transform.parent keeps the world position, so the button starts at the
                // origin in world space.
                tournamentButton.transform.parent = panelOfflineTournamentCanvas;
                tournamentButton.GetComponent<OfflineTournamentButton>().SetButtonParameters(columna, ronda, offlineTournaments[numeroTorneoSegunRonda].literalName, LanguageManager.instance.IdiomaKey(offlineTournaments[numeroTorneoSegunRonda].literalName), 0, lockedTournament);

                // The collider is added by code and sized in UI units. Update and the window logic
                // switch it on and off.
                tournamentButton.AddComponent<BoxCollider>();
                tournamentButton.GetComponent<BoxCollider>().size = new Vector3(548, 174f, 1f);
            }
        }
    }

    /// <summary>
    /// Sets three star sprites to match a saved count. A count outside 0..3 leaves the sprites as
    /// they were.
    /// </summary>
    private void EnciendeEstrellasRondaSegunPlayerPref(int numeroEstrellas, GameObject estrellasparen) {

        switch(numeroEstrellas) {
            case 0:
                estrellasparen.transform.Find("Estrella_1").GetComponent<Image>().sprite = estrellaVacia;
                estrellasparen.transform.Find("Estrella_2").GetComponent<Image>().sprite = estrellaVacia;
                estrellasparen.transform.Find("Estrella_3").GetComponent<Image>().sprite = estrellaVacia;
                break;
            case 1:
                estrellasparen.transform.Find("Estrella_1").GetComponent<Image>().sprite = estrellaLlena;
                estrellasparen.transform.Find("Estrella_2").GetComponent<Image>().sprite = estrellaVacia;
                estrellasparen.transform.Find("Estrella_3").GetComponent<Image>().sprite = estrellaVacia;
                break;
            case 2:
                estrellasparen.transform.Find("Estrella_1").GetComponent<Image>().sprite = estrellaLlena;
                estrellasparen.transform.Find("Estrella_2").GetComponent<Image>().sprite = estrellaLlena;
                estrellasparen.transform.Find("Estrella_3").GetComponent<Image>().sprite = estrellaVacia;
                break;
            case 3:
                estrellasparen.transform.Find("Estrella_1").GetComponent<Image>().sprite = estrellaLlena;
                estrellasparen.transform.Find("Estrella_2").GetComponent<Image>().sprite = estrellaLlena;
                estrellasparen.transform.Find("Estrella_3").GetComponent<Image>().sprite = estrellaLlena;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps a tournament key to its index 0..19. An unknown key gives -1, so SetCurrentPlayingMatch
    /// turns it into 0.
    /// </summary>
    public int DevuelveIDTorneoSegunKey(string key) {
        switch(key) {
            case "#tournament1":
                return 0;
            case "#tournament2":
                return 1;
            case "#tournament3":
                return 2;
            case "#tournament4":
                return 3;
            case "#tournament5":
                return 4;
            case "#tournament6":
                return 5;
            case "#tournament7":
                return 6;
            case "#tournament8":
                return 7;
            case "#tournament9":
                return 8;
            case "#tournament10":
                return 9;
            case "#tournament11":
                return 10;
            case "#tournament12":
                return 11;
            case "#tournament13":
                return 12;
            case "#tournament14":
                return 13;
            case "#tournament15":
                return 14;
            case "#tournament16":
                return 15;
            case "#tournament17":
                return 16;
            case "#tournament18":
                return 17;
            case "#tournament19":
                return 18;
            case "#tournament20":
                return 19;

            default:
                return -1;
        }
    }

    /// <summary>
    /// Metodo que devuelve el nombre del equipo del partido para mostrarlo en los resultados
    /// </summary>
    public string DevuelveEquipoSegunID(int id) {
        // Returns a localisation key (starting with "#") or a plain team name. Both go through
        // LanguageManager.IdiomaKey. Unknown ids return "#Null".
        switch(id) {
            case 1: return "Final Kick";
            case 2: return "#espana";
            case 3: return "#alemania";
            case 4: return "#colombia";
            case 5: return "#argentina";
            case 6: return "#holanda";
            case 7: return "#italia";
            case 8: return "#portugal";
            case 9: return "#croacia";
            case 10: return "#brasil";
            case 11: return "#belgica";
            case 12: return "#grecia";
            case 27: return "#uruguay";
            case 28: return "#bosnia";
            case 29: return "#inglaterra";
            case 30: return "#suiza";
            case 31: return "#rusia";
            case 32: return "#ecuador";
            case 33: return "#CostaMarfil";
            case 34: return "#usa";
            case 35: return "#mexico";
            case 36: return "#chile";
            case 37: return "#peru";
            case 38: return "#francia";
            case 39: return "#ghana";
            case 40: return "#noruega";
            case 41: return "#chequia";
            case 52: return "Barcelona";
            case 53: return "Black Panther";
            case 54: return "Forest";
            case 55: return "Leprechaun";
            case 57: return "Madrid";
            case 58: return "Bilbao";
            case 59: return "Atletico";
            case 60: return "Villareal";
            case 61: return "Sociedad";
            case 62: return "Getafe";
            case 63: return "Sevilla";
            case 64: return "Valencia";
            case 65: return "Granada";
            case 66: return "Levantino";
            case 67: return "Español";
            case 68: return "Elche";
            case 69: return "Vigo";
            case 70: return "Malaga";
            case 71: return "Navarra";
            case 72: return "Vallecas";
            case 73: return "Valladolid";
            case 74: return "Almeria";
            case 75: return "Real andaluz";
            case 76: return "Manchester Reds";
            case 77: return "Manchester Blue";
            case 78: return "Chearlsee";
            case 79: return "London reds";
            case 80: return "Tottenham";
            case 81: return "Evert";
            case 82: return "Reds";
            case 83: return "West Brom";
            case 84: return "Swon Sea";
            case 85: return "West Ham";
            case 86: return "Norwich";
            case 87: return "Full Ham";
            case 88: return "Stoke";
            case 89: return "Southampton";
            case 90: return "Villa";
            case 91: return "Newcastle";
            case 92: return "Sun land";
            case 93: return "Wigan";
            case 94: return "Reading";
            case 95: return "QPR";
            case 108: return "#India";
            case 109: return "#Singapur";
            case 110: return "#Vietnam";
            case 111: return "#China";
            case 112: return "#HongKong";
            case 113: return "#Filipinas";
            case 114: return "#Corea";
            case 115: return "#Japon";
            case 116: return "#Qatar";
            case 117: return "#Irak";
            case 118: return "#Arabia";
            case 119: return "#Iran";
            case 120: return "#Marruecos";
            case 121: return "#Sudafrica";
            case 122: return "#Camerun";
            case 124: return "#Honduras";
            case 125: return "#Costarica";
            case 128: return "#suecia";
            case 132: return "Big Guanzhou";
            case 133: return "Seoul";
            case 134: return "Yokohama";
            case 135: return "Beijing One";
            case 136: return "Al Ghafarra";
            case 137: return "PoliPerses";
            case 138: return "Riyadh Blue Wave";
            case 139: return "Riyadh Lions";
            case 140: return "Cruz celeste";
            case 141: return "New York";
            case 142: return "America futbol";
            case 143: return "Galactic L.A.";
            case 144: return "Monte porteño";
            case 145: return "Unión de Lima";
            case 146: return "Colegio chile";
            case 147: return "Nacion uruguay";
            case 148: return "St Petesburg";
            case 149: return "Dymambo Moscow";
            case 150: return "Strarpak Moscow";
            case 151: return "Rubik Nazan";
            case 152: return "Rotterdam";
            case 153: return "Alkmar";
            case 154: return "Eindhoven";
            case 155: return "Amsterdam";
            case 156: return "Crucero";
            case 157: return "Rio plata";
            case 158: return "Fulminase";
            case 159: return "Baca Jrs";
            case 160: return "Lyon";
            case 161: return "Monaco";
            case 162: return "Paris";
            case 163: return "Leverkusen";
            case 164: return "Schleck 05";
            case 165: return "Dortmund";
            case 166: return "Munich";
            case 167: return "Napoli";
            case 168: return "I. Milan";
            case 169: return "Milan";
            case 170: return "J. Torino";
            case 179: return "#ucrania";
            case 191: return "Marseille";
            case 192: return "Passion";
            case 208: return "Osaka";
            case 209: return "Saitama Reds";
            case 210: return "Tosu";
            case 211: return "Kobe";
            case 212: return "Kashima";
            case 213: return "Kashiwa";
            case 214: return "Hiroshima";
            case 215: return "Niigata";
            case 216: return "Tokyo";
            case 218: return "Etrusci";
            case 221: return "Venus";
            case 222: return "Red Star";
            case 223: return "Deep Blue";
            case 224: return "Saturn";
            case 225: return "Galaxy";
            case 226: return "Freiburg";
            case 227: return "Hamburg";
            case 228: return "M'gladbach";
            case 229: return "Hannover";
            case 230: return "Nuremberg";
            case 231: return "Stuttgart";
            case 232: return "Mainz";
            case 233: return "Bremen";
            case 234: return "Ausburg";
            case 235: return "Hoffenheim";
            case 236: return "Dusseldorf";
            case 237: return "Greuther Fürth";
            case 238: return "Roma";
            case 239: return "Florencia";
            case 240: return "Parma";
            case 241: return "Roma blues";
            case 242: return "Verona";
            case 243: return "Bergamo";
            case 244: return "Genoa";
            case 245: return "Udine";
            case 246: return "Lille";
            case 247: return "St Etienne";
            case 248: return "Bordeaux";
            case 249: return "Lorient";
            case 250: return "Toulouse";
            case 251: return "Bastia";
            case 252: return "Reims";
            case 253: return "Rennes";
            case 254: return "Montpellier";
            case 255: return "Corthians Pauli";
            case 256: return "I. Porto Alegre";
            case 257: return "Goiania";
            case 258: return "Mina Belo Horiz";
            case 259: return "G. Porto Alegre";
            case 260: return "Sao Paulo";
            case 261: return "Palm. Sao Paulo";
            case 262: return "Criciuma";
            case 263: return "Santos";
            case 264: return "Atl. Curitiba";
            case 265: return "Rio Botafogo";
            case 266: return "New England";
            case 267: return "Washington DC";
            case 268: return "Kansas City";
            case 269: return "Houston";
            case 270: return "Columbus";
            case 271: return "Toronto";
            case 272: return "Philadelphia";
            case 273: return "Chicago";
            case 274: return "Montreal";
            case 275: return "Seattle";
            case 276: return "Salt Lake";
            case 277: return "Colorado";
            case 278: return "Vancouver";
            case 279: return "Dallas";
            case 280: return "San José";
            case 281: return "Portland";
            case 282: return "Chivas";
            case 283: return "New England";
            case 284: return "Washington DC";
            case 285: return "Kansas City";
            case 286: return "Houston";
            case 287: return "Columbus";
            case 288: return "Toronto";
            case 289: return "Philadelphia";
            case 290: return "Chicago";
            case 291: return "Montreal";
            case 292: return "Seattle";
            case 293: return "Salt Lake";
            case 294: return "Colorado";
            case 295: return "Vancouver";
            case 296: return "Dallas";
            case 297: return "San José";
            case 298: return "Portland";
            case 299: return "Chivas";
            case 300: return "#australia";
            case 301: return "#turkey";
            case 302: return "#colombia";
            case 303: return "Glasgow";
            case 311: return "#israel";
            case 353: return "Champion";
            case 354: return "Águia Lisboa";
            case 355: return "Vila do Conde";
            case 356: return "Porto";
            case 357: return "Lisbon Lions";
            case 358: return "Braga";
            case 359: return "Belenes";
            case 360: return "Guimarães";
            case 361: return "Sydney Reds";
            case 362: return "Adelaide";
            case 363: return "Brisbane";
            case 364: return "Mariners";
            case 365: return "Victory";
            case 366: return "Sydney Blues";
            case 367: return "Wellington";
            case 368: return "Heart";
            case 369: return "Lorenzo";
            case 370: return "Lanús";
            case 371: return "Buenos Aires";
            case 372: return "Rosario";
            case 373: return "La Plata";
            case 374: return "Monterrey";
            case 375: return "Laguna";
            case 376: return "Guadalajara Rojinegros";
            case 377: return "Pachuca";
            case 378: return "Veracruz";
            case 379: return "Moscow";
            case 380: return "Majachkalá";
            case 381: return "Kuban";
            case 382: return "Grozny";
            case 383: return "Taishan";
            case 384: return "Dalian";
            case 385: return "R and F";
            case 386: return "Shenxin";
            case 387: return "Guizhou";
            case 388: return "Whowin";
            case 389: return "Munich 2";
            case 390: return "Dortmund 2";
            case 391: return "Barcelona 2";
            case 392: return "Madrid 2";
            case 393: return "Atletico 2";
            case 394: return "Manchester Reds 2";
            case 395: return "Chearlsee 2";
            case 396: return "London reds 2";
            case 397: return "Milan 2";
            case 398: return "I. Milan 2";
            case 399: return "J. Torino";
            case 400: return "Paris 2";
            case 401: return "Barcelona 3";
            case 411: return "Kaptain Ireland";
            case 414: return "Harlequin";
            case 415: return "USA ball";
            case 416: return "USA";
            case 417: return "#Albania";
            case 418: return "#Serbia";
            case 419: return "#Indonesia";
            case 420: return "Tigres";
            case 421: return "Riyadh Victory";
            case 422: return "Jeddah Tigers FC";
            case 423: return "Dammam FC";
            case 424: return "Jeddah Sport Club";
            case 425: return "Hull FC";
            case 426: return "Zaragoza";
            case 427: return "La Coruña";
            case 428: return "Llagostera";
            case 429: return "Frankfurt";
            case 430: return "Toluca";
            case 431: return "Leon";
            case 432: return "Pumas";
            case 433: return "Puebla";
            case 434: return "Morelia";
            case 435: return "Tiburones";
            case 436: return "Bogotá Albi-Rojos";
            case 437: return "Medellín Verdolagas";
            case 438: return "Bogotá Millos";
            case 439: return "Manizales FC";
            case 440: return "Barranquilla Juniors";
            case 441: return "Medellín Poderosos";
            case 442: return "Cali FC";
            case 443: return "Cúcuta Sporting";
            case 444: return "Chivas";
            case 445: return "America";
            case 448: return "Galata Sport Club";
            case 450: return "Sari Kanaryalar";
            case 452: return "Besiktas";
            case 454: return "Istanbul Football Club";
            case 456: return "Trabzon Sport Club";
            case 458: return "Bursa Football Club";
            case 459: return "Denmark";
            case 461: return "Malaysia";
            case 466: return "Canada";
            case 468: return "Congo";
            case 470: return "Nigeria";
            case 472: return "Azerbaijan";
            case 474: return "Portsmouth FC";
            case 476: return "Las Palmas";
            case 478: return "Algeria";
            case 485: return "Persepolis";
            case 486: return "Esteghlal";
            case 487: return "Sepahan";
            case 488: return "Foolad";
            case 489: return "Zob Ahan";
            case 490: return "Tractor Sazi";
            default: return "#Null";
        }
    }

    /// <summary>
    /// Parsed from one entry of a match's players array.
    /// </summary>
    public class OfflineTournamentPlayer {
        public int playerLookId;
        public string playerName;
    }

    public class OfflineTournamentMatch {
        public int opponentClothesItemId;
        public int opponentGoalkeeperClothesItemId;
        public OfflineTournamentPlayer[] players;
    }

    /// <summary>
    /// literalName doubles as the localisation key and as the prefix of the saved record keys.
    /// </summary>
    public class OfflineTournament {
        public string literalName;
        public OfflineTournamentMatch[] matches;
    }

    /// <summary>
    /// indefinido means the match is still open. ComprobarParcial sets a winner only on an early
    /// decision.
    /// </summary>
    public enum eGanadorPartido {
        indefinido,
        jugador,
        oponente
    }

    /// <summary>
    /// Data file to get match datas from.
    /// </summary>
    public TextAsset dataTextAsset;

    /// <summary>
    /// Prefab object to instantiate for each button.
    /// </summary>
    public GameObject prefabTournamentButton;

    /// <summary>
    /// Panel object which the buttons will be placed under.
    /// </summary>
    public Transform panelOfflineTournamentCanvas;

    /// <summary>
    /// Reference to back button component. Used to update translation.
    /// </summary>
    public Text backButtonText;

    /// <summary>
    /// Represents if we will have to rejugar or just continue with the next match
    /// </summary>
    private bool debeRejugar = false;

    /// <summary>
    /// Holds the next match index to be played.
    /// </summary>
    private int primeraRondaNoCompletada;

    /// <summary>
    /// Almacenará lógicamente el ganador del partido segun el resultado final.
    /// </summary>
    private eGanadorPartido ganadorPartido = eGanadorPartido.indefinido;

    /// <summary>
    /// Atributo que determina si estamos en el ultimo partido del torneo o no
    /// </summary>
    private bool ultimoPartidoDelTorneo = false;

    /// <summary>
    /// Offline tournaments data.
    /// </summary>
    public OfflineTournament[] offlineTournaments;

    private GameObject panelRonda;
    public Sprite estrellaLlena;
    public Sprite estrellaVacia;
    public Animator animVentanaTorneo;

    private Text textoHeaderRonda;
    private Text textoTituloRonda1;
    private Text textoTituloRonda2;
    private Text textoTituloRonda3;
    private Text textoTituloRonda4;
    private Text textoEquipoRonda1;
    private Text textoEquipoRonda2;
    private Text textoEquipoRonda3;
    private Text textoEquipoRonda4;
    private Text textoStartTournament;
    private Text textoCloseWindow;

    // Variables locales que se guardan en el script para controlar el flujo del ONLINE EN LA VENTANA DE TORNEO
    private bool finalizarPartido = false;
    private bool procesandoDatosTorneo = false;

	/// <summary>
	/// instance is set in Awake so other objects can use it in their own Start.
	/// </summary>
	private void Awake () {
        instance = this;
	}
	
	/// <summary>
	/// The order matters: the JSON is parsed and the buttons are built first, then panelRonda is
	/// found, because InicializarVentanaTorneo reads from it.
	/// </summary>
	private void Start () {

        //INICIALIZAMOS EL JSON CON LOS TORNEOS OFFLINE
        InicializaTorneosOffline(dataTextAsset);
        panelRonda = this.transform.Find("Canvas/PanelRondaTorneo").gameObject;

        InicializarVentanaTorneo();
    }

    private void Update() {
        #region Update_Botones_OnoOff
        // Tournament buttons can be clicked only while their parent canvas is fully visible. Any
        // fade below alpha 1 switches their colliders off. Every child needs a BoxCollider, and
        // CreaCanvasTorneos adds one to each.
        if(panelOfflineTournamentCanvas.parent.gameObject.GetComponent<CanvasGroup>().alpha < 1) {
            foreach(Transform child in panelOfflineTournamentCanvas) {
                if(child.gameObject.GetComponent<BoxCollider>().enabled) {
                    child.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
            }
        } else {
            foreach(Transform child in panelOfflineTournamentCanvas) {
                if(!child.gameObject.GetComponent<BoxCollider>().enabled) {
                    child.gameObject.GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
        #endregion
    }
}
