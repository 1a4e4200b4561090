/*
 * Tests of the penalty tournament selection screen that boot with a prefs store and open the
 * Torneos scene. They check which buttons are unlocked and what the round window shows from stored
 * records. That covers opponents, stars, the start button text and the match it starts from, then
 * closing and going back to the main menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TournamentScreenTests
{
	static GameSession ToPenaltyTournaments(string prefs)
	{
		GameSession game = Play.Boot(SystemLanguage.English, prefs);
		game.Press("OfflineTournamentButton");
		game.Press("PenaltyTournamentButton");
		game.Wait(1f);
		Assert.Equal("Torneos", SceneManager.GetActiveScene().name);
		return game;
	}

	static OfflineTournamentButton[] Buttons()
	{
		// Passing true includes inactive objects, so the count of 20 doesn't depend on which
		// buttons are shown.
		return TournamentManager.instance.panelOfflineTournamentCanvas.GetComponentsInChildren<OfflineTournamentButton>(true);
	}

	[Fact]
	public void TheGridLocksTournamentsPastTheLastUnlocked()
	{
		ToPenaltyTournaments(Play.NewPrefs());
		Assert.Equal(20, Buttons().Length);
		// A fresh store unlocks only the first tournament.
		Assert.Equal(new[] { "#tournament1" }, Buttons().Where(b => !b.locked).Select(b => b.keyString));

		string prefs = Play.NewPrefs();
		Play.Boot(SystemLanguage.English, prefs);
		// An unlock index of 2 opens three tournaments; the keys are sorted so the check doesn't
		// depend on child order.
		PlayerPrefs.SetInt("UltimoTorneoOfflineDesbloqueado_Penalty", 2);
		ToPenaltyTournaments(prefs);
		Assert.Equal(new[] { "#tournament1", "#tournament2", "#tournament3" }, Buttons().Where(b => !b.locked).Select(b => b.keyString).OrderBy(k => k));
	}

	[Fact]
	public void TheWindowShowsATournamentsRoundsAndStarsThenClosesAndGoesBack()
	{
		string prefs = Play.NewPrefs();
		Play.Boot(SystemLanguage.English, prefs);
		PlayerPrefs.SetInt("#tournament1_Penalty_0Record", 2);
		PlayerPrefs.SetInt("#tournament1_Penalty_1Record", 1);
		GameSession game = ToPenaltyTournaments(prefs);

		game.Press("Regional Cup");
		// Pressing a locked tournament leaves the window's animation Hidden.
		Assert.Equal("Hidden", TournamentManager.instance.animVentanaTorneo.currentState);

		game.Press("Amateur Cup");
		Assert.Equal("Amateur Cup", GameSession.Text("PanelRondaTorneo/Header/HeaderText"));
		Assert.Equal(new[] { "Spain", "Germany", "Colombia", "Argentina" },
			new[] { "SweetSixteen", "Quarter", "SemiFinal", "Final" }.Select(r => GameSession.Text("InfoRondas/" + r + "/TextTeam")));
		// A record of 2 fills two of three stars and a record of 1 fills one; with matches 0 and 1
		// recorded the window offers the next match, index 2.
		Assert.Equal(new[] { "star_full", "star_full", "star_empty" }, Stars("SweetSixteen"));
		Assert.Equal(new[] { "star_full", "star_empty", "star_empty" }, Stars("Quarter"));
		Assert.Equal("Next match", GameSession.Text("StartBttn/StartBttnText"));
		Assert.Equal(2, TournamentManager.instance.partidoTorneo);

		game.Press("CloseBttn");
		// Closing the window turns off the start button's collider.
		Assert.False(GameSession.Find("StartBttn").GetComponent<BoxCollider>().enabled);
		PlayerPrefs.SetInt("#tournament1_Penalty_2Record", 1);
		PlayerPrefs.SetInt("#tournament1_Penalty_3Record", 3);
		game.Press("Amateur Cup");
		// Once all four matches have records, reopening offers a fresh start from match 0.
		Assert.Equal("Start tournament", GameSession.Text("StartBttn/StartBttnText"));
		Assert.Equal(0, TournamentManager.instance.partidoTorneo);
		game.Press("CloseBttn");
		game.Press("BackButton");
		game.Wait(1f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Play.NoExceptions();
	}

	static string[] Stars(string round)
	{
		// Reads the sprite names of Estrella_1 to Estrella_3 under the round's EstrellasRonda
		// child, in that order.
		Transform stars = GameSession.Find(round).transform.Find("EstrellasRonda");
		return new[] { 1, 2, 3 }.Select(i => stars.Find("Estrella_" + i).GetComponent<Image>().sprite.name).ToArray();
	}

	[Fact]
	public void ThePurchasePanelShowsThePrice()
	{
		ToPenaltyTournaments(Play.NewPrefs());
		// The expected text includes the line break and the price with a comma decimal and euro
		// sign.
		Assert.Equal("If you liked it, get the full version\nfor only 1,99 €", GameSession.Text("CanvasCompras/IfYouLikedText"));
	}
}
