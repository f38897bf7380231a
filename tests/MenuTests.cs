/*
 * Drives the main menu, settings, credits, custom-level editor, leaderboard sign-in, sharing and
 * pro prompt through GameTest's scripted commands, then checks the scene objects and the
 * DataStorage or PlayerPrefs values they leave. Each test hands Run command strings such as "click
 * Object Method args", "type", "toggle" and "wait seconds", and reads results back through small
 * lookups over Engine.Objects. Launch is called partway through some tests, and the asserts after
 * it show which state has to survive a restart. OpenCustom, AddLevel, Edit and Rename bundle the
 * click sequences that the custom-mode tests repeat.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Reads the string of the Text component on the object Find returns for the name.
	/// </summary>
	static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	/// <summary>
	/// Compares by sprite name, so the asserts check names such as "sound-on" rather than sprite
	/// references.
	/// </summary>
	static string Icon(string name)
	{
		return Find(name).GetComponent<Image>().sprite.name;
	}

	static string[] Shown(string name)
	{
		// Only objects active in the hierarchy count, so rows under a hidden panel are left out.
		// The asserts compare these arrays element by element, so the order of Engine.Objects
		// matters.
		return Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Text>().text).ToArray();
	}

	static int Active(string name)
	{
		// Counts active objects with the name, for example the bubble clones in a running level.
		return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);
	}

	static float Volume(SOUNDS s)
	{
		// Indexes src by the SOUNDS value cast to int.
		return a.s.src[(int)s].volume;
	}

	void OpenCustom()
	{
		// Turns off the custom instructions first. CustomInstructionsShowOnceAndHoldTime shows
		// that, when they are on, adding a level opens a panel and sets Time.timeScale to 0 before
		// any editor tap.
		DataStorage.SetCustomInstrctionEnabled(false);
		Run("click MainMenu OnCustomMode");
	}

	void Edit(params string[] taps)
	{
		// Prefixes every tap with "click CustomLevelPanel " and sends them all in one Run call.
		Run(taps.Select(t => "click CustomLevelPanel " + t).ToArray());
	}

	void AddLevel(params string[] taps)
	{
		Run("click CustomPanel OnAddLevel");
		// Always ends with a save, so AddLevel() with no taps stores a level with the editor
		// defaults: 2 bubbles, 2 seconds to remember and 2 to tap, as the later asserts trace.
		Edit(taps.Append("OnSaveLevelData").ToArray());
	}

	void Rename(int row, string name)
	{
		// The number after # picks the SetRow clone, starting at 0 for the first set. The three
		// steps open the name field, type the name and confirm it.
		Run("click SetRow(Clone)#" + row + " EditSetName", "type SetNameInput " + name, "click SetRow(Clone)#" + row + " SetNewSetName");
	}

	[Fact]
	public void SoundAndMusicSwitchesKeptAcrossLaunches()
	{
		Run("click SettingPanel SetActive true");
		Assert.Equal("sound-on", Icon("iSound"));
		// Turning sound off silences clicks but leaves the menu music at full volume; music has
		// its own switch.
		Run("click SettingPanel OnSound");
		Assert.Equal("sound-off", Icon("iSound"));
		Assert.Equal(0f, Volume(SOUNDS.click));
		Assert.Equal(1f, Volume(SOUNDS.menuMusic));
		Run("click SettingPanel OnMusic");
		Assert.Equal("music-off", Icon("iMusic"));
		Assert.Equal(0f, Volume(SOUNDS.menuMusic));
		Launch();
		// After the relaunch both switches still apply, also to the bubble sound and the game
		// music.
		Assert.Equal(0f, Volume(SOUNDS.bubble));
		Assert.Equal(0f, Volume(SOUNDS.gameMusic));
		Run("click SettingPanel SetActive true");
		Assert.Equal("sound-off", Icon("iSound"));
		Assert.Equal("music-off", Icon("iMusic"));
		Run("click SettingPanel OnMusic");
		Assert.Equal("music-on", Icon("iMusic"));
		// Music comes back at 1 while sound stays off, so the two settings never reset each other.
		Assert.Equal(1f, Volume(SOUNDS.menuMusic));
		Assert.Equal(0f, Volume(SOUNDS.click));
	}

	[Fact]
	public void CreditsListTenItemsAndInstructionsOpen()
	{
		Run("click SettingPanel SetActive true", "click SettingPanel OnCreditButton");
		// Opening the credits closes the settings panel.
		Assert.False(Find("SettingPanel").activeSelf);
		GameObject[] items = Engine.Objects.Where(o => o.name.StartsWith("CreditList item") && o.activeInHierarchy).ToArray();
		Assert.Equal(10, items.Length);
		// Items are in Engine.Objects order; the tenth carries its grid position in its name and a
		// fixed offsetMin.
		Assert.Equal("CreditList item at (9,5)", items[9].name);
		Assert.Equal(new Vector2(0f, -250f), ((RectTransform)items[9].transform).offsetMin);
		Run("click CreditPanel SetActive false", "click SettingPanel SetActive true", "click SettingPanel OnInstructionButton");
		Assert.False(Find("SettingPanel").activeSelf);
		Assert.True(Find("InstructionPanel").activeInHierarchy);
	}

	[Fact]
	public void SetsAddSelectRenameDelete()
	{
		OpenCustom();
		// A fresh store starts with one set, Set-1, selected.
		Assert.Equal("Set-1", Text("currentSetText"));
		Run("click CustomPanel OnAddSet", "click CustomPanel OnAddSet");
		Assert.Equal(new[] { "Set-1", "Set-2", "Set-3" }, Shown("SetName"));
		// Adding a set selects the newest one.
		Assert.Equal("Set-3", Text("currentSetText"));
		Run("click SetRow(Clone)#1 OnSelectSet");
		Assert.Equal("Set-2", Text("currentSetText"));
		// Set ids start at 1, so the second row (#1) is set id 2.
		Assert.Equal(2, DataStorage.GetSelectedSetId());
		AddLevel();
		Assert.Equal(new[] { "1" }, Shown("LevelNumber"));
		// The level goes into the selected set 2. GetCustomLevelId rises with each saved level and
		// falls on delete, as the asserts in these tests show.
		Assert.Equal(1, DataStorage.GetCustomLevelId(2));
		Rename(1, "Birds");
		// Renaming the selected set also updates the current-set label.
		Assert.Equal("Birds", Text("currentSetText"));
		Assert.Equal(new[] { "Set-1", "Birds", "Set-3" }, Shown("SetName"));
		Run("click SetRow(Clone)#0 ResetSet");
		// Deleting the first set closes the gap in the list, and the list still reads this way
		// after a relaunch.
		Assert.Equal(new[] { "Birds", "Set-3" }, Shown("SetName"));
		Launch();
		OpenCustom();
		Assert.Equal(new[] { "Birds", "Set-3" }, Shown("SetName"));
	}

	[Fact]
	public void LevelsAddEditDelete()
	{
		OpenCustom();
		// From the defaults, two bubble ups give 4, one remember up gives 3 and two tap ups give
		// 4, which the next assert reads back.
		AddLevel("OnnoOfBubblesUp", "OnnoOfBubblesUp", "OnTimetoRememberSecUp", "OntimeToTapSecUp", "OntimeToTapSecUp");
		Assert.Equal(new[] { "1" }, Shown("LevelNumber"));
		Run("click LevelRow(Clone)#0 OnCusttomLevelClicked");
		Assert.Equal(new[] { "3", "4", "4", "2" }, new[] { Text("text_timeToRememberSec"), Text("text_timeToTapSec"), Text("text_noOfBubbles"), Text("text_doubleScreenBubbles") });
		// While the double-screen toggle is off, the DoubleBubbles image is drawn at alpha
		// 100/255. Turning it on makes it fully opaque.
		Assert.Equal(100 / 255f, Find("DoubleBubbles").GetComponent<Image>().color.a);
		Run("toggle isDoubleScreen on");
		Assert.Equal(1f, Find("DoubleBubbles").GetComponent<Image>().color.a);
		Edit("OndoubleScreenBubblesUp", "OnnoOfBubblesDown", "OnSaveLevelData");
		// Saving an opened level overwrites it in place: the count stays 1 while bubbles drop from
		// 4 to 3 and double bubbles rise from 2 to 3.
		Assert.Equal(1, DataStorage.GetCustomLevelId(1));
		Assert.Equal(3, DataStorage.GetCustomLevelBubbles(1, 1));
		Assert.Equal(1, DataStorage.GetIsCustomLevelDouble(1, 1));
		Assert.Equal(3, DataStorage.GetCustomLevelDoubleBubbles(1, 1));
		Launch();
		OpenCustom();
		Run("click LevelRow(Clone)#0 OnCusttomLevelClicked");
		Assert.True(Find("isDoubleScreen").GetComponent<Toggle>().isOn);
		Assert.Equal("3", Text("text_doubleScreenBubbles"));
		Edit("OnSaveLevelData");
		Run("click LevelRow(Clone)#0 OnDelete");
		Assert.Empty(Shown("LevelNumber"));
		Assert.Equal(0, DataStorage.GetCustomLevelId(1));
		// Fills set 1 with 11 levels, then creates sets up to id 11, so the last level lands in
		// set 11. This checks that level 11 of set 1 and level 1 of set 11 are kept apart.
		for (int i = 0; i < 11; i++) AddLevel();
		for (int i = 1; i < 11; i++) Run("click CustomPanel OnAddSet");
		AddLevel("OnnoOfBubblesUp");
		Assert.Equal(2, DataStorage.GetCustomLevelBubbles(11, 1));
		Assert.Equal(3, DataStorage.GetCustomLevelBubbles(1, 11));
	}

	[Fact]
	public void CustomInstructionsShowOnceAndHoldTime()
	{
		// Skips OpenCustom, so the instructions are still on and the first add pauses time under
		// the instruction panel.
		Run("click MainMenu OnCustomMode", "click CustomPanel OnAddLevel");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find("instrcutionPanel").activeInHierarchy);
		Assert.Equal("Here you can design your own sets of levels!", Text("instructionText"));
		// Each OK tap moves to the next message. After the second, the panel closes and timeScale
		// returns to 1.
		Edit("OnInstrctionOk");
		Assert.Equal("Choose how many bubbles there will be for each Level!", Text("instructionText"));
		Edit("OnInstrctionOk");
		Assert.False(Find("instrcutionPanel").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Edit("OnSaveLevelData");
		// A second add shows no panel, so the instructions are shown only once.
		Run("click CustomPanel OnAddLevel");
		Assert.False(Find("instrcutionPanel").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Edit("OnSaveLevelData");
		DataStorage.SetCustomInstrctionEnabled(true);
		Run("click CustomPanel OnAddLevel");
		Assert.Equal(0f, Time.timeScale);
		// With the instructions turned back on, leaving the editor through close, confirm and OK
		// also hides the panel and restores time.
		Edit("OnCustomLevelClose", "OnCustomLevelConfirmYes", "OnCustomLevelEnableOk");
		Assert.False(Find("instrcutionPanel").activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ChosenSetPlaysInOrderThenMainMenu()
	{
		OpenCustom();
		// Set 1 gets one level with 5 bubbles. The next two levels go into the new set 2, which
		// becomes selected and is the one OnPlay runs.
		AddLevel("OnnoOfBubblesUp", "OnnoOfBubblesUp", "OnnoOfBubblesUp");
		Run("click CustomPanel OnAddSet");
		AddLevel("OnnoOfBubblesUp", "OntimeToTapSecUp", "OntimeToTapSecUp");
		AddLevel("OnTimetoRememberSecUp");
		Run("click CustomPanel OnPlay", "wait 0.1");
		Assert.Equal("Level : 1", Text("tLevel"));
		// The first level of set 2 keeps the default 2 seconds to remember; after that wait, the
		// tap timer starts at its 4 seconds.
		Assert.Equal("2", Text("tTime"));
		Run("wait 2");
		Assert.Equal(4f, Sc_Play.s.startTime);
		Run("click Cover#0 OnPush", "click Cover#1 OnPush", "click Cover#2 OnPush", "click Sc_Play OnSuccess", "wait 0.1");
		Assert.Equal("Level : 2", Text("tLevel"));
		Assert.Equal("3", Text("tTime"));
		// The second level uses its 3 seconds to remember and the default 2 bubbles and 2 tap
		// seconds.
		Assert.Equal(2, Active("Bubble(Clone)"));
		Run("wait 3");
		Assert.Equal(2f, Sc_Play.s.startTime);
		Run("click Cover#0 OnPush", "click Cover#1 OnPush", "click Sc_Play OnSuccess", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Finishing the last level returns to the main menu, and set 2 reads last played level 1.
		Assert.Equal(1, DataStorage.GetLastPlayerdLevel(2));
	}

	[Fact]
	public void SignInSubmitsStoredTotalsShowsAndSignsOut()
	{
		// The totals are stored before the relaunch so that signing in has values to submit.
		PlayerPrefs.SetInt("TotalStars", 45);
		PlayerPrefs.SetInt(g.keyStandardMode, 120);
		g.level7save = 3;
		g.point7 = 2600;
		sFile.SaveOptions();
		Launch();
		Run("click SharkLeaderBoard LoginForLeaderBoard");
		PlayGamesPlatform p = PlayGamesPlatform.Instance;
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(45, p.Scores[GPGSIds.leaderboard_collected_star]);
		Assert.Equal(120, p.Scores[GPGSIds.leaderboard_standard_mode_played]);
		Assert.Equal(3, p.Scores[GPGSIds.leaderboard_completed_7s_levels]);
		Assert.Equal(2600, p.Scores[GPGSIds.leaderboard_collected_7s_points]);
		// With 120 standard plays, the 100-times achievement reports 100 and the 500-times one
		// reports 0.
		Assert.Equal(100, p.Progress[GPGSIds.achievement_standrad_mode_100_times]);
		Assert.Equal(0, p.Progress[GPGSIds.achievement_standrad_mode_500_times]);
		// Run returns the command output, which here holds the shown leaderboard and achievement
		// lines.
		Assert.Contains("Leaderboard " + GPGSIds.leaderboard_collected_star + ": 45", Run("click SharkLeaderBoard ShowLeaderBoard"));
		Assert.Contains("Achievement " + GPGSIds.achievement_earn_2500_points + ": 100", Run("click SharkLeaderBoard ShowAchievements"));
		Run("click SettingPanel SetActive true", "click SharkLeaderBoard OnSignOut");
		Assert.False(Social.localUser.authenticated);
		Assert.False(Find("SettingPanel").activeSelf);
		Assert.True(Find("signoutPanel").activeSelf);
		Assert.Equal("you have successfully sign out !", Text("signOutText"));
		// Signing out again while already signed out only changes the message.
		Run("click SharkLeaderBoard OnSignOut");
		Assert.Equal("you are not logged in !", Text("signOutText"));
	}

	[Fact]
	public void ShareHandsScoreTextToIntent()
	{
		string shared = Run("click GeneralSharing OnAndroidTextSharingClick");
		// The sharing click hands a text/plain send intent with the score message to the output.
		Assert.Contains("action: android.content.Intent.ACTION_SEND type: text/plain", shared);
		Assert.Contains("EXTRA_TEXT=Can You Beat My Score? \nhttp://app.example/share", shared);
	}

	[Fact]
	public void ProPromptShowsTwoMessagesThenRestarts()
	{
		Run("click TryProVersion SetActive true");
		Assert.Equal("Those annowing ads may show up from time to time!", Text("proText"));
		Run("click TryProVersion OnProOk");
		// The second message is kept whole because only its start is asserted.
		string second = Text("proText");
		Assert.StartsWith("Why not try our Pro version?", second);
		Run("click TryProVersion OnProOk");
		// More OK taps keep the second message.
		Assert.Equal(second, Text("proText"));
		Run("click TryProVersion SetActive false", "click TryProVersion SetActive true");
		// Hiding and reshowing the prompt starts again from the first message.
		Assert.Equal("Those annowing ads may show up from time to time!", Text("proText"));
	}

	[Fact]
	public void DeletingLevelMovesLaterLevelsDown()
	{
		OpenCustom();
		AddLevel();
		// Three levels are added: the default one, one with 3 bubbles, and a double-screen one
		// with 4 bubbles, 3 tap seconds and 3 double remember seconds.
		AddLevel("OnnoOfBubblesUp");
		Run("click CustomPanel OnAddLevel", "toggle isDoubleScreen on");
		Edit("OnnoOfBubblesUp", "OnnoOfBubblesUp", "OntimeToTapSecUp", "Ondouble_timeToRememberSecUp", "OnSaveLevelData");
		Run("click LevelRow(Clone)#1 OnDelete");
		Assert.Equal(new[] { "1", "2" }, Shown("LevelNumber"));
		// After deleting the middle level the count drops to 2 and the third level moves into slot
		// 2 with all its fields. Slot 3 then reads 0.
		Assert.Equal(2, DataStorage.GetCustomLevelId(1));
		Assert.Equal(2, DataStorage.GetCustomLevelBubbles(1, 1));
		Assert.Equal(4, DataStorage.GetCustomLevelBubbles(2, 1));
		Assert.Equal(3, DataStorage.GetCustomLevelTapTime(2, 1));
		Assert.Equal(1, DataStorage.GetIsCustomLevelDouble(2, 1));
		Assert.Equal(3, DataStorage.GetCustomLevelDoubleRemTime(2, 1));
		Assert.Equal(0, DataStorage.GetCustomLevelBubbles(3, 1));
	}

	[Fact]
	public void DeletingSetMovesLaterSetsDown()
	{
		OpenCustom();
		Rename(0, "A");
		AddLevel();
		Run("click CustomPanel OnAddSet");
		Rename(1, "B");
		AddLevel();
		AddLevel();
		AddLevel();
		Run("click CustomPanel OnAddSet");
		Rename(2, "C");
		AddLevel("OnnoOfBubblesUp");
		AddLevel("OntimeToTapSecUp");
		// Sets A, B and C hold 1, 3 and 2 levels. Set 3 (C) is given last played level 2 so the
		// shift can be seen.
		DataStorage.SetLastPlayerdLevel(3, 2);
		Run("click SetRow(Clone)#1 ResetSet");
		Assert.Equal(new[] { "A", "C" }, Shown("SetName"));
		// After deleting B, C moves to id 2 with its level count, levels and last played level.
		// Slot 3 loses its name key, reads 0 levels and last played level 1. Set 1 is unchanged.
		Assert.Equal(2, DataStorage.GetTotalSets());
		Assert.Equal(2, DataStorage.GetCustomLevelId(2));
		Assert.Equal(3, DataStorage.GetCustomLevelBubbles(1, 2));
		Assert.Equal(3, DataStorage.GetCustomLevelTapTime(2, 2));
		Assert.Equal(0, DataStorage.GetCustomLevelBubbles(3, 2));
		Assert.Equal(2, DataStorage.GetLastPlayerdLevel(2));
		Assert.Equal(0, DataStorage.GetCustomLevelId(3));
		Assert.False(PlayerPrefs.HasKey("SetName3"));
		Assert.Equal(1, DataStorage.GetLastPlayerdLevel(3));
		Assert.Equal(1, DataStorage.GetCustomLevelId(1));
	}

	[Fact]
	public void NewLevelAfterEditIsAdded()
	{
		OpenCustom();
		AddLevel("OnnoOfBubblesUp");
		// Opening a level and saving it must not make the next add overwrite it.
		Run("click LevelRow(Clone)#0 OnCusttomLevelClicked");
		Edit("OnSaveLevelData");
		AddLevel();
		Assert.Equal(new[] { "1", "2" }, Shown("LevelNumber"));
		// Level 1 keeps its 3 bubbles and the new level 2 gets the default 2.
		Assert.Equal(3, DataStorage.GetCustomLevelBubbles(1, 1));
		Assert.Equal(2, DataStorage.GetCustomLevelBubbles(2, 1));
	}

	[Fact]
	public void EditorValuesStayWithinLimits()
	{
		OpenCustom();
		Run("click CustomPanel OnAddLevel");
		// Remember time and bubbles stay at 2 when decreased from their defaults. Double-screen
		// bubbles ignore the tap while the toggle is off.
		Edit("OnTimetoRememberSecDown", "OnnoOfBubblesDown", "OndoubleScreenBubblesUp");
		Assert.Equal(new[] { "2", "2", "2" }, new[] { Text("text_timeToRememberSec"), Text("text_noOfBubbles"), Text("text_doubleScreenBubbles") });
		// Nine tap-time ups from 2 and six bubble ups from 2 stop at 10 and 7.
		Edit(Enumerable.Repeat("OntimeToTapSecUp", 9).Concat(Enumerable.Repeat("OnnoOfBubblesUp", 6)).ToArray());
		Assert.Equal("10", Text("text_timeToTapSec"));
		Assert.Equal("7", Text("text_noOfBubbles"));
		Run("toggle isDoubleScreen on");
		// With the toggle on, double bubbles also stop at 7, and one double tap-time decrease
		// leaves 2.
		Edit(Enumerable.Repeat("OndoubleScreenBubblesUp", 6).Append("Ondouble_timeToTapSecDown").Append("OnSaveLevelData").ToArray());
		Assert.Equal(10, DataStorage.GetCustomLevelTapTime(1, 1));
		Assert.Equal(7, DataStorage.GetCustomLevelBubbles(1, 1));
		Assert.Equal(7, DataStorage.GetCustomLevelDoubleBubbles(1, 1));
		Assert.Equal(2, DataStorage.GetCustomLevelDoubleTapTime(1, 1));
	}

	[Fact]
	public void CustomTapTimeRunsOut()
	{
		DataStorage.SetFirstLevelInstruction(false);
		OpenCustom();
		AddLevel();
		// With the default 2 seconds to remember and 2 to tap, 4.5 seconds is past both, so the
		// time-over popup must be showing.
		Run("click CustomPanel OnPlay", "wait 4.5");
		Assert.True(Find("oPopOver").activeSelf);
		Assert.Equal("Time is over!", Text("tPopOver"));
	}

	[Fact]
	public void ReportsWhileSignedOutAreNotKept()
	{
		OpenCustom();
		AddLevel();
		AddLevel();
		AddLevel();
		PlayGamesPlatform p = PlayGamesPlatform.Instance;
		// While signed out, a set with three levels records neither the achievement nor the
		// counter.
		Assert.False(p.Progress.ContainsKey(GPGSIds.achievement_set_with_3_levels));
		Assert.Equal(0, DataStorage.GetAchievementsCompletedCounter());
		Run("click SharkLeaderBoard LoginForLeaderBoard");
		// Signing in reports the achievement for the set that already has three levels.
		Assert.Equal(100, p.Progress[GPGSIds.achievement_set_with_3_levels]);
		int done = DataStorage.GetAchievementsCompletedCounter();
		AddLevel();
		// A level added while signed in raises the counter by one; after signing out another level
		// leaves it unchanged.
		Assert.Equal(done + 1, DataStorage.GetAchievementsCompletedCounter());
		Run("click SharkLeaderBoard OnSignOut");
		AddLevel();
		Assert.Equal(done + 1, DataStorage.GetAchievementsCompletedCounter());
	}
}
