/*
 * Tests of offline tournament matches that boot with a given prefs store, enter a tournament's
 * match and let PlayTurns play both roles frame by frame until a result or congratulations window
 * shows. Stars are written under PlayerPrefs keys built from the tournament key, the mode and the
 * match index, with a second key ending in Record. The tests check these keys, the result texts,
 * extra time on a tie and the unlock of the next tournament after a won final. FinalPrefs seeds
 * records for the first three matches so StartMatch opens straight at the final.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TournamentMatchTests
{
	/// <summary>From the main menu through the tournament window into the first tournament's match.</summary>
	static GameSession StartMatch(string prefs, string modeButton = "PenaltyTournamentButton")
	{
		GameSession game = Play.Boot(SystemLanguage.English, prefs);
		game.Press("OfflineTournamentButton");
		game.Press(modeButton);
		game.Wait(1f);
		game.Press("Amateur Cup");
		game.Press("StartBttn");
		game.Wait(1f);
		Assert.Equal("Match", SceneManager.GetActiveScene().name);
		Assert.True(SceneManager.GetSceneByName("Stadium").isLoaded);
		Assert.False(GameManager.instance.isTraining);
		return game;
	}

	/// <summary>
	/// Plays the turns: the player's kicks aimed inside or wide of the goal, the opponent's either
	/// looked at where they cross (saved) or looked away from; until a result window shows or stop
	/// says so.
	/// </summary>
	static void PlayTurns(GameSession game, bool playerScores, bool keeperSaves, System.Func<bool> stop = null)
	{
		// Each holds the frame of the last LookAt for its role; the frame - 1 check skips the
		// frame right after a look, so a state that lasts several frames is looked at every other
		// frame.
		int aimedShot = -1, watchedKick = -1;
		// Caps play at 36,000 waits of one frame time, after which the test fails as a match that
		// never ended.
		for (int frame = 0; frame < 60 * 600; frame++)
		{
			MatchManager match = MatchManager.instance;
			// The windows and the caller's stop are checked before any look, so play ends on the
			// very frame the condition turns true.
			if (match.canvasResultadosTorneos.activeSelf || match.canvasFelicidadesTorneos.activeSelf || (stop != null && stop())) return;
			if (match.GetMatchMode() == MatchManager.eMatchMode.shooterMode && DelanteroManager.instance.state == DelanteroManager.st_APUNTAR && aimedShot != frame - 1)
			{
				game.LookAt(playerScores ? new Vector3(-1.5f, 1.2f, 0f) : new Vector3(9f, 1f, 0f));
				aimedShot = frame;
			}
			if (match.GetMatchMode() == MatchManager.eMatchMode.goalkeeperMode && PorteroManager.instance.state == PorteroManager.st_JUEGO && watchedKick != frame - 1)
			{
				// Saving means looking at where GoalkeeperTests.Crossing says the kick crosses;
				// otherwise the gaze goes high above the goal.
				game.LookAt(keeperSaves ? GoalkeeperTests.Crossing(PorteroManager.instance) : new Vector3(0f, 10f, 5f));
				watchedKick = frame;
			}
			game.Wait(GameSession.FrameTime);
		}
		Assert.Fail("the match did not end");
	}

	[Fact]
	public void AWonMatchEndsEarlyWritesItsStarsAndOffersTheNextMatch()
	{
		GameSession game = StartMatch(Play.NewPrefs());
		PlayTurns(game, true, true);

		MatchManager match = MatchManager.instance;
		Assert.True(match.canvasResultadosTorneos.activeSelf);
		Assert.True(match.numGoalsPlayer > match.numGoalsOponent);
		// A round below 4 shows the won match ended before all rounds were played.
		Assert.True(TournamentManager.instance.rondaTorneo < 4);
		Assert.Equal(match.numGoalsPlayer.ToString(), GameSession.Text("MatchResults/MyTeamResults"));
		Assert.Equal(match.numGoalsOponent.ToString(), GameSession.Text("MatchResults/OtherTeamResults"));
		Assert.Equal("You win!", GameSession.Text("PuntuationPanel/GreetingText"));
		// Stars are the goal difference, so 3–1 writes 2 to both the match key and its Record key.
		int stars = match.numGoalsPlayer - match.numGoalsOponent;
		Assert.Equal(stars, PlayerPrefs.GetInt("#tournament1_Penalty_0"));
		Assert.Equal(stars, PlayerPrefs.GetInt("#tournament1_Penalty_0Record"));
		Assert.Equal("Next match", GameSession.Text("NextMatchButton/NextMatchText"));

		game.Press("NextMatchButton");
		// The next match is index 1 and starts again with the player shooting.
		Assert.Equal(1, TournamentManager.instance.partidoTorneo);
		Assert.False(match.canvasResultadosTorneos.activeSelf);
		Assert.Equal(MatchManager.eMatchMode.shooterMode, match.GetMatchMode());
		Play.NoExceptions();
	}

	[Fact]
	public void ALostMatchOffersARepeatAndWritesNoStars()
	{
		GameSession game = StartMatch(Play.NewPrefs());
		PlayTurns(game, false, false);

		Assert.True(MatchManager.instance.numGoalsPlayer < MatchManager.instance.numGoalsOponent);
		Assert.Equal("You lose", GameSession.Text("PuntuationPanel/GreetingText"));
		Assert.Equal("Repeat match", GameSession.Text("NextMatchButton/NextMatchText"));
		// A loss writes no Record key, and pressing the same button replays match 0.
		Assert.False(PlayerPrefs.HasKey("#tournament1_Penalty_0Record"));

		game.Press("NextMatchButton");
		Assert.Equal(0, TournamentManager.instance.partidoTorneo);
		Play.NoExceptions();
	}

	[Fact]
	public void AFreeKickTournamentMatchReachesTheResults()
	{
		GameSession game = StartMatch(Play.NewPrefs(), "FreekicksTournamentButton");
		Assert.Equal(GameManager.ESceneType.Shtr_Freekicks, DelanteroManager.instance.modoJuego);
		PlayTurns(game, true, true);

		Assert.True(MatchManager.instance.canvasResultadosTorneos.activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void ATieAfterFiveRoundsGoesToExtraTime()
	{
		GameSession game = StartMatch(Play.NewPrefs());
		// The player always misses and the keeper always saves, so no goals are scored; play stops
		// once extra time begins, which resets the round to 0 and puts the keeper back in penalty
		// mode.
		PlayTurns(game, false, true, () => TournamentManager.instance.partidoEnProrroga);

		Assert.True(TournamentManager.instance.partidoEnProrroga);
		Assert.Equal(0, TournamentManager.instance.rondaTorneo);
		Assert.Equal(GameManager.ESceneType.Gkppr_Penalty, PorteroManager.instance.modoJuego);
		Assert.False(MatchManager.instance.canvasResultadosTorneos.activeSelf);
	}

	static string FinalPrefs()
	{
		// Boots once only to reach PlayerPrefs for this store, then writes a one-star record for
		// matches 0 to 2.
		string prefs = Play.NewPrefs();
		Play.Boot(SystemLanguage.English, prefs);
		for (int i = 0; i < 3; i++) PlayerPrefs.SetInt("#tournament1_Penalty_" + i + "Record", 1);
		return prefs;
	}

	[Fact]
	public void AWonFinalCongratulatesAndUnlocksTheNextTournament()
	{
		GameSession game = StartMatch(FinalPrefs());
		// With three matches recorded the tournament opens at match 3, the final.
		Assert.Equal(3, TournamentManager.instance.partidoTorneo);
		PlayTurns(game, true, true);

		Assert.True(MatchManager.instance.canvasFelicidadesTorneos.activeSelf);
		Assert.Equal("Amateur Cup", GameSession.Text("CongratsWindow/Header/HeaderText"));
		// Winning the final raises the unlocked index to 1; OK then moves to #tournament2 at match
		// 0, and winning that match shows the next-match button leading to match 1.
		Assert.Equal(1, PlayerPrefs.GetInt("UltimoTorneoOfflineDesbloqueado_Penalty"));

		game.Press("ButtonOK");
		Assert.False(MatchManager.instance.canvasFelicidadesTorneos.activeSelf);
		Assert.Equal("#tournament2", TournamentManager.instance.datosTorneoActual.literalName);
		Assert.Equal(0, TournamentManager.instance.partidoTorneo);

		PlayTurns(game, true, true);
		Assert.True(MatchManager.instance.canvasResultadosTorneos.transform.Find("ResultsWindow/ButtonsPanel/NextMatchButton").gameObject.activeSelf);
		game.Press("NextMatchButton");
		Assert.Equal(1, TournamentManager.instance.partidoTorneo);
		Play.NoExceptions();
	}

	[Fact]
	public void ALostFinalUnlocksNothing()
	{
		GameSession game = StartMatch(FinalPrefs());
		PlayTurns(game, false, false);

		Assert.True(MatchManager.instance.canvasResultadosTorneos.activeSelf);
		Assert.Equal("Repeat match", GameSession.Text("NextMatchButton/NextMatchText"));
		// GetInt returns 0 when the key is absent, so this asserts that a lost final leaves the
		// unlock index at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("UltimoTorneoOfflineDesbloqueado_Penalty"));
	}
}
