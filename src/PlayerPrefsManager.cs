/*
 * Loads saved progress from PlayerPrefs into the game's singletons when its object awakens: the
 * purchase flag, three best scores, and the last unlocked offline tournament for the penalty and
 * free-kick modes. Each missing key is written as 0 and its field set to 0, so later code can read
 * these keys without checking for them. A debug flag can first wipe all PlayerPrefs, so the run
 * behaves like a first launch.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{

    void Awake()
    {
        InicializarPlayerPrefs();
    }


    /// <summary>
    /// ComprasManager, ScoreManager and GameManager are reached through their static instances, so
    /// each must already be assigned when this Awake runs.
    /// </summary>
    private void InicializarPlayerPrefs()
    {
        // Borrar PlayerPrefs y hacer como si nuncaantes hubiera ido el juego
        if(DebugManager.debug_ResetearPlayerPrefs)
        {
            // Runs before the checks below, so every key is then missing and reseeded with 0.
            PlayerPrefs.DeleteAll();
        }

        // Primera vez que se juega?
        if (PlayerPrefs.HasKey("HemosCompradoElJuego"))
        {
            // Any stored value other than 1 counts as not purchased.
            if (PlayerPrefs.GetInt("HemosCompradoElJuego") == 1)
                ComprasManager.instance.hemosCompradoElJuego = true;
            else
                ComprasManager.instance.hemosCompradoElJuego = false;
        }
        else
        {
            ComprasManager.instance.hemosCompradoElJuego = false;
            PlayerPrefs.SetInt("HemosCompradoElJuego", 0);
        }


        // Puntuaciones playeprefs
        if (PlayerPrefs.HasKey("puntuacionDelanteroPenalty"))
        {
            ScoreManager.instance.puntuacionDelanteroPenalty = PlayerPrefs.GetInt("puntuacionDelanteroPenalty");
        }
        else
        {
            PlayerPrefs.SetInt("puntuacionDelanteroPenalty", 0);
            ScoreManager.instance.puntuacionDelanteroPenalty = 0;
        }

        if (PlayerPrefs.HasKey("puntuacionDelanteroFreekicks")) {
            ScoreManager.instance.puntuacionDelanteroFreekicks = PlayerPrefs.GetInt("puntuacionDelanteroFreekicks");
        } else {
            PlayerPrefs.SetInt("puntuacionDelanteroFreekicks", 0);
            ScoreManager.instance.puntuacionDelanteroFreekicks = 0;
        }

        if (PlayerPrefs.HasKey("puntuacionPortero"))
        {
            ScoreManager.instance.puntuacionPortero = PlayerPrefs.GetInt("puntuacionPortero");
        }
        else
        {
            PlayerPrefs.SetInt("puntuacionPortero", 0);
            ScoreManager.instance.puntuacionPortero = 0;
        }


        // Ultimo torneo offline desbloqueado
        if (PlayerPrefs.HasKey("UltimoTorneoOfflineDesbloqueado_Penalty"))
        {
            GameManager.instance.ultimoTorneoOfflineDesbloqueadoPenalty = PlayerPrefs.GetInt("UltimoTorneoOfflineDesbloqueado_Penalty");
        }
        else
        {
            GameManager.instance.ultimoTorneoOfflineDesbloqueadoPenalty = 0;
            PlayerPrefs.SetInt("UltimoTorneoOfflineDesbloqueado_Penalty", 0);
        }
        if (PlayerPrefs.HasKey("UltimoTorneoOfflineDesbloqueado_Freekicks"))
        {
            GameManager.instance.ultimoTorneoOfflineDesbloqueadoFreekicks = PlayerPrefs.GetInt("UltimoTorneoOfflineDesbloqueado_Freekicks");
        }
        else
        {
            GameManager.instance.ultimoTorneoOfflineDesbloqueadoFreekicks = 0;
            PlayerPrefs.SetInt("UltimoTorneoOfflineDesbloqueado_Freekicks", 0);
        }

    }// InicializarPlayerPrefs



}
