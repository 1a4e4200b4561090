/*
 * Builds LanguageManager directly, without booting, for a given system language and saved choice,
 * and checks key lookup and which language it picks.
 */
using UnityEngine;
using Xunit;

public class LanguageTests
{
	static LanguageManager Language(SystemLanguage system, string saved = null)
	{
		// Resetting the runtime and taking a new prefs file keep one call's saved Language from
		// reaching the next.
		Runtime.Reset();
		PlayerPrefs.FilePath = Play.NewPrefs();
		Application.systemLanguage = system;
		if (saved != null) PlayerPrefs.SetString("Language", saved);
		return new LanguageManager();
	}

	[Fact]
	public void ReadsEachShippedLanguageFile()
	{
		LanguageManager english = Language(SystemLanguage.English);
		Assert.Equal("Training", english.IdiomaKey("#training"));
		Assert.Equal("Entrenamiento", Language(SystemLanguage.Spanish).IdiomaKey("#training"));
		// An unknown key comes back unchanged.
		Assert.Equal("#no_such_key", english.IdiomaKey("#no_such_key"));
		Assert.Equal("If you liked it, get the full version\nfor only {0}", english.IdiomaKey("#ifYouliked"));
	}

	[Fact]
	public void SavedChoiceComesBeforeTheSystemLanguage()
	{
		Assert.Equal("Spanish", Language(SystemLanguage.English, "Spanish").idiomaActual);
		Assert.Equal("Spanish", Language(SystemLanguage.French, "Spanish").idiomaActual);
		// French with no saved choice falls back to English.
		Assert.Equal("English", Language(SystemLanguage.French).idiomaActual);
	}
}
