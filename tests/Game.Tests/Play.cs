using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game in the stand-in player with a fresh saved-progress file.</summary>
static class Play
{
	public static GameSession Boot(SystemLanguage language = SystemLanguage.English, string prefs = null, string device = "Unknown device", bool debug = false)
	{
		Options options = new Options();
		options.Prefs = prefs ?? NewPrefs();
		options.Language = language;
		options.Device = device;
		options.Debug = debug;
		GameSession session = GameSession.Start(options);
		session.Echo = null;
		session.Wait(2f);
		return session;
	}

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".prefs");
	}

	/// <summary>
	/// Looks at a button long enough for its dwell timer to run out, also in the slow motion that
	/// a goalkeeper kick leaves behind.
	/// </summary>
	public static void Press(this GameSession session, string button)
	{
		session.Look(button);
		session.Wait(3f);
	}

	/// <summary>Runs frames until the condition holds, twenty seconds at most.</summary>
	public static void WaitFor(this GameSession session, System.Func<bool> condition)
	{
		for (int i = 0; i < 1200 && !condition(); i++) session.Wait(GameSession.FrameTime);
		Assert.True(condition());
	}

	public static void NoExceptions()
	{
		Assert.Empty(Runtime.Exceptions);
	}
}
