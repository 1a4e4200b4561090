using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GoalkeeperTests
{
	/// <summary>
	/// Each Press takes 3 s, and the extra second lets the match scene come up; the asserts make a
	/// failed navigation show here rather than in a later step.
	/// </summary>
	static GameSession ToGoalkeeperTraining()
	{
		GameSession game = Play.Boot();
		game.Press("TrainingButton");
		game.Press("GoalkeeperButton");
		game.Wait(1f);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		Assert.Equal(MatchManager.eMatchMode.goalkeeperMode, MatchManager.instance.GetMatchMode());
		return game;
	}

	/// <summary>Where the ball in play will cross the gloves' plane, from its speed and curve.</summary>
	internal static Vector3 Crossing(PorteroManager portero)
	{
		GameObject ball = portero.pelotaInstancia;
		Rigidbody body = ball.GetComponent<Rigidbody>();
		PelotaPuntoTiempo prediction = new GameObject("Prediction").AddComponent<PelotaPuntoTiempo>();
		prediction.zLineaPorteria = portero.guantesMain.position.z;
		// The world radius is the collider radius times the ball's x scale; for example, 0.11 at
		// scale 2 gives 0.22.
		prediction.radioPelota = ball.GetComponent<SphereCollider>().radius * ball.transform.localScale.x;
		prediction.SetInitBallPosition(ball.transform.position);
		prediction.CalculaPuntoYTiempo(body.velocity.normalized, body.velocity.magnitude,
			portero.objetivoEfecto.transform.position - portero.objetivoPorteria.transform.position);
		return prediction.pointTime.point;
	}

	[Fact]
	public void KicksComeAndALookSavesThemUntilAGoalEndsTheGame()
	{
		GameSession game = ToGoalkeeperTraining();
		PorteroManager portero = PorteroManager.instance;
		game.LookAt(new Vector3(0f, 1.2f, -0.42f));

		int saves = 0;
		bool wallSeen = false;
		// At most 20 kicks, and the loop stops at the first save; each kick is watched from the
		// shot going into play (st_JUEGO) until the state leaves it.
		for (int kick = 0; kick < 20 && saves == 0; kick++)
		{
			game.WaitFor(() => portero.state == PorteroManager.st_JUEGO);
			wallSeen |= BarreraManager.instance.jugadores[0].activeSelf;
			Vector3 crossing = Crossing(portero);
			// The box is |x| < 3 and 0.3 < y < 2.2. Only a kick predicted inside it fails the test
			// when it ends the game; a kick outside it may score.
			bool onTarget = Mathf.Abs(crossing.x) < 3f && crossing.y < 2.2f && crossing.y > 0.3f;
			game.LookAt(crossing);
			int points = ScoreManager.instance.puntuacion;
			game.WaitFor(() => portero.state != PorteroManager.st_JUEGO);
			if (portero.paradasTotales > saves)
			{
				saves = portero.paradasTotales;
				// Uses >= so that a save worth more than a neutral ball still passes.
				Assert.True(ScoreManager.instance.puntuacion >= points + ScoreManager.PUNTOS_PELOTA_NEUTRA);
			}
			else
			{
				Assert.False(onTarget && portero.gameOver, "a kick at the gloves went in");
			}
		}
		Assert.True(saves > 0);
		Assert.True(wallSeen);
		int score = ScoreManager.instance.puntuacion;

		// Looking high above and behind, at (0, 10, 5), lets every kick through until the game
		// ends or the records panel is up.
		for (int kick = 0; kick < 20 && !portero.gameOver && portero.state != PorteroManager.st_MOSTRAR_RECORDS; kick++)
		{
			game.WaitFor(() => portero.state == PorteroManager.st_JUEGO);
			game.LookAt(new Vector3(0f, 10f, 5f));
			game.WaitFor(() => portero.state != PorteroManager.st_JUEGO);
		}
		// The 4 s let the game-over sequence reach st_MOSTRAR_RECORDS.
		game.Wait(4f);
		Assert.Equal(PorteroManager.st_MOSTRAR_RECORDS, portero.state);
		Assert.Equal(saves.ToString(), GameSession.Text("RoundsPanel/RoundsActualNumber"));
		Assert.Equal(score.ToString(), GameSession.Text("PointsPanel/PointsActualNumber"));
		// Once the records are shown, the panel holds the saves and the score, while
		// paradasTotales is back to 0.
		Assert.Equal(0, portero.paradasTotales);

		game.Press("AcceptButton");
		Assert.False(portero.canvasRecords.activeSelf);
		Assert.NotEqual(PorteroManager.st_MOSTRAR_RECORDS, portero.state);
		Play.NoExceptions();
	}

	/// <summary>
	/// Parks the kick cycle and sends a ball of the given prefab from in front of the goal to a
	/// point of the goal line, with the shot in play, until the ball has judged it.
	/// </summary>
	static void Shoot(GameSession game, GameObject prefab, Vector3 target)
	{
		PorteroManager portero = PorteroManager.instance;
		portero.state = PorteroManager.st_NULL;
		game.Wait(0.2f);
		// Forcing st_JUEGO after 0.2 s (12 frames) in st_NULL makes the manager judge the
		// hand-made ball as the shot in play.
		portero.state = PorteroManager.st_JUEGO;
		// The ball starts 4 m short of z 0 at the target's x and y, with no gravity, so at 20 m/s
		// it reaches a target at z 0 in 0.2 s, or 12 frames. The loop below allows up to 60
		// frames.
		Vector3 from = new Vector3(target.x, target.y, -4f);
		GameObject ball = Object.Instantiate(prefab, from, Quaternion.identity);
		Rigidbody body = ball.GetComponent<Rigidbody>();
		body.isKinematic = false;
		body.useGravity = false;
		body.velocity = (target - from).normalized * 20f;
		for (int i = 0; i < 60 && portero.state == PorteroManager.st_JUEGO; i++) game.Wait(GameSession.FrameTime);
		// Removing the ball keeps it out of the next shot.
		Object.Destroy(ball);
	}

	[Fact]
	public void SavesScoreByBallAndEveryThirdStartsARoundWhileMissesScoreNothing()
	{
		GameSession game = ToGoalkeeperTraining();
		PorteroManager portero = PorteroManager.instance;
		game.LookAt(new Vector3(0f, 1.2f, -0.42f));
		game.Wait(2f);

		Shoot(game, portero.pelotaNeutra, portero.guantesMain.position);
		Assert.Equal(ScoreManager.PUNTOS_PELOTA_NEUTRA, ScoreManager.instance.puntuacion);
		Shoot(game, portero.pelotaBuena, portero.guantesMain.position);
		Assert.Equal(ScoreManager.PUNTOS_PELOTA_NEUTRA + ScoreManager.PUNTOS_PELOTA_BUENA, ScoreManager.instance.puntuacion);
		Assert.Equal(2, portero.paradasSeguidas);
		Assert.Equal(0, portero.rondas);
		// Two saves in a row raise the difficulty by two steps; the last argument compares to 4
		// decimal places.
		Assert.Equal(2 * portero.dificultadAumento, portero.dificultad, 4);

		// The third save in a row completes one round.
		Shoot(game, portero.pelotaNeutra, portero.guantesMain.position);
		Assert.Equal(1, portero.rondas);
		Assert.Equal(3, portero.paradasTotales);

		int score = ScoreManager.instance.puntuacion;
		// Neither of these kicks scores, counts as a save or ends the game; the first one leaves
		// the state at st_LIMPIAR_CAMPO.
		Shoot(game, portero.pelotaNeutra, new Vector3(3.605f, 1f, 0f));
		Assert.Equal(PorteroManager.st_LIMPIAR_CAMPO, portero.state);
		Shoot(game, portero.pelotaNeutra, new Vector3(-6f, 1f, 0f));
		Assert.Equal(score, ScoreManager.instance.puntuacion);
		Assert.Equal(3, portero.paradasTotales);
		Assert.False(portero.gameOver);

		// This kick ends the game: rondaPortero is stored as 3, the saves made, and the rounds and
		// difficulty go back to zero.
		Shoot(game, portero.pelotaNeutra, new Vector3(2.5f, 0.5f, 0f));
		Assert.True(portero.gameOver);
		Assert.Equal(3, PlayerPrefs.GetInt("rondaPortero"));
		Assert.Equal(0, portero.rondas);
		Assert.Equal(0f, portero.dificultad);
	}

	[Fact]
	public void ANewRoundMayBringTheWallBackWhileTheRoundsOtherKicksHaveNone()
	{
		GameSession game = ToGoalkeeperTraining();
		PorteroManager portero = PorteroManager.instance;
		game.Wait(2f);

		bool wallInANewRound = false;
		// With 3 saves per round, as the final count of 6 rounds over 18 saves bears out, saves 3,
		// 6 … 18 each start a round.
		for (int save = 1; save <= 18; save++)
		{
			Shoot(game, portero.pelotaNeutra, portero.guantesMain.position);
			// Waiting for the next kick to be in play lets the wall be laid out for it before it
			// is counted.
			game.WaitFor(() => portero.state == PorteroManager.st_JUEGO);
			int players = BarreraManager.instance.jugadores.Count(j => j.activeSelf);
			if (save % portero.paradasParaSiguienteRonda == 0) wallInANewRound |= players == 2;
			else if (portero.rondas > 0) Assert.Equal(0, players);
		}
		Assert.Equal(6, portero.rondas);
		Assert.True(wallInANewRound);
	}
}
