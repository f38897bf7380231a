/*
 * Runs one play screen of a memory game: a state machine in Update counts down a memorize phase
 * and then a tap phase on one CircleSet board, or on two boards in mode 9, and reacts to the
 * public Success and Error calls. Progress lives in the static g fields (round, mode, level, quad,
 * currentStdLevel), and one-time instruction flags live in DataStorage. While an instruction or ad
 * panel is open, Time.timeScale is 0, which freezes the Time-based countdowns until a button
 * handler sets it back to 1. GetIsCustomLevel picks between standard levels, whose timings come
 * from the level number, and stored custom levels, whose timings come from saved values. A
 * completed level advances g through NextLevelWrite, awards stars from the time left, and reloads
 * the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Sc_Play : MonoBehaviour {

	/// <summary>
	/// Number of ShowAd calls between interstitials. Start sets it to 5 again whatever the
	/// Inspector holds.
	/// </summary>
	int adFrequency =5;
	/// <summary>
	/// Update's phase code: 0 sets up, 1000 and 2000 are the single-board memorize and tap phases,
	/// and 11000 to 14000 are the double-board phases. Values with no case or an empty case (4000
	/// to 8000, 100000, 200000) leave Update idle until a handler changes it.
	/// </summary>
	public int state;
	public bool isQuad;
	/// <summary>
	/// Seconds left in the current phase. t0 is the Time.time at which the phase ends, and
	/// startTime is the tap phase length that CalculateStar measures against.
	/// </summary>
	public float t;
	public float t0;
	public float startTime;
	public RectTransform rt;
	public Text tTime, tLevel;
	public CircleSet[] cs;
	public RectTransform rtCanvas;

	public Color cTimeWhite, cTimeBlue;
	public Image iBG;
	public Sprite[] sBG;
	public Color[] cBG;

	public GameObject 	oPopGreat, 
						oPopWonder, 
						oPopCycle, 
						oPopMenu, 
						oPopGood, 
						oPopOver;

	public GameObject[] stars;
	public Text tPopOver;

	int levelId;

	/* Ref */
	public static Sc_Play s;
	public GameObject instructionPanel;
	public GameObject rememberInstPanel;
	public GameObject tapInstPanel;
	public GameObject greatJobPanel;
	public GameObject doubleWelcomePanel;
	public GameObject doubleSecondScreenPanel;
	public GameObject priorityBubblesPanel;
	public GameObject circleSet0;
	bool startGame;
	public Text instructionText;
	/// <summary>
	/// Counts OnSuccessNextButton presses to step through the success instruction texts.
	/// </summary>
	int successInstCounter;
	public GameObject confirmPanel;
	public GameObject tapConfirmPanel;
	public GameObject greatJobConfirmPanel;
	public GameObject reEnablePanel;
	public  GameObject rememberPanel;
	public bool isProrityTaped;
    public MonkeyBubbleAdmobHandler adHandler;
	int adCounter;
	int getProCounter;
	public GameObject annoyingAdsPop,getProPop;
    public GameObject shareInstruction;

    /// <summary>
    /// Update reads all three entries by level1InsCounter during the level-1 tap guidance. Each
    /// slot must hold an object whose first child has a Button before that phase runs.
    /// </summary>
    internal GameObject[] firstLevelBubbles;
    public GameObject arrowgameObject;
    /// <summary>
    /// Static so it survives across instances. Awake resets it and Update clamps it to 0..2 before
    /// using it as an index.
    /// </summary>
    internal static int level1InsCounter;

    public GameObject instructionLevel1;
    /// <summary>
    /// Set by SetLevelData from currentStdLevel and used only in the levelId formula in
    /// AssignStanderdModeData.
    /// </summary>
    int levelMultiplication, roundLevels;
    public Text keepInMindText;

    /// <summary>
    /// Becomes true only in OnInstOkButtonClicked, so the level-1 bubble guidance cannot start
    /// while the first instruction panel is still open.
    /// </summary>
    bool enableLevel1inst;
	/// <summary>
	/// Resets the static counter and singleton before any Start runs, because a new scene load must
	/// not carry over the previous level-1 guidance step.
	/// </summary>
	void Awake () {
        level1InsCounter = 0;
        firstLevelBubbles = new GameObject[3];
		startGame = false;
		s = this;
	}

	// Use this for initialization
	void Start () {
        instructionLevel1.SetActive(false);
        enableLevel1inst = false;
        // Runs once per scene load, including the reloads done by OnSuccess and OnMenuStandart.
        // SetLevelData depends on the new value, so it must come after this line.
        g.currentStdLevel++;
        SetLevelData();
        adFrequency = 5;
        adHandler.RequestInterstitial();
		adCounter = 0;
		successInstCounter = 0;
		// Stretches the canvas to the relative width held in g.wRel.
		rtCanvas.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal , g.wRel );

		if (DataStorage.GetIsCustomLevel () == 0) {
            
			/* Int case for mode and not for level because mode 9 is different text instruction for both case of std and cutom level */
			if (g.mode == 9 && DataStorage.isDoubleInstrctionEnabled ()) {
                
				// Starts the round first and then freezes it behind the double-mode welcome panel.
				// Clearing the flag makes that panel appear only on the first mode-9 visit.
				OnInstOkButtonClicked ();
                keepInMindText.gameObject.SetActive(false);
                DataStorage.SetDoubleInstrctionEnabled(false);
				Time.timeScale = 0;
				EnableDoubleInstruction ();
			} else {
				
                // On the first standard play, the board stays inactive and time stays frozen
                // behind the instruction panels. OnInstOkButtonClicked is not called here, so the
                // round starts only when a button handler calls it.
                if (DataStorage.isStandardInstrctionEnabled()) {
                    if(DataStorage.GetIsCustomLevel() == 0) {
                        keepInMindText.gameObject.SetActive(true);
                    } else {
                        keepInMindText.gameObject.SetActive(false);
                    }
					Time.timeScale = 0;
					AssignStanderdModeData ();
					DataStorage.SetStandardInstrctionEnabled (false);
					instructionPanel.SetActive (true);
					rememberInstPanel.SetActive(true);
				} else {
                    keepInMindText.gameObject.SetActive(false);
					OnInstOkButtonClicked ();
				}
			}
		} else {
            keepInMindText.gameObject.SetActive(false);
			// LoadLevel must fill g.mode, g.round and the custom timings before
			// OnInstOkButtonClicked reads g.round to pick the background.
			LoadLevel ();
			OnInstOkButtonClicked ();
		}
		
        a.s.Stop(SOUNDS.menuMusic);
	}

    /// <summary>
    /// Picks the per-round and per-mode block sizes by level band: up to 25, 26 to 58, and above
    /// 58. For example, currentStdLevel 30 gives 33 and 4.
    /// </summary>
    void SetLevelData()
    {
        if(g.currentStdLevel<=25)
        {
            levelMultiplication = 25;
            roundLevels = 3;
        }
        else if (g.currentStdLevel<=58 && g.currentStdLevel > 25)
        {
            levelMultiplication = 33;
            roundLevels = 4;
        }
        else
        {
            levelMultiplication = 42;
            roundLevels = 5;
        }

    }
	private void AssignStanderdModeData() {
		g.roundG = g.round;
		g.modeG = g.mode;
		g.levelG = g.level;

        // For example, with round 1, mode 2, level 3 in the first band: 0*25 + 1*3 + 3 = 6.
        // OnInstOkButtonClicked later replaces levelId with currentStdLevel.
        levelId = (g.roundG - 1) * levelMultiplication + (g.modeG - 1) * roundLevels + g.levelG;


        if (levelId < 26)
        {
            g.quad = 1;
        }
        else
        {
            g.quad = 1;
        }

        // g.quad is 1 after this call, so the next state-0 pass in Update reads it as not quad.
        g.quadG = g.quad;
	}

	/// <summary>
	/// Hides every instruction panel and unfreezes time. The level-1 pointer is shown only while no
	/// level beyond the first has been unlocked.
	/// </summary>
	public void ResumeGame() {
		instructionPanel.SetActive (false);
		rememberInstPanel.SetActive(false);
		tapInstPanel.SetActive (false);
		greatJobPanel.SetActive (false);
		doubleWelcomePanel.SetActive (false);
		doubleSecondScreenPanel.SetActive (false);
		priorityBubblesPanel.SetActive (false);
		Time.timeScale = 1;
        if (DataStorage.GetUnlockedLastLevel() <= 1)
        {
            instructionLevel1.SetActive(true);
        }
    }

	public void ResumeGameProrityBubble() {
		priorityBubblesPanel.SetActive (false);
		OnInstOkButtonClicked ();
	}

	/// <summary>
	/// The first press swaps in the leaderboard text and the second press resumes play; any later
	/// press does nothing.
	/// </summary>
	public void OnSuccessNextButton() {
		successInstCounter++;
		if (successInstCounter == 1) {
			instructionText.text = LocalizationText.GetText("Earn as many stars as possible to stay on top on Leaderboard!");
		} else if (successInstCounter == 2) {
			ResumeGame ();
		}
	}

	private void EnableDoubleInstruction() {
		instructionPanel.SetActive (true);
		doubleWelcomePanel.SetActive (true);
	}

	private void EnableDoubleSecondInstruction() {
		instructionPanel.SetActive(true);
		doubleSecondScreenPanel.SetActive (true);
	}

	/// <summary>
	/// When the stored level has no bubbles, the player is sent back to the menu with level 1
	/// stored. Application.LoadLevel does not return early, so the rest of this method still runs
	/// and fills g.
	/// </summary>
	public void LoadLevel() {
		int lastLevelPlayed = DataStorage.GetLastPlayerdLevel (g.setId);

		if (DataStorage.GetCustomLevelBubbles (lastLevelPlayed, g.setId) == 0) {
			DataStorage.SetLastPlayerdLevel (g.setId, 1);
			Application.LoadLevel ("MainMenu");
		}

		int doubleOrNot = DataStorage.GetIsCustomLevelDouble (lastLevelPlayed, g.setId);
		// A double custom level maps to mode 9, which runs both boards; every other custom level
		// plays as mode 1.
		if (doubleOrNot == 1) {
			g.mode = 9;
		} else {
			g.mode = 1;
		}
		g.level = 1;
		g.round = 1;
		g.customLevelBallons = DataStorage.GetCustomLevelBubbles (lastLevelPlayed, g.setId);
		g.customLevelWaitTime = DataStorage.GetCustomLevelRemTime (lastLevelPlayed, g.setId);
		g.customLevelTapTime = DataStorage.GetCustomLevelTapTime (lastLevelPlayed, g.setId);

		g.doubleBallons = DataStorage.GetCustomLevelDoubleBubbles (lastLevelPlayed, g.setId);
		g.doubleWaitTime = DataStorage.GetCustomLevelDoubleRemTime (lastLevelPlayed, g.setId);
		g.doubleTapTime = DataStorage.GetCustomLevelDoubleTapTime (lastLevelPlayed, g.setId);
	}

	/// <summary>
	/// Starts the round: it recomputes the standard data, unfreezes time, shows the first board,
	/// counts standard plays and switches the music. Setting startGame and clearing PopUpBlock lets
	/// the menu popups open.
	/// </summary>
	public void OnInstOkButtonClicked() {
        enableLevel1inst = true;
		AssignStanderdModeData ();
		Time.timeScale = 1;
		circleSet0.SetActive (true);
		instructionPanel.SetActive (false);
        rememberInstPanel.SetActive(false);
        if (DataStorage.GetIsCustomLevel () == 0) {
            CalculateStandardModeCounter ();
        }
		a.s.Stop (SOUNDS.menuMusic);
		a.s.Play (SOUNDS.gameMusic);

		if (DataStorage.GetIsCustomLevel () == 1) {
			tLevel.text = LocalizationText.GetText ("Level") + " : " + DataStorage.GetLastPlayerdLevel (g.setId).ToString ();
		} else {
            tLevel.text = LocalizationText.GetText("Level") + " : " + g.currentStdLevel;
        }
		// CalculateStar and LevelLockUnlock both key on this value, so a standard level's stars
		// and unlock follow currentStdLevel.
		levelId = g.currentStdLevel;
		// g.round is used as a 1-based index, so it must be between 1 and the lengths of cBG and
		// sBG.
		iBG.color = cBG[g.round - 1];
		iBG.sprite = sBG[g.round - 1];
		g.PopUpBlock = false;
		startGame = true;
	}

	private void CalculateStandardModeCounter() {
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first counted play stores 1.
		int standardModeCounter = PlayerPrefs.GetInt (g.keyStandardMode);
		standardModeCounter++;
		PlayerPrefs.SetInt (g.keyStandardMode, standardModeCounter);
	}

	// Update is called once per frame
	void Update () {
		switch (state) {
			case 0:{
				// isQuad is true only when g.quad is 0. The check at the end of Update then opens
				// the priority instruction once.
				if (g.quad == 0) {
					isQuad = true;
				} else {
					isQuad = false;
				}
				

				cs[0].gameObject.SetActive(true);
				cs[1].gameObject.SetActive(false);

				tTime.color = cTimeWhite;
				// Mode 9 is the double mode: board 0 is memorized, then board 1, and both are then
				// tapped in turn.
				if (g.mode == 9) {
					cs[0].Init(g.level);
					state = 11000;
					if (DataStorage.GetIsCustomLevel () == 1) {
						// Phase length is DT[round] * T0 * factor. The factor is the stored wait
						// time for custom levels, or level+2 for standard ones, so level 1 lasts 3
						// * DT * T0.
						t0 = Time.time + g.s.DT[g.round] * g.T0 * g.customLevelWaitTime;
					} else {
						t0 = Time.time + g.s.DT[g.round]*g.T0*(g.level+2);
					}
				} else {
					cs[0].Init(g.level);
					if (DataStorage.GetIsCustomLevel () == 1) {
						t0 = Time.time + g.s.DT[g.round] * g.T0 * g.customLevelWaitTime;
					} else {
						t0 = Time.time + g.s.DT[g.round]*g.T0*(g.level+2);
					}
					state = 1000;
				}
				break;
			}
			case 1000:{
				t = t0 - Time.time;
				if (t > 0) {
					// Showing (int)t + 1 rounds the remaining time up: 2.3 seconds shows "3", and
					// the display reads 1 during the final second instead of 0.
					tTime.text = ((int)t + 1).ToString();
				} else {
					// Memorizing is over. The board switches to guessing and a new deadline starts
					// from the tap time, and startTime records its full length for star scoring.
					cs[0].ToGuess();
					if (DataStorage.GetIsCustomLevel () == 1) {
						t0 = Time.time + g.s.DT[g.round] * g.T0 * g.customLevelTapTime;
					} else {
						t0 = Time.time + g.s.DT[g.round]*g.T0*(g.level+2);
					}
					
					t = t0 - Time.time;
					startTime = t;
					tTime.text = ((int)t + 1).ToString();
					state = 2000;
					tTime.color = cTimeBlue;
                    keepInMindText.gameObject.SetActive(false);

                    if (DataStorage.GetIsCustomLevel () == 0 && DataStorage.isStandardTapInstrctionEnabled ()) {
						DataStorage.SetStandardTapInstrctionEnabled(false);
						Time.timeScale = 0;
						instructionPanel.SetActive (true);
						tapInstPanel.SetActive(true);
					}
				}

				break;
			}


			case 2000:
                // Keeps the index inside the three-element firstLevelBubbles array whatever value
                // the counter has reached.
                level1InsCounter = Mathf.Clamp(level1InsCounter, 0, 2);
                if(g.currentStdLevel == 1 && DataStorage.EnableFirstLevelInstruction() && enableLevel1inst && DataStorage.GetIsCustomLevel() == 0)
                {
                    for (int i = 0; i < firstLevelBubbles.Length; i++)
                    {
                        // Only the bubble at the current guidance step can be tapped, and the
                        // pointer panel moves onto that bubble.
                        firstLevelBubbles[i].transform.GetChild(0).GetComponent<Button>().interactable = i == level1InsCounter ?  true : false;
                    }
                    instructionLevel1.transform.localPosition = firstLevelBubbles[level1InsCounter].transform.localPosition;
                }
                // During level-1 guidance t is not refreshed, so the countdown stays at its last
                // value and cannot run out.
                if (g.currentStdLevel != 1 || !DataStorage.EnableFirstLevelInstruction())
                {
                    t = t0 - Time.time;
                }
				if (t > 0) {
					tTime.text = ((int)t + 1).ToString();
				} else {
					// Time ran out: the popup opens, the board is told it timed out, and state
					// 6000 leaves Update idle.
					tTime.text = "0";
					oPopOver.SetActive(true);
					g.PopUpBlock = true;
					tPopOver.text = LocalizationText.GetText("Time is over!");
					cs[0].TimeOff();
					state = 6000;
				}

				break;
			// Empty waiting states, which a button handler or Success leaves.
			case 6000:{

				break;
			}
			case 4000:{

				break;
			}
			case 5000:{

				break;
			}

			// The first board's memorize time is over. The second board takes its place and gets a
			// fresh memorize timer; custom levels reuse the wait time here.
			case 11000:{
				t = t0 - Time.time;
				if (t > 0) {
					tTime.text = ((int)t + 1).ToString();
				} else {
					cs[0].ToGuess();
					cs[0].gameObject.SetActive(false);
					cs[1].gameObject.SetActive(true);
					cs[1].Init(g.level);
					if (DataStorage.GetIsCustomLevel () == 1) {
						t0 = Time.time + g.s.DT[g.round] * g.T0 * g.customLevelWaitTime;
					} else {
						t0 = Time.time + g.s.DT[g.round]*g.T0*(g.level+2);
					}
					t = t0 - Time.time;
					tTime.text = ((int)t + 1).ToString();

					state = 12000;

					// Shows the second double-mode instruction once, with time frozen.
					if (DataStorage.isDoubleSecondInstrctionEnabled ()) {
						DataStorage.SetDoubleSecondInstrctionEnabled (false);
						Time.timeScale = 0;
						EnableDoubleSecondInstruction ();
					}
				}
				break;
			}
			// The second board's memorize time is over. Board 0 comes back for tapping under a
			// tap-length timer, and state 13000 starts.
			case 12000:{
				t = t0 - Time.time;
				if (t > 0) {
					tTime.text = ((int)t + 1).ToString();
				} else {
					cs[1].ToGuess();
					cs[1].gameObject.SetActive(false);
					cs[0].gameObject.SetActive(true);
					if (DataStorage.GetIsCustomLevel () == 1) {
						t0 = Time.time + g.s.DT[g.round] * g.T0 * g.customLevelTapTime;
					} else {
						t0 = Time.time + g.s.DT[g.round]*g.T0*(g.level+2);
					}
					t = t0 - Time.time;
					tTime.text = ((int)t + 1).ToString();
					tTime.color = cTimeBlue;
					state = 13000;
				}
				break;
			}
			// Tapping board 0 in double mode. A Success call in this state moves play on to board
			// 1 under state 14000.
			case 13000:{
				t = t0 - Time.time;
				if (t > 0) {
					tTime.text = ((int)t + 1).ToString();
				} else {
					tTime.text = "0";
					oPopOver.SetActive(true);
					g.PopUpBlock = true;
					tPopOver.text = LocalizationText.GetText("Time is over!");
					cs[0].TimeOff();
					state = 6000;
				}
				break;
			}
			// Tapping board 1, the last double-mode phase. Timing out here reports TimeOff to
			// cs[1].
			case 14000:{
				t = t0 - Time.time;
				if (t > 0) {
					tTime.text = ((int)t + 1).ToString();
				} else {
					tTime.text = "0";
					oPopOver.SetActive(true);
					g.PopUpBlock = true;
					tPopOver.text = LocalizationText.GetText("Time is over!");
					cs[1].TimeOff();
					state = 6000;
				}
				break;
			}
		}

		// Runs every frame after the switch, whatever the state. The flag is cleared on the first
		// pass, so the panel opens only once.
		if (isQuad) {
			
			if (DataStorage.GetIsCustomLevel () == 0 && DataStorage.isPriorityInstrctionEnabled ()) {
				DataStorage.SetPriorityInstrctionEnabled (false);
				rememberInstPanel.SetActive(false);
				Time.timeScale = 0;
				instructionPanel.SetActive (true);
				priorityBubblesPanel.SetActive (true);
			}
		}
	}

	public void OnPopOverMainMenu() {
		a.s.Play(SOUNDS.click);
		g.isStanderdModeTrue = false;
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Ignored while another popup blocks. State 200000 idles Update, and OnBackButton later sets
	/// state 0, which restarts the level from setup.
	/// </summary>
	public void OnMainMenu() {
		if (!g.PopUpBlock) {
			a.s.Play(SOUNDS.click);
			oPopMenu.SetActive(true);
			g.PopUpBlock = true;
			state = 200000;
		}
	}

	public void OnMenuStandart() {
		a.s.Play(SOUNDS.click);
		g.isStanderdModeTrue = false;

		Application.LoadLevel("Sc_Play");
	}

	/// <summary>
	/// Setting state 0 re-initializes the boards without reloading the scene. Each retry also
	/// counts toward the interstitial.
	/// </summary>
	public void OnRetry() {
		oPopOver.SetActive(false);
		g.PopUpBlock = false;
		state = 0;
		ShowAd ();
	}

	public void OnSuccess() {
		ShowAd();
		oPopGood.SetActive(false);
		g.PopUpBlock = false;
		// A custom level moves the stored last-played level forward by one. When the current
		// stored level has no bubbles, the stored level is reset to 1 instead.
		if (DataStorage.GetIsCustomLevel () == 1) {
			if (DataStorage.GetCustomLevelBubbles (DataStorage.GetLastPlayerdLevel (g.setId), g.setId) == 0) {
				DataStorage.SetLastPlayerdLevel (g.setId, 1);
				Application.LoadLevel ("MainMenu");
			} else {
				DataStorage.SetLastPlayerdLevel (g.setId, DataStorage.GetLastPlayerdLevel (g.setId) + 1);
			}
		}
		Application.LoadLevel ("Sc_Play");
	}

	/// <summary>
	/// Moves to the next step. For example, at currentStdLevel 10 with mode 2 and level 3: level
	/// becomes 4, which is over 3, so level resets to 1, mode becomes 3 and the Great popup opens.
	/// Mode 9 allows only levelCheckDouble levels.
	/// </summary>
	public void NextLevelWrite() {
		g.level++;
        int levelCheck, levelCheckDouble;

        if (g.currentStdLevel <= 25)             {
            levelCheck = 3;
            levelCheckDouble = 1;
        }
        else if (g.currentStdLevel <= 58 && g.currentStdLevel > 25)        {
            levelCheck = 4;
            levelCheckDouble = 1;
        }
        else  {
            levelCheck = 5;
            levelCheckDouble = 2;
        }

        if (g.level > levelCheck && g.mode < 9 || g.level > levelCheckDouble && g.mode == 9) {
			g.level = 1;
			g.mode++;
			oPopGood.SetActive(false);
			g.PopUpBlock = false;
			// Only standard play wraps mode 9 into the next round. When round goes above 3, the
			// Wonder popup is shown instead of the Cycle popup.
			if (g.mode > 9 &&  DataStorage.GetIsCustomLevel () == 0) {
				g.mode = 1;
				g.round++;
				if (g.round > 3) {
					oPopWonder.SetActive(true);
					g.PopUpBlock = true;
					state = 100000;
				} else {
					oPopCycle.SetActive(true);
					g.PopUpBlock = true;
					state = 100000;
				}
			} else {
				if (DataStorage.GetIsCustomLevel () == 0) {
					oPopGreat.SetActive(true);
				} else {
					instructionLevel1.SetActive(false);
					oPopGood.SetActive(true);
				}
				g.PopUpBlock = true;
			}
		}
		// Random.Range with integers excludes its upper bound, so a quad counter at 0 restarts at
		// 4 or 5; otherwise it counts down by one.
		if (g.quad == 0) {
			g.quad = Random.Range(4, 6);
		} else {
			g.quad--;
		}
		cs[1].gameObject.SetActive(false);
		// In testing mode only the T copies change. A standard level saves the G copies and writes
		// the options through sFile.
		if (g.testing) {
			g.roundT = g.round;
			g.modeT = g.mode;
			g.levelT = g.level;
			g.quadT = g.quad;
		} else {
			if (DataStorage.GetIsCustomLevel () == 0) {
				g.roundG = g.round;
				g.modeG = g.mode;
				g.levelG = g.level;
				g.quadG = g.quad;
				sFile.SaveOptions();
			}
		}
		state = 100000;
	}

	/// <summary>
	/// In double mode, the first success during state 13000 only moves on to board 1 with a fresh
	/// tap timer. Any other success completes the level.
	/// </summary>
	public void Success() {
		
		if (DataStorage.GetIsCustomLevel () == 0 && g.mode != 9 && DataStorage.isStandardGameOverInstrctionEnabled ()) {
			DataStorage.SetStandardGameOverInstrctionEnabled (false);
			Time.timeScale = 0;
			instructionPanel.SetActive (true);
			greatJobPanel.SetActive (true);
		}

		if (state == 13000) {
			cs[0].gameObject.SetActive(false);
			cs[1].gameObject.SetActive(true);
			if (DataStorage.GetIsCustomLevel () == 1) {
				t0 = Time.time + g.s.DT[g.round] * g.T0 * g.customLevelTapTime;
			} else {
				t0 = Time.time + g.s.DT[g.round]*g.T0*(g.level+2);
			}
			t = t0 - Time.time;
			tTime.text = ((int)t + 1).ToString();
			state = 14000;
		} else {
            if (DataStorage.IsshareInstruction())
            {
                DataStorage.SetshareInstruction(false);
                shareInstruction.SetActive(false);
            }
            else
            {
                shareInstruction.SetActive(false);
            }
            instructionLevel1.SetActive(false);
            oPopGood.SetActive(true);
			g.PopUpBlock = true;
			// NextLevelWrite sets state 100000, and the assignment below overrides it with 8000.
			NextLevelWrite ();
			state = 8000;
            instructionLevel1.SetActive(false);
            DataStorage.SetFirstLevelInstruction(false);
            // Stars are given only in standard, non-testing play. Each earned star i is revealed
            // after i seconds through SetStar.
            if (DataStorage.GetIsCustomLevel () == 0 && !g.testing) {
				int s = CalculateStar ();
				for (int i = 0; i < s; i++) {
					StartCoroutine (SetStar (i));
				}
			}
		}
	}

	/// <summary>
	/// Not called in the pro version. The count is kept in DataStorage, so with a frequency of 5
	/// the fifth call shows an interstitial and resets the count to 0, but only once
	/// currentStdLevel is above 25.
	/// </summary>
	private void ShowAd() {
        if(DataStorage.IsProVersion()==false)
        {
            adCounter = DataStorage.GetAdCounter();
            adCounter++;
            Debug.Log("ads show called : " + adCounter + " AdFrequency : " + adFrequency + " :  level : " + g.currentStdLevel);
            if (adCounter >= adFrequency && g.currentStdLevel > 25)
            {
                adCounter = 0;
                Debug.Log("ads shown: " + adCounter);
                adHandler.ShowInterstitial();
                DataStorage.SetAdCounter(adCounter);
            }
            else
            {
                DataStorage.SetAdCounter(adCounter);
            }
        }
	}

	/// <summary>
	/// Counts calls in DataStorage. On every fifth call, with network access and the flag still
	/// set, it freezes time and shows the popup, then clears the flag so the popup cannot appear
	/// again.
	/// </summary>
	private void ShowAnnoyingAdPopup() {
		int annoyingAdCounter = DataStorage.GetAnnoyingAdCounterStd ();
		annoyingAdCounter++;
		if (annoyingAdCounter % 5 == 0 && Application.internetReachability != NetworkReachability.NotReachable && DataStorage.IsEnableAnnoyingAdStd ()) {
			DataStorage.SetEnableAnnoyingAdStd (false);
			Time.timeScale = 0;
			annoyingAdsPop.SetActive (true);
			annoyingAdCounter = 0;
			DataStorage.SetAnnoyingAdCounterStd (annoyingAdCounter);
		} else {
			DataStorage.SetAnnoyingAdCounterStd (annoyingAdCounter);
		}
	}

	/// <summary>
	/// Raises the stored unlocked level to levelId+1 only when it is not already past levelId, so
	/// the stored value never goes down.
	/// </summary>
	public void LevelLockUnlock()
	{
		if (DataStorage.GetUnlockedLastLevel() <= levelId) 
			DataStorage.SetUnlockedLastLevel( levelId + 1 ); // unlock next level
	}

	/// <summary>
	/// Scores by thirds of the tap time that remained. For example, with startTime 9, d1 is 3 and
	/// d2 is 6: t of 6 or more gives 3 stars, t of 3 or more gives 2, and anything less gives 1.
	/// The total is added to on every success, while the per-level key keeps only the best score.
	/// </summary>
	int CalculateStar() {
        instructionLevel1.SetActive(false);
		float d1 = startTime * 1.0f/3.0f;
		float d2 = startTime * 2.0f/3.0f;
		int s = 1;
		if (t >= startTime - d1) {
			s = 3;
		} else if (t >= startTime - d2) {
			s = 2;
		} else {
			s = 1;
		}
		int totalStars = PlayerPrefs.GetInt ("TotalStars");
		totalStars += s;
		PlayerPrefs.SetInt ("TotalStars", totalStars);
		if (PlayerPrefs.GetInt(g.keyLevelStar + levelId) < s) {
			PlayerPrefs.SetInt(g.keyLevelStar + levelId, s);
		}
		LevelLockUnlock ();
		return s;
	}

	/// <summary>
	/// Star s appears after s seconds. WaitForSeconds uses scaled time, so a frozen great-job panel
	/// holds the stars back until time resumes.
	/// </summary>
	IEnumerator SetStar(int s) {
		yield return new WaitForSeconds (s);
		stars[s].SetActive (true);
	}

	/// <summary>
	/// State 7000 has no case, so Update stays idle until Retry or a menu handler changes the
	/// state.
	/// </summary>
	public void Error() {
		oPopOver.SetActive(true);
		g.PopUpBlock = true;
		tPopOver.text = LocalizationText.GetText("You made a mistake");
		state = 7000;
	}

	public void OnAllLevels() {
		g.isStanderdModeTrue = false;
		Application.LoadLevel("Sc_MenuStandart");
	}

	/// <summary>
	/// Acts only from the in-game menu state that OnMainMenu sets, so it cannot cancel other
	/// popups.
	/// </summary>
	public void OnBackButton() {
		if (state == 200000) {
			oPopMenu.SetActive(false);
			g.PopUpBlock = false;
			state = 0;
		}
	}

	public void OnInstructionCloseButton() {
		confirmPanel.SetActive (true);
	}

	public void OnTapCloseButton() {
		tapConfirmPanel.SetActive (true);
	}

	public void OnGreatJobCloseButton() {
		greatJobConfirmPanel.SetActive (true);
	}

	/// <summary>
	/// Permanently disables whichever intro instruction applies to the current mode. The re-enable
	/// panel then waits for OnReEnableOk, which starts the round.
	/// </summary>
	public void OnConfirmYes() {
		confirmPanel.SetActive (false);
		rememberPanel.SetActive (false);
		reEnablePanel.SetActive (true);
		if (g.mode == 9) {
			DataStorage.SetDoubleInstrctionEnabled (false);
		} else {
			DataStorage.SetStandardInstrctionEnabled (false);
		}
	}

	public void OnTapConfirmYes() {
		tapConfirmPanel.SetActive (false);
		rememberPanel.SetActive (false);
		reEnablePanel.SetActive (true);
		DataStorage.SetStandardTapInstrctionEnabled (false);
	}

	public void OnGreatJobConfirmYes() {
		greatJobConfirmPanel.SetActive (false);
		rememberPanel.SetActive (false);
		reEnablePanel.SetActive (true);
		DataStorage.SetStandardGameOverInstrctionEnabled (false);
	}

	/// <summary>
	/// Closes whichever confirm panel is open and leaves the instruction underneath it in place.
	/// </summary>
	public void OnConfirmNo() {
		confirmPanel.SetActive (false);
		tapConfirmPanel.SetActive (false);
		greatJobConfirmPanel.SetActive (false);
	}

	public void OnReEnableOk() {
		instructionPanel.SetActive (false);
		reEnablePanel.SetActive (false);
		OnInstOkButtonClicked ();
	}

	public void OnAnnoyingOk(){
		annoyingAdsPop.SetActive (false);
		getProPop.SetActive (true);
	}

	/// <summary>
	/// Both choices close the popup and undo the time freeze set in ShowAnnoyingAdPopup.
	/// </summary>
	public void OnMayBeLater(){
		Time.timeScale = 1;
		getProPop.SetActive (false);
	}
	public void OnGetItNow(){
		Time.timeScale = 1;
		getProPop.SetActive (false);
	}
}
