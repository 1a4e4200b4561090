using UnityEngine;

/// <summary>
/// On the shooter's ball in training: breaks the target it flies through and gives the points of
/// a goal, ScoreManager's good-ball points times the target's multiplier when one was broken.
/// </summary>
public class PuntuacionPelotaDelantero : MonoBehaviour
{
	const int NUMERO_CAPA_ZONAGOL = 11;
	const int NUMERO_CAPA_DIANA = 16;

	public bool haRotoDiana;
	public int multiplicadorDiana = 1;

	private bool puntosDados;

	void OnTriggerEnter(Collider other)
	{
		if (!GameManager.instance.isTraining)
		{
			return;
		}

		// InstanciaDianaRota switches the target off, so it is broken once.
		if (other.gameObject.layer == NUMERO_CAPA_DIANA)
		{
			ObjetivosTirador.instance.InstanciaDianaRota();
		}

		if (!puntosDados && other.gameObject.layer == NUMERO_CAPA_ZONAGOL)
		{
			puntosDados = true;

			int puntos = ScoreManager.PUNTOS_PELOTA_NEUTRA;
			string texto = LanguageManager.instance.IdiomaKey("#goal");
			if (haRotoDiana)
			{
				puntos = ScoreManager.PUNTOS_PELOTA_BUENA * multiplicadorDiana;
				texto += " x" + multiplicadorDiana;
			}

			ScoreManager.instance.SumarPuntuacion(puntos);
			ScoreManager.instance.OtorgaPuntosFlotantes("+" + puntos);
			DelanteroManager.instance.StartCoroutine(DelanteroManager.instance.SetContextualText(texto));
		}
	}
}
