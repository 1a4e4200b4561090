// Plain stand-in for the game's "Match", "Training" and "Stadium" scene files: both modes' goals,
// kickers, keeper, wall, balls, targets, scoreboards and windows built in code, with blank art.
// Goalkeeper mode: the goal line is z = 0 and the kicks come from -z toward the rig at
// (0, 1.39, 5.37). Shooter mode: the goal is centred on the origin and the kicks go toward -z.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	const int CapaPelota = 8, CapaBurla = 9, CapaZonaGol = 11, CapaPalos = 12, CapaPortero = 13, CapaRed = 14, CapaFuera = 15, CapaDiana = 16, CapaBarrera = 19, CapaPublicidad = 20;
	const string HeadNub = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Head/Bip001 HeadNub";

	static void Match()
	{
		MatchManager match = Build.Obj("MatchManager", null).AddComponent<MatchManager>();
		// Unity's Sprite has no public constructor, so a real scene takes its sprites from
		// imported assets or Sprite.Create; here a sprite is made from a name alone.
		match.estrellaLlena = new Sprite("star_full");
		match.estrellaVacia = new Sprite("star_empty");
		match.lensFlares = Build.Obj("LensFlares", null);
		match.lensFlares.AddComponent<OptimizeForSlowDevices>().deactivateInMinimumQuality = true;
		match.canvasResultadosTorneos = ResultsWindow();
		match.canvasFelicidadesTorneos = CongratsWindow();

		Box("Cesped", null, new Vector3(0f, -0.1f, 0f), new Vector3(80f, 0.2f, 80f), 0, false);
		Box("FueraDelCampo", null, new Vector3(0f, -5f, 0f), new Vector3(400f, 9f, 400f), CapaFuera, true);
		foreach (Vector3 lado in new[] { Vector3.right, Vector3.left, Vector3.forward, Vector3.back })
		{
			Box("Banda", null, lado * 39f + Vector3.up * 15f, new Vector3(2f + Mathf.Abs(lado.z) * 78f, 30f, 2f + Mathf.Abs(lado.x) * 78f), CapaFuera, true);
		}
		BarreraManager barrera = Wall();

		match.goalkeeperMode = Build.Obj("GoalkeeperMode", null);
		GoalkeeperMode(match.goalkeeperMode.transform, match);
		match.goalkeeperMode.SetActive(false);

		match.shooterMode = Build.Obj("ShooterMode", null);
		ShooterMode(match.shooterMode.transform);
		match.shooterMode.SetActive(false);

		ShadowManager sombras = Build.Obj("ShadowManager", null).AddComponent<ShadowManager>();
		sombras.barrierShadows = Build.Obj("BarrierShadows", sombras.transform);
		foreach (GameObject jugador in barrera.jugadores)
		{
			Shadow(sombras.barrierShadows.transform, jugador);
		}
		sombras.shooterShadows = Build.Obj("ShooterShadows", sombras.transform);
		Shadow(sombras.shooterShadows.transform, match.goalkeeperMode.transform.Find("Jugador").gameObject);
		sombras.goalkeeperShadows = Build.Obj("GoalkeeperShadows", sombras.transform);
	}

	static void Venue(string name)
	{
		GameObject venue = Build.Obj(name, null);
		venue.AddComponent<MeshRenderer>();
		GameObject banner = Build.Obj("RotatingBanner", venue.transform, new Vector3(0f, 6f, -15f));
		banner.AddComponent<MeshRenderer>();
		banner.AddComponent<RotateThis>().cantidadRotacion_y = 1f;
	}

	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, int layer, bool trigger)
	{
		GameObject box = Build.Obj(name, parent, position);
		box.layer = layer;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	static void Shadow(Transform parent, GameObject target)
	{
		GameObject sombra = Build.Obj("Sombra_" + target.name, parent);
		sombra.AddComponent<MeshRenderer>();
		sombra.AddComponent<StayOnFloor>().target = target;
	}

	/// <summary>
	/// Posts and bar on the line z = 0, the net behind it on the side of back (+1 or -1), and the
	/// out zones beside and above the goal.
	/// </summary>
	static Transform Goal(Transform parent, float back)
	{
		Transform porteria = Build.Obj("Porteria", parent).transform;
		foreach (GameObject palo in new[] {
			Box("PaloIzquierdo", porteria, new Vector3(-3.605f, 1.225f, 0f), new Vector3(0.1f, 2.55f, 0.1f), CapaPalos, false),
			Box("PaloDerecho", porteria, new Vector3(3.605f, 1.225f, 0f), new Vector3(0.1f, 2.55f, 0.1f), CapaPalos, false),
			Box("Larguero", porteria, new Vector3(0f, 2.5f, 0f), new Vector3(7.3f, 0.1f, 0.1f), CapaPalos, false) })
		{
			palo.AddComponent<PaloPorteria>();
		}
		Transform red = Build.Obj("Red", porteria).transform;
		Box("RedFondo", red, new Vector3(0f, 1.3f, 2f * back), new Vector3(7.4f, 2.6f, 0.1f), CapaRed, false);
		Box("RedIzquierda", red, new Vector3(-3.7f, 1.3f, back), new Vector3(0.1f, 2.6f, 2f), CapaRed, false);
		Box("RedDerecha", red, new Vector3(3.7f, 1.3f, back), new Vector3(0.1f, 2.6f, 2f), CapaRed, false);
		Box("RedTecho", red, new Vector3(0f, 2.6f, back), new Vector3(7.4f, 0.1f, 2f), CapaRed, false);
		Box("FueraIzquierda", porteria, new Vector3(-21.9f, 15f, 15f * back), new Vector3(36f, 30f, 30f), CapaFuera, true);
		Box("FueraDerecha", porteria, new Vector3(21.9f, 15f, 15f * back), new Vector3(36f, 30f, 30f), CapaFuera, true);
		Box("FueraArriba", porteria, new Vector3(0f, 16.4f, 15f * back), new Vector3(7.6f, 27.5f, 30f), CapaFuera, true);
		return porteria;
	}

	static GameObject Ball(string name, float radius)
	{
		GameObject ball = Build.Obj(name, null);
		ball.layer = CapaPelota;
		Rigidbody body = ball.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		ball.AddComponent<SphereCollider>().radius = radius;
		ball.AddComponent<MeshRenderer>();
		Shadow(ball.transform, ball);
		return ball;
	}

	/// <summary>A player's head bone with nine hair styles.</summary>
	static void Head(Transform body)
	{
		Transform bone = body;
		foreach (string name in HeadNub.Split('/'))
		{
			bone = Build.Obj(name, bone).transform;
		}
		HairController pelo = bone.gameObject.AddComponent<HairController>();
		pelo.pelos = new GameObject[9];
		for (int i = 0; i < pelo.pelos.Length; i++)
		{
			pelo.pelos[i] = Build.Obj("Pelo_" + i, bone);
		}
	}

	static GameObject Player(string name, Transform parent, Vector3 position, string body, params string[] clips)
	{
		GameObject player = Build.Obj(name, parent, position);
		Build.Clips(player, clips);
		Build.Obj(body, player.transform).AddComponent<SkinnedMeshRenderer>();
		Head(player.transform);
		return player;
	}

	/// <summary>The free-kick wall: four players with head and pelvis colliders.</summary>
	static BarreraManager Wall()
	{
		BarreraManager barrera = Build.Obj("Barrera", null).AddComponent<BarreraManager>();
		barrera.jugadores = new GameObject[4];
		for (int i = 0; i < barrera.jugadores.Length; i++)
		{
			GameObject jugador = Player("JugadorBarrera_" + i, barrera.transform, new Vector3((i - 1.5f) * 0.6f, 0f, 0f), "C_Player", "salto", "celebracion", "lamento", "golpeCabeza", "golpePelvis");
			jugador.AddComponent<AnimacionesBarrera>();
			foreach (bool cabeza in new[] { true, false })
			{
				GameObject parte = Box(cabeza ? "Cabeza" : "Pelvis", jugador.transform, new Vector3(0f, cabeza ? 1.55f : 0.7f, 0f), new Vector3(0.5f, cabeza ? 0.5f : 1.2f, 0.3f), CapaBarrera, false);
				BarreraHits hits = parte.AddComponent<BarreraHits>();
				hits.jugador = jugador;
				hits.soyCabeza = cabeza;
			}
			barrera.jugadores[i] = jugador;
		}
		return barrera;
	}

	/// <summary>The "Q1".."Q3" options that QualityManager shows one of.</summary>
	static GameObject Quality(string name, Transform parent)
	{
		GameObject calidad = Build.Obj(name, parent);
		for (int i = 1; i <= 3; i++)
		{
			Build.Obj("Q" + i, calidad.transform);
		}
		return calidad;
	}

	static Transform Path(Transform parent, string path)
	{
		foreach (string name in path.Split('/'))
		{
			Transform child = parent.Find(name);
			parent = child != null ? child : Build.Obj(name, parent).transform;
		}
		return parent;
	}

	static Text PathLabel(Transform parent, string path)
	{
		return Path(parent, path).gameObject.AddComponent<Text>();
	}

	static GameObject TrainingBoard(string name, Transform parent, string puntos, string rondas)
	{
		GameObject marcador = Build.Obj(name, parent);
		PathLabel(marcador.transform, puntos);
		PathLabel(marcador.transform, "Puntuacion/Panel/Contextual").gameObject.SetActive(false);
		if (rondas != null) PathLabel(marcador.transform, rondas);
		return marcador;
	}

	/// <summary>The championship scoreboard that TournamentManager.SetResultadosRondas fills.</summary>
	static GameObject TournamentBoard(string name, Transform parent)
	{
		GameObject marcador = Build.Obj(name, parent);
		Transform torneo = Path(marcador.transform, "Puntuacion/Marcador/MarcadorTorneo");
		Build.Label("OponentTeamText", torneo);
		PathLabel(torneo, "Score/ScoreJugador");
		PathLabel(torneo, "Score/ScoreOponente");
		for (int i = 0; i < 5; i++)
		{
			foreach (string lado in new[] { "Jugador", "Oponente" })
			{
				Path(torneo, "Ronda_" + i + "/" + lado + "/Gol").gameObject.AddComponent<Image>();
				Path(torneo, "Ronda_" + i + "/" + lado + "/Fallo").gameObject.AddComponent<Image>();
			}
		}
		marcador.SetActive(false);
		return marcador;
	}

	/// <summary>A records window with its accept button, facing -z from position.</summary>
	static GameObject Records(Transform parent, Vector3 localPosition, Quaternion localRotation)
	{
		GameObject records = Build.Obj("CanvasRecords", parent, localPosition);
		records.transform.localRotation = localRotation;
		foreach (string path in new[] { "RecordsWindow/Header/HeaderText", "RecordsWindow/RoundsPanel/RoundsTitle", "RecordsWindow/RoundsPanel/RoundsActualNumber",
			"RecordsWindow/RoundsPanel/RoundsNewRecordText", "RecordsWindow/RoundsPanel/RoundsRecordLabel/RoundsRecordNumber", "RecordsWindow/PointsPanel/PointsTitle",
			"RecordsWindow/PointsPanel/PointsActualNumber", "RecordsWindow/PointsPanel/PointsNewRecordText", "RecordsWindow/PointsPanel/PointsRecordLabel/PointsRecordNumber" })
		{
			PathLabel(records.transform, path);
		}
		Build.Obj("Particle_confeti", records.transform);
		GameObject accept = Build.Button("AcceptButton", records.transform.Find("RecordsWindow"), new Vector3(0f, -0.6f, 0f), "Text", 0.8f, 0.3f);
		accept.transform.Find("Text").gameObject.AddComponent<TraducirTexto>().keyATraducir = "ok";
		records.SetActive(false);
		return records;
	}

	static GameObject FloatingScore(string name, Transform parent)
	{
		GameObject flotante = Build.Obj(name, parent);
		flotante.AddComponent<CanvasGroup>().alpha = 0f;
		PathLabel(flotante.transform, "Panel/Texto");
		return flotante;
	}

	/// <summary>MatchManager's results window, under a parent that it moves onto the head.</summary>
	static GameObject ResultsWindow()
	{
		GameObject canvas = Build.Obj("CanvasResultados", Build.Obj("ResultadosParent", null).transform);
		Transform window = Build.Obj("ResultsWindow", canvas.transform).transform;
		foreach (string path in new[] { "Header/HeaderText", "MatchResultsPanel/OponentTeamText", "MatchResultsPanel/MatchResults/MyTeamResults",
			"MatchResultsPanel/MatchResults/OtherTeamResults", "PuntuationPanel/GreetingText" })
		{
			PathLabel(window, path);
		}
		foreach (string ronda in new[] { "SweetSixteen", "Quarter", "SemiFinal", "Final" })
		{
			Transform fila = Path(window, "TournamentProgressPanel/InfoRondas/" + ronda);
			Build.Label("TextRonda", fila);
			Build.Label("TextTeam", fila);
			Stars("EstrellasRonda", fila);
		}
		GameObject next = Build.Button("NextMatchButton", Path(window, "ButtonsPanel"), new Vector3(0f, -0.3f, 0f), "NextMatchText", 0.4f, 0.12f);
		next.GetComponent<UIButton>().needsShortWait = true;
		canvas.SetActive(false);
		return canvas;
	}

	static GameObject CongratsWindow()
	{
		GameObject canvas = Build.Obj("CanvasFelicidades", Build.Obj("FelicidadesParent", null).transform);
		Transform window = Build.Obj("CongratsWindow", canvas.transform).transform;
		PathLabel(window, "Header/HeaderText");
		PathLabel(window, "InfoPanel/CongratulationsText");
		PathLabel(window, "InfoPanel/YouWonText");
		Stars("TournamentStars", Path(window, "CupPanel/Cup"));
		Build.Button("ButtonOK", Path(window, "ButtonsPanel"), new Vector3(0f, -0.3f, 0f), "Text", 0.4f, 0.12f);
		canvas.SetActive(false);
		return canvas;
	}

	/// <summary>
	/// PorteroManager's side: the kickers come from -z, the gloves are 5.79 ahead of the head.
	/// </summary>
	static void GoalkeeperMode(Transform root, MatchManager match)
	{
		PorteroManager portero = Build.Obj("PorteroManager", root).AddComponent<PorteroManager>();
		portero.canvasResultadosTorneos = match.canvasResultadosTorneos;
		Transform porteria = Goal(root, 1f);
		portero.redPorteria = porteria.Find("Red").gameObject;

		portero.Jugador = Player("Jugador", root, new Vector3(0f, 0f, -11f), "C_Player",
			"naIdle", "naLeftSlow", "naLeftFast", "naLeftParadinha", "naLeftPanenka", "naLeftRabona", "naLeftChangeFoot",
			"naRightSlow", "naRightFast", "naRightParadinha", "naRightPanenka", "naRightRabona", "naRightChangeFoot",
			"naCelebration01", "naCelebrationArcher", "naCelebrationCommander", "naCelebrationHeart", "naCelebrationIAmTheBest",
			"naCelebrationIDontHearIt", "naCelebrationKame", "naCelebrationRun", "naCelebrationSMG", "naCelebrationWhoAmI", "naComplainStanding");
		GameObject centroPorteria = Build.Obj("CentroPorteria", porteria, new Vector3(0f, 1.2f, 0f));
		portero.Jugador.AddComponent<LookAt>().target = centroPorteria.transform;

		portero.lanzadorPenalti = Build.Obj("LanzadorPenalti", root, new Vector3(0f, 0.195f, -11f));
		ParametrosChute penalti = portero.lanzadorPenalti.AddComponent<ParametrosChute>();
		penalti.alturaMin = 2.6f;
		penalti.alturaMax = 4.6f;
		float[] xs = { 0f, 8f, -8f, 5f, -5f, 12f, -12f, 2f };
		for (int i = 0; i < 8; i++)
		{
			GameObject lanzador = Build.Obj("Lanzador_" + i, root, new Vector3(xs[i], 0.195f, -20f - (i % 3)));
			lanzador.transform.LookAt(new Vector3(0f, 0.195f, 0f));
			lanzador.AddComponent<ParametrosChute>();
			Build.Obj("Barrera", lanzador.transform, new Vector3(0f, 0f, 9.15f));
			portero.lanzadores.Add(lanzador);
		}

		portero.pelotaNeutra = Ball("PelotaNeutra", 0.11f);
		portero.pelotaBuena = Ball("PelotaBuena", 0.11f);
		foreach (GameObject pelota in new[] { portero.pelotaNeutra, portero.pelotaBuena })
		{
			pelota.AddComponent<PelotaLanzada>();
			pelota.AddComponent<PelotaLanzadaPortera>();
			Runtime.MakePrefab(pelota);
		}

		portero.objetivoAltura = Build.Obj("ObjetivoAltura", root);
		portero.objetivoPorteria = Build.Obj("ObjetivoPorteria", root);
		portero.objetivoEfecto = Build.Obj("ObjetivoEfecto", root);

		GameObject guantes = Box("GuantesMain", root, new Vector3(0f, 1.39f, -0.42f), new Vector3(1.2f, 0.9f, 0.4f), 0, false);
		guantes.AddComponent<MeshRenderer>();
		portero.guantesMain = guantes.transform;
		portero.handsCenter = Build.Obj("HandsCenter", root).transform;
		LimitePosition limite = Build.Obj("LimiteGuantes", root).AddComponent<LimitePosition>();
		limite.limitedObj = portero.guantesMain;
		limite.center = portero.handsCenter;
		limite.limiteX = limite.limiteY = true;
		limite.x_PosLimit = 3.2f;
		limite.x_NegLimit = -3.2f;
		limite.y_PosLimit = 2.3f;
		limite.y_NegLimit = 0.3f;

		portero.ClothCollision = Build.Obj("ClothCollision", root).transform;
		portero.objetoCalidad = Quality("Calidad", root);
		portero.renderMenuObj = Build.Obj("RenderMenu", root, new Vector3(0f, 1f, -10f));
		portero.renderMenuObj.AddComponent<MeshRenderer>();
		portero.cursorMenu = Build.Obj("CursorMenu", root);
		portero.rondaGObj = Build.Obj("Ronda", root);
		portero.rondaTxt = Build.Label("RondaTexto", portero.rondaGObj.transform);
		portero.MarcadorPracticas = TrainingBoard("MarcadorPracticas", root, "Puntuacion/Panel/Puntos", null);
		portero.MarcadorCampeonato = TournamentBoard("MarcadorCampeonato", root);
		portero.canvasRecords = Records(root, new Vector3(0f, 1.4f, 3.2f), Quaternion.Euler(0f, 180f, 0f));
		GameObject flotante = FloatingScore("PuntosFlotantes", Build.Obj("PuntosFlotantesParent", root).transform);
		Animator animador = flotante.AddComponent<Animator>();
		// Unity's Animator has no AddTransition method, because its states and transitions come
		// from an Animator Controller asset. These four calls give the stub's Animator that graph
		// in code: each of the two parameter names leads from "*" to the state of the same name,
		// and each of those states returns to "Idle" after one second.
		animador.AddTransition("*", "GivePoints", "GivePoints");
		animador.AddTransition("*", "GivePointsMultilineal", "GivePointsMultilineal");
		animador.AddTransition("GivePoints", null, "Idle", 1f);
		animador.AddTransition("GivePointsMultilineal", null, "Idle", 1f);
		portero.efxmsgText = flotante.GetComponent<CanvasGroup>();
		portero.mensageText = Build.Label("Mensaje", root);
		portero.timerEspera = Build.Picture("TimerEspera", root);
	}

	/// <summary>
	/// The aim cursors that ride on the head: cursorPorteria where the gaze meets the goal plane,
	/// and cursorAltura where Apuntar must kick toward for the ball, at the speed and curve that
	/// Apuntar gives it, to fall and curve onto that point.
	/// </summary>
	class Mira : MonoBehaviour
	{
		public DelanteroManager delantero;
		public Transform cursorPorteria;

		void LateUpdate()
		{
			Transform head = delantero.grupoCursores.transform.parent;
			Vector3 centro = delantero.cursorEfecto.transform.position;
			Vector3 punto = head.position + head.forward * ((centro.z - head.position.z) / head.forward.z);
			cursorPorteria.position = punto;
			float velocidad = Mathf.Lerp(delantero.f_chuteMin, delantero.f_ChuteMax, (punto - centro).magnitude * 2f);
			Vector3 aceleracion = Physics.gravity + new Vector3(Mathf.Clamp(punto.x - centro.x, -1f, 1f) * delantero.multiplicadorFEfecto, 0f, 0f);
			Vector3 recorrido = punto - delantero.dummyEfecto.transform.position;
			float tiempo = recorrido.magnitude / velocidad;
			for (int i = 0; i < 4; i++)
			{
				tiempo = (recorrido - aceleracion * (tiempo * tiempo / 2f)).magnitude / velocidad;
			}
			delantero.cursorAltura.transform.position = punto - aceleracion * (tiempo * tiempo / 2f);
		}
	}

	/// <summary>
	/// DelanteroManager's side: the goal is centred on the origin, the penalty spot is at z = 11
	/// and the shooting point carries the rig 11.9 behind it.
	/// </summary>
	static void ShooterMode(Transform root)
	{
		DelanteroManager delantero = Build.Obj("DelanteroManager", root).AddComponent<DelanteroManager>();
		PelotaPuntoTiempo pyt = delantero.gameObject.AddComponent<PelotaPuntoTiempo>();
		delantero.pelotaPyT = pyt;

		Transform porteria = Goal(root, -1f);
		Box("ZonaGol", porteria, new Vector3(0f, 1.225f, -0.7f), new Vector3(7.1f, 2.45f, 1f), CapaZonaGol, true);
		Box("ZonaBurla", porteria, new Vector3(0f, 5f, -5f), new Vector3(40f, 10f, 1f), CapaBurla, true);
		Box("Publicidad", porteria, new Vector3(0f, 0.5f, -8f), new Vector3(40f, 1f, 0.2f), CapaPublicidad, false);
		delantero.colliderRed = Build.Obj("ColliderRed", porteria);
		delantero.colliderRed.AddComponent<Follow>();
		delantero.RenderMenuObj = Build.Obj("RenderMenu", porteria, new Vector3(0f, 1f, 0f));
		delantero.RenderMenuObj.AddComponent<MeshRenderer>();
		delantero.cursorEfecto = Build.Obj("CursorEfecto", porteria, new Vector3(0f, 1.2f, 0f));

		GameObject penalti = Build.Obj("PuntoPenalti", root, new Vector3(0f, 0f, 11f));
		penalti.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		delantero.puntoPenalti = penalti.transform;
		delantero.puntosFaltas = new Transform[9];
		for (int i = 0; i < 9; i++)
		{
			GameObject falta = Build.Obj("PuntoFalta_" + i, root, new Vector3((i - 4) * 3f, 0f, 18f + (i % 3) * 3f));
			falta.transform.LookAt(Vector3.zero);
			Build.Obj("Barrera", falta.transform, new Vector3(0f, 0f, 9.15f));
			delantero.puntosFaltas[i] = falta.transform;
		}

		delantero.puntoTiroDelantero = Build.Obj("PuntoTiro", root, penalti.transform.position);
		Transform tiro = delantero.puntoTiroDelantero.transform;
		tiro.rotation = penalti.transform.rotation;
		delantero.instanciador = Build.Obj("Instanciador", tiro, new Vector3(0f, 0.11f, 0f));
		delantero.dummyEfecto = Build.Obj("DummyEfecto", delantero.instanciador.transform);
		delantero.flecha = Build.Obj("Flecha", tiro, new Vector3(0f, 0.2f, 0.5f));
		delantero.flecha.AddComponent<Animator>();
		Build.Obj("FlechaAnims", delantero.flecha.transform).AddComponent<SkinnedMeshRenderer>().enabled = false;
		delantero.flechaSombra = Build.Obj("FlechaSombra", tiro, new Vector3(0f, 0.01f, 0.5f));
		delantero.flechaSombra.AddComponent<Animator>();
		Build.Obj("Sombra", delantero.flechaSombra.transform).AddComponent<SkinnedMeshRenderer>().enabled = false;
		delantero.mallaFlecha = Build.Obj("MallaFlecha", delantero.flecha.transform);
		delantero.mallaFlecha.AddComponent<MeshRenderer>();
		delantero.canvasRecords = Records(tiro, new Vector3(0f, 2f, -7f), Quaternion.identity);

		delantero.grupoCursores = Build.Obj("Cursores", root);
		Mira mira = delantero.gameObject.AddComponent<Mira>();
		mira.delantero = delantero;
		mira.cursorPorteria = Build.Obj("cursorPorteria", delantero.grupoCursores.transform).transform;
		Build.Obj("cursorFlecha", delantero.grupoCursores.transform, new Vector3(0f, -0.5f, 2f));
		delantero.cursorAltura = Build.Obj("cursorAltura", delantero.grupoCursores.transform);

		delantero.portero = Build.Obj("Portero", null);
		PorteroIA ia = delantero.portero.AddComponent<PorteroIA>();
		Build.Clips(delantero.portero, "paradaAlta", "paradaBaja", "burlaFallo", "burlaGlobo", "celebracion", "lamento");
		Build.Obj("c_Goalkeeper", delantero.portero.transform).AddComponent<SkinnedMeshRenderer>();
		Head(delantero.portero.transform);
		ia.manos = Box("Manos", delantero.portero.transform, new Vector3(0f, 1.1f, 0f), new Vector3(0.9f, 0.9f, 0.5f), CapaPortero, false).transform;
		Runtime.MakePrefab(delantero.portero);
		delantero.puntoInstanciaPortero = Build.Obj("InstanciaPorteroPunto", root);

		delantero.pelota = Ball("Pelota", 0.11f);
		Build.Obj("BallTrail", delantero.pelota.transform).AddComponent<TrailRenderer>();
		delantero.pelota.AddComponent<PelotaLanzadaDelantero>();
		delantero.pelota.AddComponent<PuntuacionPelotaDelantero>();
		delantero.pelota.AddComponent<DestroyThisTimed>().enabled = false;
		Runtime.MakePrefab(delantero.pelota);

		delantero.dianas = Build.Obj("Dianas", root);
		delantero.dianasNoModoDianas = Targets(root);
		delantero.objetoCalidad = Quality("Calidad", root);
		delantero.textoPuntosFlotantes = FloatingScore("PuntosFlotantes", root);
		delantero.marcadorPracticas = TrainingBoard("MarcadorPracticas", root, "Puntuacion/Panel/PuntosLabel/Puntos", "Puntuacion/Panel/RoundsLabel/Rounds");
		delantero.marcadorCampeonato = TournamentBoard("MarcadorCampeonato", root);
	}

	/// <summary>
	/// ObjetivosTirador with sixteen difficulty levels of six targets in the goal mouth, a little in
	/// front of the goal zone, smaller and worth more as the level rises.
	/// </summary>
	static GameObject Targets(Transform root)
	{
		ObjetivosTirador objetivos = Build.Obj("DianasNoModoDianas", root).AddComponent<ObjetivosTirador>();
		Vector2[] sitios = { new Vector2(-2.7f, 1.9f), new Vector2(2.7f, 1.9f), new Vector2(-2.7f, 0.5f), new Vector2(2.7f, 0.5f), new Vector2(-1.2f, 1.9f), new Vector2(1.2f, 1.9f) };
		for (int nivel = 0; nivel < 16; nivel++)
		{
			List<GameObject> lista = (List<GameObject>)typeof(ObjetivosTirador).GetField("dianasDif_" + nivel).GetValue(objetivos);
			float lado = 1.2f - nivel * 0.04f;
			foreach (Vector2 sitio in sitios)
			{
				GameObject diana = Box("Diana_" + nivel + "_" + lista.Count, objetivos.transform, new Vector3(sitio.x, sitio.y, 0.05f), new Vector3(lado, lado, 0.05f), CapaDiana, true);
				diana.AddComponent<Diana>().multiplicador = 2 + nivel / 6;
				PathLabel(diana.transform, "CanvasMultiplicador/MultiplicadorText");
				diana.SetActive(false);
				lista.Add(diana);
			}
		}

		GameObject rotura = Build.Obj("DianaRota", null);
		for (int i = 0; i < 4; i++)
		{
			GameObject pieza = Build.Obj("Pieza_" + i, rotura.transform, new Vector3((i % 2 - 0.5f) * 0.4f, (i / 2 - 0.5f) * 0.4f, 0f));
			Rigidbody cuerpo = pieza.AddComponent<Rigidbody>();
			cuerpo.useGravity = true;
			pieza.AddComponent<PlaneMovement>();
			pieza.AddComponent<DestroyThisTimed>();
		}
		Runtime.MakePrefab(rotura);
		objetivos.roturaDiana = rotura;
		return objetivos.gameObject;
	}
}
