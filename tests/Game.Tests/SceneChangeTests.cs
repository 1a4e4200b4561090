/*
 * Boots to the main menu, then calls CambiaEscenaActiva for each scene type and checks that its
 * scene becomes active with MainMenu unloaded. It also checks that GameManager keeps the type and,
 * for match scenes, the queued mode.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class SceneChangeTests
{
	[Theory]
	[InlineData(GameManager.ESceneType.PantallaTorneos, "Torneos", null)]
	[InlineData(GameManager.ESceneType.Gkppr_Training, "Match", MatchManager.eMatchMode.goalkeeperMode)]
	[InlineData(GameManager.ESceneType.Shtr_FreekicksTrain, "Match", MatchManager.eMatchMode.shooterMode)]
	public void EachSceneTypeLoadsItsSceneAndMode(GameManager.ESceneType type, string scene, MatchManager.eMatchMode? mode)
	{
		Play.Boot();
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

		GameManager.instance.GetComponent<ChangeSceneWithType>().CambiaEscenaActiva(type);

		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		Assert.False(SceneManager.GetSceneByName("MainMenu").isLoaded);
		Assert.Equal(type, GameManager.instance.tipoEscenaParaActivar);
		// The Torneos row passes a null mode, so no mode is checked for it.
		if (mode != null) Assert.Equal(mode.Value, GameManager.instance.nextModeToActivate);
	}
}
