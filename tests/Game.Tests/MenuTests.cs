/*
 * Checks the main menu after Play.Boot by gazing at objects: the boot language, dwell-timer
 * presses and which section colliders are enabled. It also checks store links, which show as "open
 * url: " lines in the session's Output, restored purchases, language cycling kept in prefs, and
 * recentring the head. Texts are found by path suffix through GameSession.Text, and states are
 * compared with MainMenuManager's constants.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	[Theory]
	[InlineData(SystemLanguage.English, "Training", "Restore purchases")]
	[InlineData(SystemLanguage.Spanish, "Entrenamiento", "Restaurar compras")]
	public void BootOpensTheMainMenuInTheSystemLanguage(SystemLanguage language, string training, string restore)
	{
		GameSession game = Play.Boot(language);

		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.False(SceneManager.GetSceneByName("boot").isLoaded);
		Assert.Equal(training, GameSession.Text("TrainingButton/ButtonText"));
		Assert.Equal(restore, GameSession.Text("RestorePurchasesButton/Text"));
		Assert.True(AudioManager.instance.aSouceMusica.isPlaying);
		Assert.Equal(0f, GameManager.instance.loadingFade.alpha);
		Play.NoExceptions();
	}

	[Fact]
	public void AButtonActsOnlyAfterAFullLook()
	{
		GameSession game = Play.Boot();
		// A tagged object with a collider but no UIButton, under MainButtons; gazing at it must
		// not throw, which NoExceptions checks at the end.
		GameObject plain = new GameObject("TaggedPlainObject");
		plain.tag = "UIButton";
		plain.transform.SetParent(GameSession.Find("MainButtons").transform, false);
		plain.transform.localPosition = new Vector3(0f, 2f, 0f);
		plain.AddComponent<BoxCollider>().size = new Vector3(1.6f, 0.5f, 0.05f);
		game.Look("TaggedPlainObject");
		game.Wait(0.1f);

		// Switching to another button or looking away restarts the dwell: 0.5 s, then 0.3 s, then
		// 0.7 s presses nothing, but 1.2 s of unbroken gaze (72 frames) does.
		game.Look("TrainingButton");
		game.Wait(0.5f);
		game.Look("OnlineTournamentButton");
		game.Wait(0.3f);
		game.LookAt(new Vector3(0f, 10f, -51f));
		game.Wait(1.5f);
		Assert.Equal(MainMenuManager.st_MENU_PRINCIPAL, MainMenuManager.instance.state);

		game.Look("TrainingButton");
		game.Wait(0.5f);
		game.Look("OnlineTournamentButton");
		game.Wait(0.7f);
		Assert.Equal(MainMenuManager.st_MENU_PRINCIPAL, MainMenuManager.instance.state);
		game.Wait(0.5f);
		Assert.Equal(MainMenuManager.st_MENU_TORNEO_ONLINE_IN, MainMenuManager.instance.state);

		game.Press("TrainingButton");
		Assert.Equal(MainMenuManager.st_MENU_ENTRENAMIENTO_IN, MainMenuManager.instance.state);
		Play.NoExceptions();
	}

	[Fact]
	public void ASectionSwitchesOnItsButtonsAndOffTheOthers()
	{
		GameSession game = Play.Boot();
		game.Press("TrainingButton");
		// In the offline tournament section its own button is live, the other training section's
		// and the pressed button's colliders are off, and the Training button stays live.
		game.Press("OfflineTournamentButton");

		Assert.Equal(MainMenuManager.st_MENU_TORNEO_OFFLINE_IN, MainMenuManager.instance.state);
		Assert.True(GameSession.Find("PenaltyTournamentButton").GetComponent<BoxCollider>().enabled);
		Assert.False(GameSession.Find("GoalkeeperButton").GetComponent<BoxCollider>().enabled);
		Assert.False(GameSession.Find("OfflineTournamentButton").GetComponent<BoxCollider>().enabled);
		Assert.True(GameSession.Find("TrainingButton").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void AStoreLinkOpensOncePerVisitOfTheSection()
	{
		GameSession game = Play.Boot();
		game.Press("MoreOptionsButton");
		game.Press("FullVersionButton");
		// Looking away and back within the same visit must not open the store a second time;
		// leaving through Training and returning lets OtherGameButton open one.
		game.LookAt(new Vector3(0f, 10f, -51f));
		game.Wait(0.2f);
		game.Press("FullVersionButton");
		// Output keeps the lines even though Boot sets Echo to null.
		Assert.Single(game.Output, l => l.StartsWith("open url: "));

		game.Press("TrainingButton");
		game.Press("MoreOptionsButton");
		game.Press("OtherGameButton");
		Assert.Equal(2, game.Output.Count(l => l.StartsWith("open url: ")));
	}

	[Fact]
	public void RestoringPurchasesLeavesTheGameUnpaid()
	{
		GameSession game = Play.Boot();
		game.Press("MoreOptionsButton");
		game.Press("RestorePurchasesButton");

		Assert.False(ComprasManager.instance.hemosCompradoElJuego);
		Assert.True(PlayerPrefs.HasKey("HemosCompradoElJuego"));
		Assert.Equal(0, PlayerPrefs.GetInt("HemosCompradoElJuego"));
	}

	[Fact]
	public void ChangingTheLanguageCyclesAndIsKeptForTheNextStart()
	{
		// Both boots share one prefs file, which stands for a restart of the game.
		string prefs = Play.NewPrefs();
		Play.Boot(SystemLanguage.English, prefs);

		LanguageManager.instance.CambiarIdioma();
		Assert.Equal("Spanish", PlayerPrefs.GetString("Language"));
		Play.Boot(SystemLanguage.English, prefs);
		Assert.Equal("Entrenamiento", GameSession.Text("TrainingButton/ButtonText"));

		LanguageManager.instance.CambiarIdioma();
		Assert.Equal("English", LanguageManager.instance.idiomaActual);
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
	}

	static float Yaw(Transform head)
	{
		float y = head.localEulerAngles.y;
		return y > 180f ? y - 360f : y;
	}

	[Fact]
	public void ATouchOrTheRKeyRecentresTheHead()
	{
		GameSession game = Play.Boot();
		Transform head = GameManager.instance.cardboardPrefab.transform.Find("Head");

		// A point off to one side of the menu turns the head by more than 10 degrees; Touch, and
		// later R from the other side, bring the yaw back to 0 to one decimal place.
		game.LookAt(new Vector3(-5f, 3.25f, -45f));
		game.Wait(0.1f);
		Assert.True(Mathf.Abs(Yaw(head)) > 10f);
		game.Touch();
		Assert.Equal(0f, Yaw(head), 1);

		game.LookAt(new Vector3(-5f, 3.25f, -57f));
		game.Wait(0.1f);
		game.Key(KeyCode.R);
		Assert.Equal(0f, Yaw(head), 1);
	}
}
