using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SceneComponentTests
{
	static GameSession ToGoalkeeperTraining(string device)
	{
		GameSession game = Play.Boot(SystemLanguage.English, null, device);
		game.Press("TrainingButton");
		game.Press("GoalkeeperButton");
		game.Wait(1f);
		return game;
	}

	/// <summary>
	/// Each row gives a device model, the tier expected for it and the one Q child that should be
	/// active; of these rows, only the high tier turns the lens flares on.
	/// </summary>
	[Theory]
	[InlineData("Amazon KFTT", QualityManager.calidadJuego.normal, "Q2", false)]
	[InlineData("LGE LG-D855", QualityManager.calidadJuego.alta, "Q3", true)]
	[InlineData("Unknown device", QualityManager.calidadJuego.baja, "Q1", false)]
	public void QualityFollowsTheDeviceAndTrimsTheEffects(string device, QualityManager.calidadJuego quality, string shown, bool effectsOn)
	{
		ToGoalkeeperTraining(device);

		Assert.Equal(quality, QualityManager.instance.calidadActiva);
		Assert.Equal(quality, QualityManager.instance.GetCalidadJuego());
		Transform options = PorteroManager.instance.objetoCalidad.transform;
		foreach (string q in new[] { "Q1", "Q2", "Q3" })
		{
			Assert.Equal(q == shown, options.Find(q).gameObject.activeSelf);
		}
		Assert.Equal(effectsOn, MatchManager.instance.lensFlares.activeSelf);
	}

	[Fact]
	public void TheScreenSleepsOnlyWhileTheDeviceIsStill()
	{
		GameSession game = Play.Boot();
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);

		// The tilt stays set until the next Tilt. A changed reading keeps the screen awake after
		// one frame, and 0.1 s (6 frames) of the same reading lets it sleep again.
		game.Tilt(new Vector3(0.6f, 0.3f, -1f));
		game.Wait(GameSession.FrameTime);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		game.Wait(0.1f);
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
		game.Tilt(new Vector3(0f, 0f, -1f));
		game.Wait(GameSession.FrameTime);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

		// The frame in between lets the destroyed WakeLock go before the new one is added. With
		// forceScreenOn set, the screen stays awake through 0.5 s of stillness.
		Object.Destroy(GameManager.instance.GetComponent<WakeLock>());
		game.Wait(GameSession.FrameTime);
		GameManager.instance.gameObject.AddComponent<WakeLock>().forceScreenOn = true;
		game.Wait(0.5f);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void TheFrameTimeOverlayShowsOnlyInDebugBuilds()
	{
		Play.Boot();
		Assert.False(GameManager.instance.transform.Find("CardboardMain/Head/CanvasHead/CanvasFPS").gameObject.activeSelf);

		Play.Boot(SystemLanguage.English, null, "Unknown device", true);
		// At the fixed 1/60 s frame, 1000/60 gives 16.7 ms and 60 fps.
		Assert.Equal("16.7 ms (60 fps)", GameSession.Text("CanvasFPS/FPS/TextoFPS"));
	}

	[Fact]
	public void ABallOnAPostShakesTheCameraAndPutsItBack()
	{
		GameSession game = ToGoalkeeperTraining("Unknown device");
		// st_NULL keeps kicks from coming, so the only ball is the hand-made one on layer 8. At 20
		// m/s from z -3 it reaches z 0 in 0.15 s, or 9 frames, and the 30 frames (0.5 s) leave
		// time for the shake to end.
		PorteroManager.instance.state = PorteroManager.st_NULL;
		Transform camera = Camera.main.transform;
		Vector3 before = camera.position;

		GameObject ball = new GameObject("Ball");
		ball.layer = 8;
		ball.transform.position = new Vector3(3.605f, 1.2f, -3f);
		ball.AddComponent<SphereCollider>().radius = 0.11f;
		Rigidbody body = ball.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(0f, 0f, 20f);

		bool shaken = false, shakenAlongZ = false;
		for (int i = 0; i < 30; i++)
		{
			game.Wait(GameSession.FrameTime);
			shaken |= camera.position != before;
			shakenAlongZ |= camera.position.z != before.z;
		}
		Assert.True(shaken);
		Assert.True(shakenAlongZ);
		Assert.Equal(before, camera.position);
	}

	[Fact]
	public void TheGoalkeeperScenesHelpersDoTheirOneThing()
	{
		GameSession game = ToGoalkeeperTraining("Unknown device");
		PorteroManager portero = PorteroManager.instance;

		Transform kicker = portero.Jugador.transform;
		Vector3 toGoal = new Vector3(-kicker.position.x, 0f, -kicker.position.z).normalized;
		// A dot product above 0.99 means the kicker faces the goal within about 8 degrees in the
		// horizontal plane.
		Assert.True(Vector3.Dot(kicker.forward, toGoal) > 0.99f);

		Transform shadow = ShadowManager.instance.shooterShadows.transform.GetChild(0);
		Assert.Equal(new Vector3(kicker.position.x, 0.1f, kicker.position.z), shadow.position);

		// Gazing far to the left for 3 s leaves the gloves at x -3.2 and no further.
		game.LookAt(new Vector3(-30f, 1.2f, -0.42f));
		game.Wait(3f);
		Assert.Equal(-3.2f, portero.guantesMain.position.x, 3);

		Transform banner = GameSession.Find("RotatingBanner").transform;
		float yaw = banner.eulerAngles.y;
		game.Wait(GameSession.FrameTime * 10);
		// The banner turns 1 degree per frame (60 degrees a second), wrapping past 360: for
		// example, 355 becomes 5.
		Assert.Equal((yaw + 10f) % 360f, banner.eulerAngles.y, 2);
	}

	[Fact]
	public void TheShooterScenesHelpersDoTheirOneThing()
	{
		GameSession game = Play.Boot();
		game.Press("TrainingButton");
		game.Press("PenaltyTrainingButton");
		game.Wait(1f);
		DelanteroManager delantero = DelanteroManager.instance;

		Transform ball = delantero.instanciaPelota.transform;
		Assert.Equal(ball.position, delantero.colliderRed.transform.position);
		// The shadow lies under the ball at height 0.1, within 1 mm.
		Assert.True(Vector3.Distance(new Vector3(ball.position.x, 0.1f, ball.position.z), ball.Find("Sombra_Pelota").position) < 0.001f);

		GameObject pieces = Object.Instantiate(ObjetivosTirador.instance.roturaDiana, new Vector3(2f, 1f, 0f), Quaternion.identity);
		game.Wait(GameSession.FrameTime);
		foreach (Rigidbody piece in pieces.GetComponentsInChildren<Rigidbody>())
		{
			float x = piece.transform.position.x;
			// Each piece is pushed by (5, 5, 5) in turn; after 0.2 s its x must be unchanged to 3
			// decimal places while its z has gone past 0.5.
			piece.AddForce(new Vector3(5f, 5f, 5f), ForceMode.VelocityChange);
			game.Wait(0.2f);
			Assert.Equal(x, piece.transform.position.x, 3);
			Assert.True(piece.transform.position.z > 0.5f);
		}
	}
}
