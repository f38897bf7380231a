/*
 * Drives standard mode through scripted clicks and waits, then asserts on the level menu, play
 * flow, bubble animations, stars, saved progress and ad counting. The helpers build on each other.
 * Open navigates from whichever scene is loaded to a level's ball, and Memorise polls until the
 * first circle set starts counting. Tap turns a bubble number into the index of its active Cover
 * object and clicks it, and Win chains these to finish a level, including a second set when one is
 * counting. Most tests call SkipInstructions first so instruction panels don't hold up the timed
 * flow.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StandardTests : GameTest
{
	/// <summary>
	/// Play and Set read Sc_Play.s on every access, so after a scene reload they follow whatever
	/// instance is current instead of keeping an old one.
	/// </summary>
	static Sc_Play Play { get { return Sc_Play.s; } }

	/// <summary>
	/// Set is always the first circle set; double-mode tests reach the second one through
	/// Play.cs[1].
	/// </summary>
	static CircleSet Set { get { return Sc_Play.s.cs[0]; } }

	/// <summary>
	/// Clears every instruction flag so levels start straight away;
	/// FirstLevelWaitsForItsInstructions skips this call so it can check the panels.
	/// </summary>
	static void SkipInstructions()
	{
		DataStorage.SetStandardInstrctionEnabled(false);
		DataStorage.SetStandardTapInstrctionEnabled(false);
		DataStorage.SetStandardGameOverInstrctionEnabled(false);
		DataStorage.SetDoubleInstrctionEnabled(false);
		DataStorage.SetDoubleSecondInstrctionEnabled(false);
		DataStorage.SetFirstLevelInstruction(false);
	}

	void Open(int level)
	{
		// From the play scene the level menu is reached through the main menu and then all levels;
		// any other scene is assumed to be MainMenu. Balls are indexed from zero, so level 1
		// clicks Ball(Clone)#0.
		if (Application.loadedLevelName == "Sc_Play") Run("click Sc_Play OnMainMenu", "click Sc_Play OnAllLevels");
		else Run("click MainMenu OnStandardMode");
		Run("click Ball(Clone)#" + (level - 1) + " OnBall");
	}

	void Until(Func<bool> done)
	{
		// Polls in 0.03 s steps for at most 600 steps, about 18 s, and returns quietly on timeout,
		// so callers assert the condition afterwards.
		for (int i = 0; i < 600 && !done(); i++) Run("wait 0.03");
	}

	void Memorise()
	{
		Until(() => Set.counting && Set.gameObject.activeSelf);
		Assert.True(Set.counting, "the bubbles were never hidden");
	}

	void Tap(CircleSet set, params int[] numbers)
	{
		foreach (int n in numbers)
		{
			// Finds the bubble by its num rather than its place in cir and takes its cover button;
			// First throws if no live circle carries that number.
			GameObject cover = set.cir.First(c => c != null && c.num == n).oButton;
			// Clicks are addressed as Cover#index among the active Cover objects, so the index is
			// recomputed for each tap because the set of active covers can change between taps.
			int k = Engine.Objects.Where(o => o.name == "Cover" && o.activeInHierarchy).ToList().IndexOf(cover);
			Run("click Cover#" + k + " OnPush");
		}
	}

	void TapAll(CircleSet set)
	{
		// Taps 0 to cnum-1 in order, which is the winning order; for example, cnum 3 taps 0, 1, 2.
		Tap(set, Enumerable.Range(0, set.cnum).ToArray());
	}

	void Win()
	{
		Memorise();
		TapAll(Set);
		// The second set is checked only after the first is finished, so double levels get both
		// sets tapped in turn.
		if (Play.cs[1].counting) TapAll(Play.cs[1]);
	}

	static float Dist(Vector3 p, Vector3 q)
	{
		// Distance in the x and y plane only; z is ignored.
		return (float)Math.Sqrt((p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y));
	}

	[Fact]
	public void MenuOpensOnTheUnlockedPageSlidesAndOpensUnlockedBalls()
	{
		// Unlocks up to level 25 and gives level 24 two stars. balls[23] is level 24, with stars
		// true, true, false, and balls[24] and balls[25] are levels 25 and 26.
		DataStorage.SetUnlockedLastLevel(25);
		PlayerPrefs.SetInt(g.keyLevelStar + 24, 2);
		Run("click MainMenu OnStandardMode", "wait 0.6");
		Sc_MenuStandart menu = Find("Sc_MenuStandart").GetComponent<Sc_MenuStandart>();
		MenuBall[] balls = Engine.Objects.Select(o => o.GetComponent<MenuBall>()).Where(b => b != null).ToArray();
		Assert.Equal(Enumerable.Range(1, 100).Select(i => i.ToString()), balls.Select(b => b.tNum.text));
		// Groups balls into pages 1600 wide, shifted by 800 so page 0 spans -800 to 800; for
		// example, x = 1600 gives floor(2400 / 1600) = 1. The 100 balls fill pages of 24, 24, 24,
		// 24 and 4.
		Assert.Equal(new[] { 24, 24, 24, 24, 4 }, balls.GroupBy(b => Math.Floor((b.transform.localPosition.x + 800) / 1600)).Select(p => p.Count()));
		// Level 25 is the first ball on the second page, so the menu opens with shiftCount 1 and
		// the panel at -1600.
		Assert.Equal(1, menu.shiftCount);
		Assert.Equal(-1600f, menu.trPanelBalls.anchoredPosition.x);
		Assert.False(balls[24].oLock.activeSelf);
		Assert.True(balls[25].oLock.activeSelf);
		Assert.Equal(new[] { true, true, false }, balls[23].stars.Select(s => s.activeSelf));
		Assert.DoesNotContain(balls[22].stars, s => s.activeSelf);
		Run("click Sc_MenuStandart OnRight", "wait 0.6");
		Assert.Equal(2, menu.shiftCount);
		Assert.Equal(-3200f, menu.trPanelBalls.anchoredPosition.x);
		// Three left presses from page 2 reach page 0 at x 0.
		Run("click Sc_MenuStandart OnLeft", "wait 0.6", "click Sc_MenuStandart OnLeft", "wait 0.6", "click Sc_MenuStandart OnLeft", "wait 0.6");
		Assert.Equal(0, menu.shiftCount);
		Assert.Equal(0f, menu.trPanelBalls.anchoredPosition.x);
		// Ball#25 is the locked level 26, so the scene stays; Ball#24 is level 25 and opens play.
		Run("click Ball(Clone)#25 OnBall");
		Assert.Equal("Sc_MenuStandart", Application.loadedLevelName);
		Run("click Ball(Clone)#24 OnBall");
		Assert.Equal("Sc_Play", Application.loadedLevelName);
		Assert.Equal(25, g.currentStdLevel);
	}

	[Fact]
	public void TappingInOrderWinsStarsAndUnlocksTheNextLevel()
	{
		SkipInstructions();
		Open(1);
		// After 1.5 s level 1 still shows its three numbers uncovered and the timer reads 2.
		Run("wait 1.5");
		Assert.Equal(3, Set.cnum);
		Assert.All(Set.cir.Take(3), c => Assert.True(c.tNum.gameObject.activeSelf && !c.oButton.activeSelf));
		Assert.Equal("2", Play.tTime.text);
		// The main menu popup freezes the timer text and stops counting; Back closes it, and the
		// timer text then reads 3.
		Run("click Sc_Play OnMainMenu", "wait 2");
		Assert.True(Play.oPopMenu.activeSelf);
		Assert.Equal("2", Play.tTime.text);
		Assert.False(Set.counting);
		Run("click Sc_Play OnBackButton", "wait 0.1");
		Assert.False(Play.oPopMenu.activeSelf);
		Assert.Equal("3", Play.tTime.text);
		Win();
		Assert.True(Play.oPopGood.activeSelf);
		Assert.All(Set.cir.Take(3), c => Assert.True(c.tNum.gameObject.activeSelf));
		Run("wait 2.1");
		Assert.All(Play.stars, s => Assert.True(s.activeSelf));
		// The best star count is stored under keyLevelStar plus the level number, and winning
		// level 1 unlocks level 2.
		Assert.Equal(3, PlayerPrefs.GetInt(g.keyLevelStar + 1));
		Assert.Equal(2, DataStorage.GetUnlockedLastLevel());
		Run("click Sc_Play OnSuccess", "wait 0.1");
		Assert.Equal("Level : 2", Play.tLevel.text);
		Assert.Equal(4, Set.cnum);
		// The relaunch checks that progress was persisted: roundG, modeG and levelG point at level
		// 2, and the unlock count is still 2.
		Launch();
		Assert.Equal((1, 1, 2), (g.roundG, g.modeG, g.levelG));
		Assert.Equal(2, DataStorage.GetUnlockedLastLevel());
	}

	[Fact]
	public void FirstLevelWaitsForItsInstructions()
	{
		// With instructions on, level 1 is still showing its panel after 4 s and has not started
		// counting.
		Open(1);
		Run("wait 4");
		Assert.True(Play.instructionPanel.activeSelf);
		Assert.False(Set.counting);
		Assert.All(Set.cir.Take(3), c => Assert.True(c.tNum.gameObject.activeSelf));
		Run("click Sc_Play OnInstOkButtonClicked");
		Assert.False(Play.instructionPanel.activeSelf);
		Memorise();
		Assert.True(Play.tapInstPanel.activeSelf);
		Run("click Sc_Play ResumeGame");
		Assert.True(Play.instructionLevel1.activeSelf);
		// While the level-1 hint is showing, tapping 1 before 0 neither ends the round nor reveals
		// the number, and TapAll still wins afterwards.
		Tap(Set, 1);
		Assert.False(Play.oPopOver.activeSelf || Set.cir[1].tNum.gameObject.activeSelf);
		TapAll(Set);
		Assert.True(Play.oPopGood.activeSelf);
		Assert.True(Play.greatJobPanel.activeSelf);
		// After one completed run the first-level instruction panel no longer appears.
		Launch();
		Open(1);
		Run("wait 1.5");
		Assert.False(Play.instructionPanel.activeSelf);
		Assert.Equal("2", Play.tTime.text);
	}

	[Fact]
	public void ModesAnimateTheirBubbles()
	{
		SkipInstructions();
		DataStorage.SetUnlockedLastLevel(100);
		Open(6);
		// Samples the first bubble's cover over 90 steps of 0.03 s. SkipWhile drops the leading
		// uncovered samples, so the assertion needs the cover to appear and then go away again.
		bool[] covered = new bool[90];
		for (int i = 0; i < 90; i++)
		{
			Run("wait 0.03");
			covered[i] = Set.cir[0].oButton.activeSelf;
		}
		Assert.Contains(false, covered.SkipWhile(c => !c));
		Open(7);
		Run("wait 0.5");
		// Level 7 bubbles are rotated while shown and reset to angle 0 once counting starts.
		Assert.All(Set.cir.Take(3), c => Assert.NotEqual(0f, c.transform.localEulerAngles.z));
		Memorise();
		Assert.All(Set.cir.Take(3), c => Assert.Equal(0f, c.transform.localEulerAngles.z));
		// On levels 10 and 13 the star sits on a bubble, and 0.8 s later it sits on a bubble more
		// than 1 unit away.
		foreach (int level in new[] { 10, 13 })
		{
			Open(level);
			Run("wait 0.7");
			Transform star = Set.star.transform;
			Vector3 first = star.localPosition;
			Assert.Contains(Set.cir.Take(3), c => Dist(c.transform.localPosition, first) < 0.01f);
			Run("wait 0.8");
			Assert.Contains(Set.cir.Take(3), c => Dist(c.transform.localPosition, star.localPosition) < 0.01f);
			Assert.True(Dist(first, star.localPosition) > 1f);
		}
		Open(16);
		Run("wait 0.03");
		Transform bubble = Set.cir[0].transform;
		Vector3 start = bubble.localPosition;
		// On level 16 the first bubble wanders more than 50 units within 45 samples and is back at
		// its start once counting begins.
		float far = 0;
		for (int i = 0; i < 45; i++)
		{
			Run("wait 0.03");
			far = Math.Max(far, Dist(bubble.localPosition, start));
		}
		Assert.True(far > 50f);
		Memorise();
		Assert.True(Dist(bubble.localPosition, start) < 0.01f);
	}

	[Fact]
	public void DoubleModeShowsTwoSetsInTurn()
	{
		SkipInstructions();
		DataStorage.SetUnlockedLastLevel(25);
		Open(25);
		CircleSet[] cs = Play.cs;
		Run("wait 1");
		// The first set is shown alone, then after 3.5 s in total the second set replaces it.
		Assert.True(cs[0].gameObject.activeSelf && !cs[1].gameObject.activeSelf);
		Run("wait 2.5");
		Assert.True(!cs[0].gameObject.activeSelf && cs[1].gameObject.activeSelf);
		Assert.Equal(3, cs[1].cnum);
		Assert.All(cs[1].cir.Take(3), c => Assert.True(c.tNum.gameObject.activeSelf));
		Memorise();
		Assert.False(cs[1].gameObject.activeSelf);
		// The first set is tapped while the second is hidden. Finishing it brings back the
		// counting second set, with no win popup until both sets are done.
		TapAll(cs[0]);
		Assert.True(!cs[0].gameObject.activeSelf && cs[1].gameObject.activeSelf && cs[1].counting);
		Assert.False(Play.oPopGood.activeSelf);
		TapAll(cs[1]);
		Assert.Equal(8000, Play.state);
		Assert.Equal(26, DataStorage.GetUnlockedLastLevel());
	}

	[Fact]
	public void TestPlayLeavesSavedProgressAlone()
	{
		SkipInstructions();
		DataStorage.SetIsCustomLevel(1);
		// Snapshot of options.sav, used to show that custom-level play leaves the file byte for
		// byte unchanged.
		byte[] saved = File.ReadAllBytes(Path.Combine(folder, "options.sav"));
		Run("scene ChooseMode", "click ChooseMode OnChooseRound 2", "click ChooseMode OnChooseMode 3", "click ChooseMode OnChooseLevel 3", "click ChooseMode OnStart", "wait 0.1");
		Assert.Equal("Sc_Play", Application.loadedLevelName);
		Assert.Equal((2, 3, 3), (g.round, g.mode, g.level));
		Assert.Equal(5, Set.cnum);
		Win();
		// The win moves the T values on to level 4, while the unlock count and TotalStars stay at
		// their defaults.
		Assert.Equal((2, 3, 4), (g.roundT, g.modeT, g.levelT));
		Assert.True(Play.oPopGood.activeSelf);
		Assert.Equal(saved, File.ReadAllBytes(Path.Combine(folder, "options.sav")));
		Assert.Equal(1, DataStorage.GetUnlockedLastLevel());
		Assert.Equal(0, PlayerPrefs.GetInt("TotalStars"));
		Run("scene ChooseMode");
		// Going back to ChooseMode preselects the toggles for the next level.
		Assert.True(Find("Round2").GetComponent<Toggle>().isOn && Find("Mode3").GetComponent<Toggle>().isOn && Find("Level4").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void MistakeAndTimeOutEndTheRoundAndRetryRestartsIt()
	{
		SkipInstructions();
		Open(1);
		Memorise();
		// Tapping 2 straight after 0 skips 1, which ends the round with a mistake; a later tap no
		// longer reveals numbers.
		Tap(Set, 0, 2);
		Assert.True(Play.oPopOver.activeSelf);
		Assert.Equal("You made a mistake", Play.tPopOver.text);
		Assert.False(Set.counting);
		Tap(Set, 1);
		Assert.False(Set.cir.First(c => c.num == 1).tNum.gameObject.activeSelf);
		Run("click Sc_Play OnRetry", "wait 0.1");
		Assert.False(Play.oPopOver.activeSelf);
		Assert.All(Set.cir.Take(3), c => Assert.True(c.tNum.gameObject.activeSelf && !c.oButton.activeSelf));
		Memorise();
		// Tapping only 0 and then waiting 3 s runs the timer to 0 and shows the time-over popup.
		Tap(Set, 0);
		Run("wait 3");
		Assert.True(Play.oPopOver.activeSelf);
		Assert.Equal("Time is over!", Play.tPopOver.text);
		Assert.Equal("0", Play.tTime.text);
		Tap(Set, 1);
		Assert.False(Set.cir.First(c => c.num == 1).tNum.gameObject.activeSelf);
		Assert.False(Play.oPopGood.activeSelf);
		Assert.Equal(1, DataStorage.GetUnlockedLastLevel());
	}

	[Fact]
	public void StarsFollowTimeLeftAndReplaysNeverLowerTheBestOrTheUnlock()
	{
		SkipInstructions();
		DataStorage.SetUnlockedLastLevel(5);
		// Each tuple gives the wait before tapping, the stars shown, the stored best and the
		// running TotalStars. Waits of 2.5, 1.5 and 0 s earn 1, 2 and 3 stars. The last 2-star
		// replay keeps the best at 3 but still adds to the total, 6 + 2 = 8, and the unlock stays
		// at 5.
		foreach ((string delay, int stars, int best, int total) in new[] { ("2.5", 1, 1, 1), ("1.5", 2, 2, 3), ("0", 3, 3, 6), ("1.5", 2, 3, 8) })
		{
			Open(1);
			Memorise();
			Run("wait " + delay);
			TapAll(Set);
			Run("wait 2.1");
			Assert.Equal(stars, Play.stars.Count(s => s.activeSelf));
			Assert.Equal(best, PlayerPrefs.GetInt(g.keyLevelStar + 1));
			Assert.Equal(total, PlayerPrefs.GetInt("TotalStars"));
			Assert.Equal(5, DataStorage.GetUnlockedLastLevel());
		}
	}

	[Fact]
	public void LevelsWalkThroughModesAndRounds()
	{
		SkipInstructions();
		DataStorage.SetUnlockedLastLevel(100);
		// Each tuple gives the ball to open, with 0 meaning go on from the last win through
		// OnSuccess, then the round, mode and level that g points at after winning, and the one
		// popup expected. Finishing a mode shows oPopGreat, finishing a round oPopCycle, and
		// finishing level 100 oPopWonder.
		foreach ((int open, int round, int mode, int level, string popup) in new[] { (2, 1, 1, 3, "oPopGood"), (0, 1, 2, 1, "oPopGreat"), (25, 2, 1, 1, "oPopCycle"), (28, 2, 1, 4, "oPopGood"), (0, 2, 2, 1, "oPopGreat"), (58, 3, 1, 1, "oPopCycle"), (62, 3, 1, 5, "oPopGood"), (0, 3, 2, 1, "oPopGreat"), (99, 3, 9, 2, "oPopGood"), (0, 4, 1, 1, "oPopWonder") })
		{
			if (open > 0) Open(open);
			else Run("click Sc_Play OnSuccess");
			Win();
			Assert.Equal((round, mode, level), (g.round, g.mode, g.level));
			Assert.Equal(new[] { popup }, new[] { Play.oPopGood, Play.oPopGreat, Play.oPopCycle, Play.oPopWonder }.Where(o => o.activeSelf).Select(o => o.name));
		}
	}

	[Fact]
	public void BallsMapToRoundModeAndLevel()
	{
		DataStorage.SetUnlockedLastLevel(100);
		// Ball 25 is round 1 mode 9, ball 26 starts round 2, ball 59 starts round 3, and ball 100
		// is round 3 mode 9 sub-level 2.
		foreach ((int level, int round, int mode, int sub) in new[] { (1, 1, 1, 1), (25, 1, 9, 1), (26, 2, 1, 1), (58, 2, 9, 1), (59, 3, 1, 1), (100, 3, 9, 2) })
		{
			Open(level);
			Assert.Equal((round, mode, sub, level), (g.round, g.mode, g.level, g.currentStdLevel));
		}
	}

	[Fact]
	public void InterstitialShowsEveryFifthAdCallPastLevel25()
	{
		SkipInstructions();
		DataStorage.SetUnlockedLastLevel(26);
		// Each tuple gives the ball to open, with 0 meaning stay on the same level, the ad counter
		// after Retry, and whether an interstitial ran. On level 25 the counter climbs to 6 with
		// no ad. On level 26 the next Retry shows one and resets the counter to 0, and after that
		// every fifth Retry does the same.
		foreach ((int level, int counter, bool shown) in new[] { (25, 1, false), (0, 2, false), (0, 3, false), (0, 4, false), (0, 5, false), (0, 6, false), (26, 0, true), (0, 1, false), (0, 2, false), (0, 3, false), (0, 4, false), (0, 0, true) })
		{
			if (level > 0) Open(level);
			Memorise();
			// Tapping 1 first is a mistake, which ends the round so that Retry is offered.
			Tap(Set, 1);
			Assert.Equal(shown, Run("click Sc_Play OnRetry").Contains("Interstitial shown"));
			Assert.Equal(counter, DataStorage.GetAdCounter());
		}
	}
}
