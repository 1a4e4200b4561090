using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the GameManager object: loads the scene of a scene type next to the current one, makes it
/// the active scene and hands the old one to GameManager.LiberarEscena.
/// </summary>
public class ChangeSceneWithType : MonoBehaviour
{
	/// <summary>
	/// The type the boot scene goes to.
	/// </summary>
	public GameManager.ESceneType tipoNuevaEscena = GameManager.ESceneType.SelectorModo;

	public void CambiaEscenaActiva(GameManager.ESceneType tipo)
	{
		string nombreEscena = "Match";

		if (tipo == GameManager.ESceneType.SelectorModo)
		{
			nombreEscena = "MainMenu";
		}
		else if (tipo == GameManager.ESceneType.PantallaTorneos)
		{
			nombreEscena = "Torneos";
		}
		else if (tipo < GameManager.ESceneType.Shtr_Penalty)
		{
			GameManager.instance.nextModeToActivate = MatchManager.eMatchMode.goalkeeperMode;
		}
		else
		{
			GameManager.instance.nextModeToActivate = MatchManager.eMatchMode.shooterMode;
		}

		GameManager.instance.tipoEscenaParaActivar = tipo;

		SceneManager.LoadScene(nombreEscena, LoadSceneMode.Additive);
		SceneManager.SetActiveScene(SceneManager.GetSceneByName(nombreEscena));
		GameManager.instance.LiberarEscena();
	}
}
