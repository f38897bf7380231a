/*
 * Plays sevens mode through scripted clicks and waits, checking the level menu, timers, scoring,
 * coins, tries, unlocks, prizes and ads against Sc_Menu7, Sc_Play7 and stored values. The
 * constructor turns off every sevens instruction and one-time popup so none of them covers the
 * buttons the scripts click. Save stores level7save and coin7 through sFile.SaveOptions and
 * relaunches, so a test starts from that progress. Play opens a level, and Tap, Win, Next and Lose
 * replay the clicks of one set. Starts opens and leaves a level n times, using up one try each
 * time.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class SevensTests : GameTest
{
	public SevensTests()
	{
		DataStorage.SetSevenInstrctionEnabled(false);
		DataStorage.SetSevenPlayInstrctionEnabled(false);
		DataStorage.SetSevenLevel5InstrctionEnabled(false);
		DataStorage.SetAsExtraCoinShown(1);
		DataStorage.SetInvisibleBubblePopUpShown(1);
	}

	static Sc_Play7 P
	{
		get { return Sc_Play7.s; }
	}

	static Sc_Menu7 Menu
	{
		// Looked up on every access, because reopening the menu replaces the Sc_Menu7 object.
		// MenuSlidesLocksTriesAndPopups re-reads it after a reload.
		get { return Find("Sc_Menu7").GetComponent<Sc_Menu7>(); }
	}

	void Save(int level7save, int coin7)
	{
		g.level7save = level7save;
		g.coin7 = coin7;
		sFile.SaveOptions();
		Launch();
	}

	void Play(int level)
	{
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnLevel " + level, "wait 0.1");
	}

	void Starts(int level, int n)
	{
		for (int i = 0; i < n; i++)
		{
			Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnLevel " + level, "click Sc_Play7 OnMenu", "click Sc_Play7 OnGameOverMainMenu");
		}
	}

	string Tap(int n)
	{
		string output = "";
		// Clicks covers 0 to n-1 in order and joins the output of each click.
		for (int i = 0; i < n; i++) output += Run("click Cover#" + i + " OnPush");
		return output;
	}

	string Win()
	{
		string output = Run("click Sc_Play7 OnGuess");
		// setCircNum10 is read right after OnGuess, before any tap. The covers are then tapped
		// setCircNum times and that many more, each pass starting again at Cover#0.
		int second = P.setCircNum10;
		return output + Tap(P.setCircNum) + Tap(second);
	}

	string Next()
	{
		return Run("click Sc_Play7 OnGood", "wait 0.1");
	}

	void Lose()
	{
		// Each of the three rounds taps Cover#1 and dismisses the error.
		// ThreeAttemptsThenRetryUsesATry shows that the third such mistake ends the game.
		for (int i = 0; i < 3; i++) Run("click Sc_Play7 OnGuess", "click Cover#1 OnPush", "click Sc_Play7 OnError", "wait 0.1");
	}

	[Fact]
	public void MenuSlidesLocksTriesAndPopups()
	{
		Run("click MainMenu OnSevensMode");
		Sc_Menu7 m = Menu;
		// A fresh store shows 10 trials with level 0 open and level 1 boxed; a box disappears once
		// its level is unlocked.
		Assert.Equal("Trials : 10", m.tTrials.text);
		Assert.False(m.boxes[0].activeSelf);
		Assert.True(m.boxes[1].activeSelf);
		Run("click Sc_Menu7 OnRight", "wait 1");
		// After one second the panel has reached its slid position, checked to one decimal place.
		Assert.Equal(-1120f * g.wRel / 1200f, m.panelMonkey.anchoredPosition.x, 1);
		Run("click Sc_Menu7 OnLeft", "wait 1");
		Assert.Equal(0f, m.panelMonkey.anchoredPosition.x, 1);
		Run("click Sc_Menu7 OnLevel 1");
		Assert.True(m.oPopLevel.activeSelf);
		Run("click Sc_Menu7 OnBuyProClick");
		Assert.True(m.oPopLevel_unlock.activeSelf);
		Run("click Sc_Menu7 OnLevel 0");
		Assert.Equal("Sc_Play7", Application.loadedLevelName);
		Run("click Sc_Play7 OnMenu", "click Sc_Play7 OnGameOverMainMenu");
		// One start plus nine more uses all 10 trials, so opening level 0 shows the no-trial
		// popup.
		Starts(0, 9);
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnLevel 0");
		m = Menu;
		Assert.Equal("Trials : 0", m.tTrials.text);
		Assert.True(m.oPopLevel_noTrail.activeSelf);
		Run("click Sc_Menu7 OnVideo");
		// No reward video has been loaded here, so the video button shows the unavailable popup.
		Assert.True(m.videoUnavailablePop.activeSelf);
		Save(6, 1999);
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnBuyProClick");
		Assert.True(Menu.oPopLevel_coin.activeSelf);
		// At level7save 6 no level is boxed. Buying with 1999 coins shows the coin popup, while
		// 2000 opens the finisher club popup.
		Assert.DoesNotContain(Menu.boxes, b => b.activeSelf);
		Save(6, 2000);
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnBuyProClick");
		Assert.True(Menu.oPop_finisherclub.activeSelf);
	}

	[Fact]
	public void PlaySetsBudgetGuessTimePointsAndCoins()
	{
		Play(0);
		Run("wait 1");
		Assert.Equal(g.s.sets7[0][0], P.cs[0].cnum);
		// One second into the 60-second level budget. The guess timer then starts at 3 seconds.
		Assert.InRange(P.t0, 58.5f, 59.5f);
		Run("click Sc_Play7 OnGuess");
		Assert.InRange(P.t1, 2.9f, 3f);
		Tap(3);
		Assert.Equal("Perfect", P.tPopGood.text);
		Assert.Equal("10", P.tPopGoodPoints.text);
		// An instant tap scores Perfect for 10 points and 2 coins.
		Assert.Equal(10, g.point7);
		Assert.Equal(2, g.coin7);
		Assert.Equal("Coins : 2", P.tCoins.text);
		Next();
		Assert.Equal(g.s.sets7[0][1], P.cs[0].cnum);
		// The budget keeps running into the next set instead of resetting.
		Assert.InRange(P.t0, 58.5f, 59f);
		Assert.False(P.cs[0].quad.gameObject.activeSelf);
	}

	[Fact]
	public void GoodJobAfterHalfTheTimeNoCoinsBelowTop()
	{
		Save(1, 0);
		Play(0);
		// Waiting 1.6 of the 3 guess seconds drops the rating to Good Job with 5 points. With
		// level7save 1, playing level 0 earns no coins.
		Run("click Sc_Play7 OnGuess", "wait 1.6");
		Tap(3);
		Assert.Equal("Good Job", P.tPopGood.text);
		Assert.Equal(5, g.point7);
		Assert.Equal(0, g.coin7);
	}

	[Fact]
	public void ThreeAttemptsThenRetryUsesATry()
	{
		Play(0);
		Run("click Sc_Play7 OnGuess", "click Cover#1 OnPush");
		// Each mistake or timeout lowers the attempt count, and the third one loses.
		Assert.Equal("You made a mistake\nYou have 2 attempts.", P.tError.text);
		Run("click Sc_Play7 OnError", "wait 0.1", "click Sc_Play7 OnGuess", "wait 5");
		Assert.Equal("Time is over!\nYou have 1 attempt.", P.tError.text);
		Run("click Sc_Play7 OnError", "wait 0.1", "click Sc_Play7 OnGuess", "click Cover#1 OnPush");
		Assert.Equal("You made a mistake\nYou lose", P.tError.text);
		Run("click Sc_Play7 OnError");
		Assert.True(P.oPopOver.activeSelf);
		Run("click Sc_Play7 OnGameOverRetry");
		// The stored trial counter reads 2: one for opening the level and one for the retry.
		Assert.Equal(2, PlayerPrefs.GetInt(g.keyLevelTrial + 0));
		Assert.False(P.oPopOver.activeSelf);
		Assert.Equal(0, P.errorCount);
	}

	[Fact]
	public void LastTryRetryRefusedUntilVideo()
	{
		Starts(0, 9);
		Play(0);
		Lose();
		Run("click Sc_Play7 OnGameOverRetry");
		Assert.True(P.noTrailPop.activeSelf);
		// All ten tries are used, so retry is refused and the counter stays 10.
		Assert.Equal(10, PlayerPrefs.GetInt(g.keyLevelTrial + 0));
		RewardBasedVideoAd.Instance.LoadAd("unit");
		Run("click Sc_Play7 OnNotrialVideo");
		// The video raises the maximum from 10 to 13, which allows the 11th try.
		Assert.Equal(13, PlayerPrefs.GetInt(g.keyLevelTrialMax + 0));
		Run("click Sc_Play7 OnGameOverRetry");
		Assert.Equal(11, PlayerPrefs.GetInt(g.keyLevelTrial + 0));
	}

	[Fact]
	public void TenTriesVideoAddsThreeBelowSavedFree()
	{
		Starts(0, 10);
		Assert.Equal(10, PlayerPrefs.GetInt(g.keyLevelTrial + 0));
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnLevel 0");
		Assert.True(Menu.oPopLevel_noTrail.activeSelf);
		RewardBasedVideoAd.Instance.LoadAd("unit");
		Run("click Sc_Menu7 OnVideo");
		Assert.Equal(13, PlayerPrefs.GetInt(g.keyLevelTrialMax + 0));
		// After the video the menu shows 3 trials left; three more starts use them up and the menu
		// stays open.
		Assert.Equal("Trials : 3", Menu.tTrials.text);
		Run("click Sc_Menu7 OnMainMenu");
		Starts(0, 3);
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnLevel 0");
		Assert.Equal("Sc_Menu7", Application.loadedLevelName);
		Save(1, 0);
		Run("click MainMenu OnSevensMode", "click Sc_Menu7 OnLevel 0");
		// With level7save 1, level 0 opens even though its tries are used up.
		Assert.Equal("Sc_Play7", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockNeedsCoinsAndSpendsThem()
	{
		Save(0, 249);
		Play(0);
		Run("wait 61");
		// Letting the 60 seconds run out still shows the success popup but unlocks nothing, and
		// the 249 coins stay.
		Assert.True(P.oSuccess.activeSelf);
		Run("click Sc_Play7 OnSuccess");
		Assert.Equal(0, g.level7save);
		Assert.Equal(249, g.coin7);
		Assert.True(Menu.boxes[1].activeSelf);
		Save(0, 248);
		Play(0);
		Win();
		// 248 coins plus the 2 from a perfect win make 250, which unlocks level 1 and spends all
		// of them.
		Assert.Equal("You have just unlocked the next level !", P.oSuccess_text.text);
		Run("click Sc_Play7 OnSuccess");
		Assert.False(Menu.boxes[1].activeSelf);
		Launch();
		Assert.Equal(1, g.level7save);
		Assert.Equal(0, g.coin7);
	}

	[Fact]
	public void PrizeAfterFirstWinGivenOnce()
	{
		Save(4, 0);
		Play(4);
		Assert.False(P.cs[0].quad.gameObject.activeSelf);
		Win();
		Next();
		QuadMy quad = P.cs[0].quad;
		Assert.True(quad.gameObject.activeSelf);
		// After the first win at level 4 the next set shows the prize quad, with 3 circles in each
		// of the first two groups and a 6-second guess time.
		Assert.Equal(3, P.cs[0].cnum);
		Assert.Equal(3, P.cs[1].cnum);
		int prize = quad.prize;
		int coins = g.coin7;
		float t0 = P.t0;
		Run("click Sc_Play7 OnGuess");
		Assert.InRange(P.t1, 5.9f, 6f);
		Run("click QuadCover OnPush", "click QuadCover OnPush");
		// Prize index 1 or 2 adds 5 or 10 coins, 3 or 4 adds 5 or 10 seconds, and 0 adds nothing;
		// the quad then hides.
		Assert.Equal(coins + new[] { 0, 5, 10, 0, 0 }[prize], g.coin7);
		Assert.Equal(t0 + new[] { 0, 0, 0, 5, 10 }[prize], P.t0, 2);
		Assert.False(quad.gameObject.activeSelf);
	}

	[Fact]
	public void EveryFifthSetHidesOneBubble()
	{
		Play(0);
		for (int set = 0; set < 5; set++)
		{
			Run("click Sc_Play7 OnGuess");
			// Only the fifth set (index 4) hides a bubble, shown as an alpha of 0 among its first
			// cnum circles.
			Assert.Equal(set == 4 ? 1 : 0, P.cs[0].cir.Take(P.cs[0].cnum).Count(c => c.im.color.a == 0f));
			Tap(P.setCircNum);
			Next();
		}
	}

	[Fact]
	public void CupOnceAtLastLevelWith2000Coins()
	{
		Save(6, 1990);
		Play(6);
		Win();
		Assert.True(P.completerPopup.activeSelf);
		// The cup popup and flag come on the first win at level 6 from 1990 coins. A later win
		// shows the normal good popup instead.
		Assert.True(DataStorage.IsSevenCupAchieved());
		Run("click Sc_Play7 OnCompleterOk");
		Next();
		Win();
		Assert.False(P.completerPopup.activeSelf);
		Assert.True(P.oPopGood.activeSelf);
	}

	[Fact]
	public void AdEveryTenthSetFromSecondLevel()
	{
		Save(1, 0);
		Play(0);
		string output = "";
		for (int i = 0; i < 9; i++) output += Win() + Next();
		Assert.DoesNotContain("Interstitial shown", output);
		// Nine rounds at level 0 show no interstitial even though the counter reaches 10.
		Assert.Equal(10, DataStorage.GetAdSevenCounter());
		Run("click Sc_Play7 OnMenu", "click Sc_Play7 OnGameOverMainMenu");
		Play(1);
		output = "";
		for (int i = 0; i < 8; i++) output += Win() + Next();
		Assert.DoesNotContain("Interstitial shown", output);
		// At level 1 the interstitial shows on the ninth round, and the counter goes back to 0.
		Assert.Contains("Interstitial shown", Win() + Next());
		Assert.Equal(0, DataStorage.GetAdSevenCounter());
	}
}
