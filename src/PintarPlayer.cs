using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that dresses players and keepers in the kit of a tournament match's team, as a
/// texture it makes, and frees those textures again.
/// </summary>
public class PintarPlayer : MonoBehaviour
{
	public static PintarPlayer instance;

	private List<Texture2D> texturas = new List<Texture2D>();

	void Awake()
	{
		instance = this;
	}

	/// <param name="ids">"torneo,partido,jugador"</param>
	public void Pintar(string ids, Renderer renderer)
	{
		PintarEquipacion(ids, renderer, false);
	}

	public void PintarPortero(string ids, Renderer renderer)
	{
		PintarEquipacion(ids, renderer, true);
	}

	public void ReleaseTextures()
	{
		foreach (Texture2D textura in texturas)
		{
			Destroy(textura);
		}
		texturas.Clear();
	}

	/// <summary>
	/// In a tournament the kit is the clothes id of that match's team; in training, where no
	/// tournament is loaded, the tournament and match numbers pick it.
	/// </summary>
	private void PintarEquipacion(string ids, Renderer renderer, bool portero)
	{
		string[] partes = ids.Split(',');
		int torneo = int.Parse(partes[0]);
		int partido = int.Parse(partes[1]);
		int equipacion = torneo * 4 + partido;

		if (!GameManager.instance.isTraining)
		{
			TournamentManager.OfflineTournamentMatch datosPartido = TournamentManager.instance.offlineTournaments[torneo].matches[partido];
			equipacion = portero ? datosPartido.opponentGoalkeeperClothesItemId : datosPartido.opponentClothesItemId;
		}

		Color color = new Color((equipacion * 37 % 256) / 255f, (equipacion * 91 % 256) / 255f, (equipacion * 53 % 256) / 255f);
		Texture2D textura = new Texture2D(2, 2);
		for (int x = 0; x < 2; x++)
		{
			for (int y = 0; y < 2; y++)
			{
				textura.SetPixel(x, y, color);
			}
		}
		textura.Apply();

		renderer.material.mainTexture = textura;
		texturas.Add(textura);
	}
}
