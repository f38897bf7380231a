/*
 * Checks what launching sets up: the save file and first-launch flag, menu music and splash, texts
 * in the language given by LANG, localization fallbacks, and saved options restored on the next
 * launch.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstLaunchWritesDefaultsAndPlaysMenuMusic()
	{
		Assert.True(File.Exists(Path.Combine(folder, "options.sav")));
		Assert.True(g.FirstLaunch);
		Assert.True(a.s.IsPlaying(SOUNDS.menuMusic));
		Assert.True(Find("Splash").activeInHierarchy);
		Run("wait 3.5");
		Assert.False(Find("Game").GetComponent<g>().oSplash);
		Run("key escape");
		Assert.True(Engine.quit);
	}

	/// <summary>
	/// Relaunches with LANG temporarily replaced, restoring the previous value even if Launch
	/// throws, then reads the points label in the sevens menu.
	/// </summary>
	string PointsIn(string lang)
	{
		string was = Environment.GetEnvironmentVariable("LANG");
		try
		{
			Environment.SetEnvironmentVariable("LANG", lang);
			Launch();
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", was);
		}
		Run("click MainMenu OnSevensMode");
		return Find("tPoints").GetComponent<Text>().text;
	}

	[Fact]
	public void TextsShowInSystemLanguageFromStart()
	{
		Assert.Equal("Puntos : 0", PointsIn("es_ES.UTF-8"));
		Assert.Equal("Points : 0", PointsIn("fr_FR.UTF-8"));
	}

	[Fact]
	public void UnknownLanguageOrKeyComesBackAsGiven()
	{
		// An unsupported language or an unknown key gives the input back unchanged, while
		// Portuguese translates Coins.
		LocalizationText.SetLanguage("German");
		Assert.Equal("Coins", LocalizationText.GetText("Coins"));
		LocalizationText.SetLanguage("Portuguese");
		Assert.Equal("Moedas", LocalizationText.GetText("Coins"));
		Assert.Equal("Coins : 5", LocalizationText.GetText("Coins : 5"));
	}

	[Fact]
	public void SecondLaunchLoadsSavedOptions()
	{
		// After saving and relaunching, these values come back, and with level7save 3 Lock3 is
		// hidden while Lock5 stays shown.
		g.level7save = 3;
		g.coin7 = 420;
		g.point7 = 1250;
		g.levelG = 2;
		sFile.SaveOptions();
		Launch();
		Assert.False(g.FirstLaunch);
		Assert.Equal(new[] { 1, 1, 2, 84, 3, 420, 1250 }, new[] { g.roundG, g.modeG, g.levelG, g.quadG, g.level7save, g.coin7, g.point7 });
		Run("click MainMenu OnSevensMode");
		Assert.Equal("Points : 1250", Find("tPoints").GetComponent<Text>().text);
		Assert.Equal("Coins : 420", Find("tCoins").GetComponent<Text>().text);
		Assert.False(Find("Lock3").activeSelf);
		Assert.True(Find("Lock5").activeSelf);
	}
}
