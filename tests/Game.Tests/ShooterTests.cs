/*
 * Tests of shooter training that boot the game, press through to the Match scene and steer the
 * striker only by looking at points, using its state moving from aiming to watching the shot and
 * back to aiming or to the records window. Kick and WaitForAim wrap that state sequence, so each
 * test only picks aim points and reads the results. Those results are the round counter,
 * ScoreManager points, records window texts, the free-kick spot and wall, the predicted crossing
 * point and target multipliers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShooterTests
{
	/// <summary>
	/// Asserts the press landed in the Match scene in shooter mode after one second, so every
	/// caller starts with the striker about to aim.
	/// </summary>
	static GameSession ToShooterTraining(string button)
	{
		GameSession game = Play.Boot();
		game.Press("TrainingButton");
		game.Press(button);
		game.Wait(1f);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		Assert.Equal(MatchManager.eMatchMode.shooterMode, MatchManager.instance.GetMatchMode());
		return game;
	}

	/// <summary>Aims by looking at a point until the kick goes, then waits for its end.</summary>
	static void Kick(GameSession game, Vector3 aim)
	{
		DelanteroManager delantero = DelanteroManager.instance;
		// Waiting for aiming first keeps LookAt from being applied during an earlier state; the
		// last wait accepts both states because a goal returns to aiming while a miss opens the
		// records window.
		game.WaitFor(() => delantero.state == DelanteroManager.st_APUNTAR);
		game.LookAt(aim);
		game.WaitFor(() => delantero.state == DelanteroManager.st_VER_CHUTE);
		game.WaitFor(() => delantero.state == DelanteroManager.st_APUNTAR || delantero.state == DelanteroManager.st_MOSTRAR_RECORDS);
	}

	/// <summary>Waits for the next aim, closing the records window that a miss opens.</summary>
	static void WaitForAim(GameSession game)
	{
		DelanteroManager delantero = DelanteroManager.instance;
		game.WaitFor(() => delantero.state == DelanteroManager.st_APUNTAR || delantero.state == DelanteroManager.st_MOSTRAR_RECORDS);
		if (delantero.state == DelanteroManager.st_MOSTRAR_RECORDS)
		{
			// The four-second pause matches the one the penalty test takes before reading the
			// records texts; only after Accept is pressed does aiming come back.
			game.Wait(4f);
			game.Press("AcceptButton");
			game.WaitFor(() => delantero.state == DelanteroManager.st_APUNTAR);
		}
	}

	[Fact]
	public void PenaltyGoalsScoreUntilAMissShowsTheRecords()
	{
		GameSession game = ToShooterTraining("PenaltyTrainingButton");
		DelanteroManager delantero = DelanteroManager.instance;

		int goals = 0;
		// Stops at the first goal or after 20 kicks; a miss breaks out early, leaving goals at 0
		// so the assert below fails; after one goal numRonda is 2, giving goals = 1.
		for (int kick = 0; kick < 20 && goals == 0; kick++)
		{
			int before = ScoreManager.instance.puntuacion;
			Kick(game, new Vector3(-1.5f, 1.2f, 0f));
			if (delantero.state == DelanteroManager.st_MOSTRAR_RECORDS) break;
			goals = delantero.numRonda - 1;
			// Each scoring kick must add at least the neutral-ball points to the total read before
			// it.
			Assert.True(ScoreManager.instance.puntuacion >= before + ScoreManager.PUNTOS_PELOTA_NEUTRA);
		}
		Assert.Equal(1, goals);
		int score = ScoreManager.instance.puntuacion;

		// A point at x = 9 is aimed wide, so this kick must end in the records window.
		Kick(game, new Vector3(9f, 1f, 0f));
		Assert.Equal(DelanteroManager.st_MOSTRAR_RECORDS, delantero.state);
		game.Wait(4f);
		// The window must show the single round won and the score saved before the miss, since a
		// miss leaves the score as it was.
		Assert.Equal("1", GameSession.Text("RoundsPanel/RoundsActualNumber"));
		Assert.Equal(score.ToString(), GameSession.Text("PointsPanel/PointsActualNumber"));
		Assert.Equal("OK", GameSession.Text("AcceptButton/Text"));

		game.Press("AcceptButton");
		// Accepting hides the records canvas and resets the score to 0 before aiming starts again.
		Assert.False(delantero.canvasRecords.activeSelf);
		Assert.Equal(0, ScoreManager.instance.puntuacion);
		game.WaitFor(() => delantero.state == DelanteroManager.st_APUNTAR);
		Play.NoExceptions();
	}

	[Fact]
	public void FreeKicksComeFromASpotWithTheWallThere()
	{
		GameSession game = ToShooterTraining("FreekicksTrainingButton");
		DelanteroManager delantero = DelanteroManager.instance;

		bool goal = false;
		for (int kick = 0; kick < 6 && !goal; kick++)
		{
			WaitForAim(game);
			// The striker's shot point must equal one of the free-kick spots exactly, and the wall
			// must stand on that spot's Barrera child with its second player shown; up to six
			// kicks are tried until one raises the round.
			Transform spot = System.Array.Find(delantero.puntosFaltas, p => p.position == delantero.puntoTiroDelantero.transform.position);
			Assert.NotNull(spot);
			Assert.Equal(spot.Find("Barrera").position, BarreraManager.instance.transform.position);
			Assert.True(BarreraManager.instance.jugadores[1].activeSelf);
			int round = delantero.numRonda;
			Kick(game, new Vector3(-2.8f, 2.2f, 0f));
			goal = delantero.numRonda > round;
		}
		Assert.True(goal);
		Play.NoExceptions();
	}

	[Fact]
	public void TheCrossingPointIsWhereTheBallCrossesTheLine()
	{
		GameSession game = ToShooterTraining("PenaltyTrainingButton");
		DelanteroManager delantero = DelanteroManager.instance;
		game.WaitFor(() => delantero.state == DelanteroManager.st_APUNTAR);
		game.LookAt(new Vector3(6f, 1.5f, 0f));
		game.WaitFor(() => delantero.state == DelanteroManager.st_VER_CHUTE);

		// The prediction is read as soon as the shot is being watched, before the ball has moved
		// far.
		Vector3 predicted = delantero.pelotaPyT.pointTime.point;
		Transform ball = delantero.instanciaPelota.transform;
		Vector3 previous = ball.position;
		// Keeps the last ball position that is still in front of the z = 0 plane, so the pair of
		// positions brackets the crossing frame.
		game.WaitFor(() => { bool crossed = ball.position.z <= 0f; if (!crossed) previous = ball.position; return crossed; });
		// Interpolates to z = 0: previous z 0.3 and current z -0.1 give t = 0.3 / 0.4 = 0.75,
		// three quarters of the way to the current position.
		Vector3 crossing = Vector3.Lerp(previous, ball.position, previous.z / (previous.z - ball.position.z));
		Assert.True(Vector3.Distance(predicted, crossing) < 0.25f, predicted + " vs " + crossing);
	}

	[Fact]
	public void AGoalThroughATargetScoresItsMultiplier()
	{
		GameSession game = ToShooterTraining("PenaltyTrainingButton");
		DelanteroManager delantero = DelanteroManager.instance;

		bool targetGoal = false;
		for (int kick = 0; kick < 12 && !targetGoal; kick++)
		{
			WaitForAim(game);
			// Aims 0.1 above the active target's centre; a target goal is a kick that raises the
			// round and hides the target, and it must add exactly PUNTOS_PELOTA_BUENA times that
			// target's multiplier.
			GameObject diana = ObjetivosTirador.instance.dianaActiva;
			int before = ScoreManager.instance.puntuacion;
			int round = delantero.numRonda;
			Kick(game, diana.transform.position + Vector3.up * 0.1f);
			if (delantero.numRonda > round && !diana.activeSelf)
			{
				targetGoal = true;
				Assert.Equal(before + ScoreManager.PUNTOS_PELOTA_BUENA * diana.GetComponent<Diana>().multiplicador, ScoreManager.instance.puntuacion);
			}
		}
		Assert.True(targetGoal);
	}
}
