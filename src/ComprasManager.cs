using UnityEngine;

/// <summary>
/// Singleton for the full-version purchase: its state, its price for the purchase panel, and the
/// restore that asks the store which products the user owns.
/// </summary>
public class ComprasManager : MonoBehaviour
{
	public static ComprasManager instance;

	public bool hemosCompradoElJuego = false;
	public string idFullVersion = "full_version";
	public string precioFullVersion;

	void Awake()
	{
		instance = this;
	}

	public void RestaurarCompras()
	{
		Store.RestorePurchases(ComprasRestauradas);
	}

	private void ComprasRestauradas(string[] productos)
	{
		hemosCompradoElJuego = System.Array.IndexOf(productos, idFullVersion) >= 0;
		PlayerPrefs.SetInt("HemosCompradoElJuego", hemosCompradoElJuego ? 1 : 0);
	}
}
