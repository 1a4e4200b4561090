// Plain stand-in for the game's "Torneos" scene file: the offline tournament screen built in code
// (the grid's button prefab, the tournament window and the purchase panel), with blank art.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	/// <summary>
	/// In front of the menu viewpoint, like the main menu. The grid's canvas is scaled so that the
	/// buttons' UI-unit positions and colliders are a few metres across.
	/// </summary>
	static void Torneos()
	{
		TournamentManager torneos = Build.Obj("TournamentManager", null).AddComponent<TournamentManager>();
		torneos.dataTextAsset = Resources.Load<TextAsset>("ofline_torneos");
		torneos.estrellaLlena = new Sprite("star_full");
		torneos.estrellaVacia = new Sprite("star_empty");

		GameObject grid = Build.Obj("TournamentsCanvas", null, new Vector3(-7f, 2.1f, -51f));
		grid.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		grid.AddComponent<CanvasGroup>().alpha = 1f;
		GameObject panel = Build.Obj("PanelTorneos", grid.transform);
		panel.transform.localScale = Vector3.one * 0.05f;
		torneos.panelOfflineTournamentCanvas = panel.transform;

		GameObject prefab = Build.Obj("TournamentButton", null);
		prefab.transform.localScale = Vector3.one * 0.003f;
		prefab.tag = "UIButton";
		prefab.AddComponent<Image>();
		Build.Picture("Lock", prefab.transform).gameObject.SetActive(false);
		Build.Label("Text", prefab.transform).gameObject.SetActive(false);
		prefab.AddComponent<OfflineTournamentButton>();
		prefab.AddComponent<UIButton>();
		Runtime.MakePrefab(prefab);
		torneos.prefabTournamentButton = prefab;

		GameObject back = Build.Button("BackButton", grid.transform, new Vector3(0f, -0.6f, 0f), "Text");
		torneos.backButtonText = back.transform.Find("Text").GetComponent<Text>();

		GameObject canvas = Build.Obj("Canvas", torneos.transform, new Vector3(-5f, 3.25f, -51f));
		canvas.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		GameObject ronda = Build.Obj("PanelRondaTorneo", canvas.transform);
		torneos.animVentanaTorneo = Build.Panel(ronda, "eVentanaInfo_IN", "eVentanaInfo_OUT", "VentanaInfo_Idle_2");
		Build.Label("HeaderText", Build.Obj("Header", ronda.transform).transform);
		Transform info = Build.Obj("InfoRondas", ronda.transform).transform;
		foreach (string nombre in new[] { "SweetSixteen", "Quarter", "SemiFinal", "Final" })
		{
			Transform fila = Build.Obj(nombre, info).transform;
			Build.Label("TextRonda", fila);
			Build.Label("TextTeam", fila);
			Stars("EstrellasRonda", fila);
		}
		Stars("EstrellasTorneo", ronda.transform);
		GameObject start = Build.Button("StartBttn", ronda.transform, new Vector3(-0.9f, -1f, 0f), "StartBttnText");
		GameObject close = Build.Button("CloseBttn", ronda.transform, new Vector3(0.9f, -1f, 0f), "CloseBttnText");
		start.GetComponent<BoxCollider>().enabled = false;
		close.GetComponent<BoxCollider>().enabled = false;

		GameObject compras = Build.Obj("CanvasCompras", null, new Vector3(-7f, 5f, -51f));
		PanelCompras panelCompras = compras.AddComponent<PanelCompras>();
		panelCompras.ifYouliked = Build.Label("IfYouLikedText", compras.transform);
		panelCompras.accept = Build.Label("AcceptText", compras.transform);
		panelCompras.cancel = Build.Label("CancelText", compras.transform);
		torneos.canvasCompras = compras;
	}

	static void Stars(string name, Transform parent)
	{
		Transform estrellas = Build.Obj(name, parent).transform;
		for (int i = 1; i <= 3; i++)
		{
			Build.Picture("Estrella_" + i, estrellas);
		}
	}
}
