/*
 * Drives the level-select menu for a seven-level mode. OnEnable restores music, widths, lock
 * boxes, score texts and the trials-left label from saved values. Update slides the level panel
 * and background between two positions under a small state machine, which OnRight and OnLeft
 * start. OnLevel checks stored trial counts before loading the play scene or opening one of
 * several popups. The other handlers close popups, play a reward video, or add trials for the last
 * level picked in OnLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sc_Menu7 : MonoBehaviour 
{
	public int debI;

	/// <summary>
	/// Slide state: 0 at rest on the first view, 1000 sliding right, 1100 at rest on the second
	/// view, 2000 sliding back.
	/// </summary>
	public int state;

	public bool test;

	/// <summary>
	/// Slide speed as fraction per second; for example tK = 2 makes a slide take half a second.
	/// </summary>
	public float tK;
	public float t0;
	public float t;

	public float vx;
	public Vector2 v0;
	public Vector2 v1;
	public Vector2 v2;	
	public RectTransform[] levels;
	public RectTransform panelMonkey;	
	public GameObject[] boxes;	
	public GameObject[] boxes_instruction;	

	public RectTransform rtCanvas;
	public RectTransform rtBack;

	public GameObject oPopLevel;
	public GameObject oPopLevel_coin;
	public GameObject oPopLevel_noTrail;
	public GameObject oPopLevel_unlock ;
	public GameObject oPop_finisherclub ;

	public Text tPoints;
	public Text tCoins;
	public Text tTrials; 

	/// <summary>
	/// Level last chosen in OnLevel; ResetTrial adds trials to this level.
	/// </summary>
	private int levelId;

	public GameObject videoUnavailablePop;

	public GameObject inAppPanel;
	public GameObject inAppPop;


	public MonkeyBubbleAdmobHandler adHandler;


	void OnEnable()
	{
		ShowTrailLeft ();

		a.s.Stop (SOUNDS.gameMusic);
		if (!a.s.IsPlaying (SOUNDS.menuMusic))
		{
			a.s.Play (SOUNDS.menuMusic);
		}	


		rtCanvas.SetSizeWithCurrentAnchors
		(
			RectTransform.Axis.Horizontal,
			g.wRel
		);

		// For g.wRel = 1200, the background ends at (-400, 0) and the monkey panel at (-1120, 0).
		vx = 1600f - g.wRel;
		v2 = new Vector2 (-vx, 0);

		vx = 1120f * g.wRel/1200f;
		v1 = new Vector2 (-vx, 0);
		panelMonkey.SetSizeWithCurrentAnchors
		(
			RectTransform.Axis.Horizontal,
			4*g.wRel
		);
		
		// Boxes for levels up to the saved level are hidden. In test mode all seven are hidden but
		// their instruction boxes stay visible.
		for (int i = 0; i < 7; i++) 
		{
			if (i <= g.level7save || test) 
			{
				boxes[i].SetActive(false);
				if(!test)
				{
					boxes_instruction[i].SetActive(false);
				}
			}
		}

		debI 	 = g.level7save;

		tPoints.text = LocalizationText.GetText ("Points") + " : " + g.point7.ToString();
		tCoins.text  = LocalizationText.GetText ("Coins") + " : " + g.coin7.ToString();
	}

	void Update()
	{
		switch (state) 
		{
			case 0: 
				break;
			
			case 1000: // right

				// t is the fraction of the slide done, and reaching 1 snaps to the end position.
				t = tK * (Time.time - t0);

				if (t < 1) 
				{
					panelMonkey.anchoredPosition = Vector2.Lerp (v0, v1, t);
					rtBack.anchoredPosition = Vector2.Lerp (v0, v2, t);
				} 
				else 
				{
					panelMonkey.anchoredPosition = v1;
					rtBack.anchoredPosition = v2;

					// 1100 is the only state OnLeft accepts.
					state = 1100;
				}
				break;
			
			case 2000: // left

				t = tK * (Time.time - t0);

				if (t < 1) 
				{
					panelMonkey.anchoredPosition = Vector2.Lerp (v1, v0, t);
					rtBack.anchoredPosition = Vector2.Lerp (v2, v0, t);
				} 
				else 
				{
					panelMonkey.anchoredPosition = v0;
					rtBack.anchoredPosition = v0;

					state = 0;
				}
				break;
			
			case 3000:				
				break;
			
			case 4000:

				break;
			
			case 5000:

				break;
		}
	}

	/// <summary>
	/// Adds one to the stored ad-popup counter and the other-mode counter in a read, increment,
	/// write order.
	/// </summary>
	void SetPopupCounters()
	{
		int tempPopCounter = DataStorage.GetAdPopCounter();
		int tempOtherModeCounter = DataStorage.GetPlayOtherModeCounter();

		tempPopCounter++;
		tempOtherModeCounter++;

		DataStorage.SetAdPopCounter(tempPopCounter);
		DataStorage.SetPlayOtherModeCounter(tempOtherModeCounter);
	}

	//-----------       Select Level        -------------//

	public void OnLevel(int level_)
	{
		DataStorage.SetIsCustomLevel(0);
		DataStorage.SetAdSevenCounter (0);
		DataStorage.SetEnableAnnoyingAd7(true);

		levelId = level_;

		// Trial max defaults to 10 the first time a level is seen.
		int ctrial = PlayerPrefs.GetInt(g.keyLevelTrial + level_);

		if (!PlayerPrefs.HasKey(g.keyLevelTrialMax + level_) )
		{
			PlayerPrefs.SetInt (g.keyLevelTrialMax + level_, 10);
		}

		int ctrialMax = PlayerPrefs.GetInt (g.keyLevelTrialMax + level_);

		a.s.Play (SOUNDS.click);
		// Levels below the saved level skip the trial check. At or above it, the level needs
		// trials left, then loads only if it is unlocked or test is set.
		if (ctrial < ctrialMax || level_ < g.level7save) 
		{
			if (level_ <= g.level7save || test) 
			{
				g.level7 = level_;
				Application.LoadLevel("Sc_Play7");
			}
			else 
			{
				oPopLevel.SetActive (true);
			}
		} 
		else 
		{
			oPopLevel_noTrail.SetActive (true);
		}
	}

	void ShowTrailLeft()
	{	
		// Shows trials left for the saved level, not the selected one; for example, max 13 and 5
		// used shows 8.
		if (!PlayerPrefs.HasKey(g.keyLevelTrialMax + g.level7save) )
		{
			PlayerPrefs.SetInt (g.keyLevelTrialMax + g.level7save, 10);
		}


		int ctrial    =  PlayerPrefs.GetInt(g.keyLevelTrial + g.level7save);
		int ctrialMax =  PlayerPrefs.GetInt (g.keyLevelTrialMax + g.level7save);
		int cleft     = ctrialMax - ctrial;

		if (DataStorage.IsProVersion())
		{
			tTrials.text = LocalizationText.GetText("Trials") + " : " + "Unlimited!";
		} 
		else 
		{
			tTrials.text = LocalizationText.GetText("Trials") + " : " + cleft;
		}
	}

	//-----------         Pop Level         -----------//

	public void OnMainMenu()
	{
		a.s.Play (SOUNDS.click);
		Application.LoadLevel("MainMenu");
	}

	public void OnRight()
	{
		if (state == 0) 
		{
			a.s.Play(SOUNDS.click);

			state = 1000;
			t0 = Time.time;
		}
	}

	public void OnLeft()
	{
		if (state == 1100) 
		{
            a.s.Play(SOUNDS.click);
            state = 2000;
			t0 = Time.time;
		}
	}

	public void OnPopLevelOk()
	{
		a.s.Play(SOUNDS.click);
		oPopLevel.SetActive (false);
	}

	public void OnPopCoinOk()
	{
		a.s.Play(SOUNDS.click);
		oPopLevel_coin.SetActive (false);
	}

	public void OnNoTrailOk()
	{
		a.s.Play(SOUNDS.click);

		oPopLevel_noTrail.SetActive(false);
	}

	public void OnVideo()
	{

		a.s.Play(SOUNDS.click);
		oPopLevel_noTrail.SetActive(false);
		ShowTrailLeft ();
		adHandler.ShowRewardBasedVideo(); 
	}

	public void ResetTrial()
	{
		// Adds three trials to levelId's max, so a level must have been picked in OnLevel first.
		int ctrialMax = PlayerPrefs.GetInt (g.keyLevelTrialMax + levelId);
		ctrialMax+=3;

		PlayerPrefs.SetInt (g.keyLevelTrialMax + levelId, ctrialMax);  
		ShowTrailLeft ();
	}

	public void OnPopUnlockLevelOk()
	{
		a.s.Play(SOUNDS.click);

		oPopLevel_unlock.SetActive(false);
	}
		
	public void OnPopVideoOk()
	{
		a.s.Play(SOUNDS.click);

		videoUnavailablePop.SetActive(false);

	}

	public void OnPopFinisherClubOk()
	{
		a.s.Play(SOUNDS.click);

		oPop_finisherclub.SetActive(false);
	}

	public void OnSubscribeToPro()
	{
		inAppPanel.SetActive(true);
	}

	public void OnInappClose()
	{
		inAppPanel.SetActive(false);
	}

	public void OnBuyProClick()
	{
		// Popups are checked in order: saved level below 6, then coins below 2000, then the
		// finisher-club popup.
		if (g.level7save < 6) 
		{
			oPopLevel_unlock.SetActive(true);
		} 
		else if (g.coin7 < 2000) 
		{
			oPopLevel_coin.SetActive(true);
		} 
		else 
		{
			oPop_finisherclub.SetActive(true);
		}
	}
}
