/*
 * Runs one session of the sevens mode. A state machine in Update, driven by the state field, sets
 * up each round from the level's set list. It counts down the level clock t0 while the player
 * memorises and the guess clock t1 while they answer, then hands control to popups by parking
 * state at 100000, a value no case handles. Outside callers report each result through Success,
 * Error or Late, and button handlers move state to 7000 to advance to the next set, or reload
 * scenes. Instruction popups freeze both clocks by setting Time.timeScale to 0, because the
 * countdowns subtract Time.deltaTime.
 */
using UnityEngine;
using UnityEngine.UI;
using GAME_DATA;
using GoogleMobileAds.Api;
using System;

public class Sc_Play7 : MonoBehaviour
{
    /// <summary>
    /// Picked by errorCount - 1 right after errorCount is raised, so the first, second and third
    /// errors read indexes 0, 1 and 2; the texts are localised once, when the type is first
    /// initialised.
    /// </summary>
    public static string[] sError = {  
                            LocalizationText.GetText("You made a mistake")+"\n" + LocalizationText.GetText("You have 2 attempts."),
                            LocalizationText.GetText("You made a mistake")+"\n" + LocalizationText.GetText("You have 1 attempt."),
                            LocalizationText.GetText("You made a mistake")+"\n" +LocalizationText.GetText("You lose")
    };
    /// <summary>
    /// Same indexing as sError, used when the guess clock runs out instead of a wrong answer.
    /// </summary>
    public static string[] sLate = {  
                            LocalizationText.GetText("Time is over!")+"\n" +LocalizationText.GetText("You have 2 attempts."),
                            LocalizationText.GetText("Time is over!")+"\n" +LocalizationText.GetText("You have 1 attempt."),
                            LocalizationText.GetText("Time is over!")+"\n" +LocalizationText.GetText("You lose")
    };
    public float debF0, debF1, debF2;





    /// <summary>
    /// Round state: 0 sets up a round, 1000 and 11000 run the level clock for one or two sets,
    /// 2000, 12000 and 13000 run the guess clock, 7000 advances to the next set, 200000 means the
    /// pause menu is open, and 100000 leaves Update idle until a button handler changes it.
    /// </summary>
    public int state;

    public bool test;

    /// <summary>
    /// Sets finished so far; indexes the level's set list modulo setLength and raises the heart
    /// sound argument by 0.02 per set.
    /// </summary>
    public int setCount;
    public int setLength;

    /// <summary>
    /// Units digit of the current set entry, shown on cs[0]; setCircNum10 holds the tens digit for
    /// cs[1], or 0 when the round has a single set.
    /// </summary>
    public int setCircNum;
    public int setCircNum10;

    public int errorCount;
    /// <summary>
    /// Value of setCount at which the next round gets the prize flag; after each prize round it
    /// moves ahead by 2 or 3.
    /// </summary>
    public int setPrize;


    public float t;
    /// <summary>
    /// t0 is the level clock, loaded from g.T7 and counted down only in states 1000 and 11000; t1
    /// is the guess clock, set to the total circle count in OnGuess.
    /// </summary>
    public float t0, t1;

    public RectTransform rt;

    public Text tTime, tTimeGuess, tCoins, tPoints, tGood, tGoodPoints, tPopGood, tPopGoodPoints, tError, tLate;

    public Button playButton;

    public CircleSet[] cs;

    public GameObject oError;

    public GameObject oSuccess;
    public Text oSuccess_text;

    public GameObject oPopMenu;
    public GameObject oPopOver, oPopGood;

    public GameObject obNext;
    public Text tbNext;

    public RectTransform rtCanvas;
    public Color cTimeWhite, cTimeBlue;

    public Image iBG;
    public Sprite[] sBG;

    public Color[] cBG;




    /// <summary>
    /// Assigned in Awake so other scripts can reach the active instance.
    /// </summary>
    public static Sc_Play7 s;

    private bool levelupgraded;
    private int adCounter;
    public GameObject completerPopup;
    public GameObject videoButton, noTrailPop;
    public GameObject instrctionPanel;
    public Text instrctionText;
    int instrctionCounter;
    public GameObject timeAero, playAero, confirmPanel, reEnableInstruction, rememberInstruction, playButtonInstruction, playButtonLimitedTime, playbuttonConfirmPanel;
    public bool isShowPrise;

    private int getProCounter;
    public GameObject annoyingAdsPop, getProPop;

    public GameObject level5Instruction, amazingInstruction, moreCoinTimeInstruction, level5ClosePanel;
    public GameObject inAppPanel;

    public GameObject facebookShareButton, facebookLikeButton, leaderboardButton;
    public MonkeyBubbleAdmobHandler adHandler;

    /// <summary>
    /// Set outside this file; when true, Success shows the invisible-bubble tip instead of the good
    /// popup, and OnInstrctionOk shows that popup afterwards and clears the flag.
    /// </summary>
    internal static bool isInvisible;

    /// <summary>
    /// Number of round setups between interstitials in ShowAd; restored to 10 in OnEnable.
    /// </summary>
    private int adFrequency = 10;

    private void Awake()
    {
        s = this;
    }

    private void OnEnable()
    {
        DataStorage.SetHasPlayedSevensMode(true);
        getProCounter = 0;
        adFrequency = 10;
        instrctionCounter = 0;
        adHandler.RequestInterstitial();
        // The first-time walkthrough takes priority; the level-index-4 tip runs here only when the
        // walkthrough is already off, otherwise EnableInstrction chains into it at its fourth
        // page.
        if (DataStorage.isSevenInstrctionEnabled())
        {
            // With timeScale at 0, Time.deltaTime is 0, so neither countdown moves while the
            // walkthrough is open.
            Time.timeScale = 0f;
            EnableInstrction();
        }
        else if (g.level7 == 4 && DataStorage.isSevenLevel5InstrctionEnabled())
        {
            DataStorage.SetSevenLevel5InstrctionEnabled(false);
            EnableLevel5Instruction();
        }

        // Counts this play against the level's trial limit that OnGameOverRetry checks.
        SetTrail();
        
        levelupgraded = false;
        a.s.Stop(SOUNDS.menuMusic);
        a.s.Play(SOUNDS.gameMusic);
        rtCanvas.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, g.wRel);
        iBG.sprite = sBG[g.level7];
        setLength = g.s.sets7[g.level7].Length;
        t0 = g.T7;
        // Zero means a round whose setCount is 0 carries the prize flag on levels 2 and 3.
        setPrize = 0;


        g.PopUpBlock = false;
        tPoints.text = LocalizationText.GetText("Points") + " : " + g.point7.ToString();
        tCoins.text = LocalizationText.GetText("Coins") + " : " + g.coin7.ToString();


        state = 0;



    }

    /// <summary>
    /// Pauses time and opens the two-page level-index-4 tip; OnAmazingOk turns to the second page,
    /// and OnMoreCoinsTimeOk or OnLevel5CloseYes closes every page and resumes time.
    /// </summary>
    private void EnableLevel5Instruction()
    {
        Time.timeScale = 0;
        level5Instruction.SetActive(true);
        amazingInstruction.SetActive(true);
    }

    public void OnAmazingOk()
    {
        amazingInstruction.SetActive(false);
        moreCoinTimeInstruction.SetActive(true);
    }

    public void OnMoreCoinsTimeOk()
    {
        Time.timeScale = 1;
        moreCoinTimeInstruction.SetActive(false);
        level5Instruction.SetActive(false);
    }

    public void OnLevel5Close()
    {
        level5ClosePanel.SetActive(true);
    }

    public void OnLevel5CloseYes()
    {
        Time.timeScale = 1;
        level5ClosePanel.SetActive(false);
        moreCoinTimeInstruction.SetActive(false);
        amazingInstruction.SetActive(false);
        level5Instruction.SetActive(false);
    }

    public void OnLevel5CloseNo()
    {
        level5ClosePanel.SetActive(false);
    }

    /// <summary>
    /// Each call raises instrctionCounter by one and shows the matching page: pages 1 to 3 are
    /// texts, the third pointing at the play button; page 4 switches the walkthrough off for good,
    /// hides it, resumes time and may chain into the level-index-4 tip; any later call only hides
    /// the panel and resumes time.
    /// </summary>
    void EnableInstrction()
    {
        instrctionPanel.SetActive(true);
        instrctionCounter++;
 

        switch (instrctionCounter)
        {
            case 1:
                instrctionText.text =LocalizationText.GetText("Welcome to my Seven’s World!");
                timeAero.SetActive(false);
                playAero.SetActive(false);
                break;
            case 2:
                instrctionText.text =LocalizationText.GetText("In this mode, instead of stars, you will have coins to level up and points to be ranked on Leaderboard!");
                timeAero.SetActive(false);
                playAero.SetActive(false);
                break;
            case 3:
                instrctionText.text =LocalizationText.GetText("whenever you are ready, please click on this button!");
                timeAero.SetActive(false);
                playAero.SetActive(true);
                break;
            case 4:
                DataStorage.SetSevenInstrctionEnabled(false);
                instrctionPanel.SetActive(false);
                timeAero.SetActive(false);
                playAero.SetActive(false);
                Time.timeScale = 1f;
                if (g.level7 == 4 && DataStorage.isSevenLevel5InstrctionEnabled())
                {
                    DataStorage.SetSevenLevel5InstrctionEnabled(false);
                    EnableLevel5Instruction();
                }
                break;

            case 5:
                instrctionPanel.SetActive(false);
                Time.timeScale = 1f;
                print("timer" + Time.timeScale);
                break;

            default:
                instrctionPanel.SetActive(false);
                timeAero.SetActive(false);
                playAero.SetActive(false);
                Time.timeScale = 1f;
                break;
        }
    }

    public void OnExtraCoinInstrction()
    {
        // Shown at most once, tracked by a stored flag; time stays paused until OnInstrctionOk.
        if (!DataStorage.isExtraCoinShown())
        {
            instrctionPanel.SetActive(true);
            instrctionText.text = LocalizationText.GetText("Wow, Sometimes gold or extra time bubbles appear! They're NOT mandatory but they give extras!");
            timeAero.SetActive(false);
            playAero.SetActive(false);
            Time.timeScale = 0f;
            DataStorage.SetAsExtraCoinShown(1);
        }
    }

    /// <summary>
    /// Opened from OnGuess on the first guess, pausing the guess clock until OnPlayInstructionOk.
    /// </summary>
    public void EnablePlayButtonInstruction()
    {
        Time.timeScale = 0;
        playButtonInstruction.SetActive(true);
        playButtonLimitedTime.SetActive(true);
    }

    public void OnPlayButtonClosePanel()
    {
        playbuttonConfirmPanel.SetActive(true);
    }

    /// <summary>
    /// Leaves time paused; OnReEnableOk on the reEnableInstruction panel resumes it.
    /// </summary>
    public void OnPlayButtonConfirmYes()
    {
        playbuttonConfirmPanel.SetActive(false);
        playButtonInstruction.SetActive(false);
        playButtonLimitedTime.SetActive(false);
        instrctionPanel.SetActive(true);
        reEnableInstruction.SetActive(true);
        DataStorage.SetSevenPlayInstrctionEnabled(false);
    }

    public void OnPlayButtonConfirmNo()
    {
        playbuttonConfirmPanel.SetActive(false);
    }

    public void OnPlayInstructionOk()
    {
        Time.timeScale = 1;
        playButtonLimitedTime.SetActive(false);
        playButtonInstruction.SetActive(false);
    }

    /// <summary>
    /// Same one-time pattern as OnExtraCoinInstrction, keyed on its own stored flag.
    /// </summary>
    public void OnInvisibleBubbleInstrction()
    {
        if (!DataStorage.isInvisibleBubblePopUpShown())
        {
            instrctionPanel.SetActive(true);
            instrctionText.text = LocalizationText.GetText("did you see it? Some bubbles may completely disappear in this mode! So watch out!");
            timeAero.SetActive(false);
            playAero.SetActive(false);
            Time.timeScale = 0f;
            DataStorage.SetInvisibleBubblePopUpShown(1);
        }
    }

    public void OnInstrctionOk()
    {
        // Success skips the good popup when it shows the invisible-bubble tip, so the popup is
        // shown here once the tip is dismissed.
        if (isInvisible) 
        {
            oPopGood.SetActive(true);
            isInvisible = false;
        }
        instrctionPanel.SetActive(false);
        // While the walkthrough is still enabled, OK steps to its next page, which decides whether
        // to resume time.
        if (DataStorage.isSevenInstrctionEnabled())
        {
            EnableInstrction();
        }
        else 
        {
            Time.timeScale = 1f;
        }
    }

    void SetTrail()
    {
        // Non-pro players only: bumps the per-level play count stored under g.keyLevelTrial plus
        // the level number.
        if (!DataStorage.IsProVersion())
        {
            int playTime = PlayerPrefs.GetInt(g.keyLevelTrial + g.level7);
            playTime = playTime + 1;
            PlayerPrefs.SetInt(g.keyLevelTrial + g.level7, playTime);
        }
    }
    
    // Update is called once per frame
    void Update()
    {

        switch (state)
        {

            case 0:
                playButton.interactable = true;
                // Runs once per round setup, including rounds restarted from the pause menu.
                ShowAd();
                cs[0].gameObject.SetActive(true);
                cs[1].gameObject.SetActive(false);

                // Entries below 10 are single-set rounds; two-digit entries split into a tens set
                // for cs[1] and a units set for cs[0], e.g. 37 gives 3 and 7.
                setCircNum = g.s.sets7[g.level7][setCount % setLength];
                debF1 = setCircNum;
                if (setCircNum < 10)
                {
                    setCircNum10 = 0;
                    // The second Init7 argument is the prize flag: never on levels 0 and 1, only
                    // when setCount reaches setPrize on levels 2 and 3, and every round from level
                    // 4 up; Random.Range(2, 4) on ints returns 2 or 3.
                    if (g.level7 <= 1) cs[0].Init7(setCircNum, false);
                    else if (g.level7 <= 3)
                    { if (setCount != setPrize) cs[0].Init7(setCircNum, false); else { cs[0].Init7(setCircNum, true); setPrize += UnityEngine.Random.Range(2, 4); } }
                    else { cs[0].Init7(setCircNum, true); setPrize += UnityEngine.Random.Range(2, 4); }
                    state = 1000;

                }
                else
                {
                    setCircNum10 = setCircNum / 10;
                    setCircNum = setCircNum % 10;
                    if (g.level7 <= 1) cs[0].Init7(setCircNum, false);
                    else if (g.level7 <= 3)
                    { if (setCount != setPrize) cs[0].Init7(setCircNum, false); else { cs[0].Init7(setCircNum, true); setPrize += UnityEngine.Random.Range(2, 4); } }
                    else { cs[0].Init7(setCircNum, true); setPrize += UnityEngine.Random.Range(2, 4); }

                    // cs[1] is activated only long enough to initialise, then hidden until the
                    // player switches to it with the Next button.
                    cs[1].gameObject.SetActive(true);
                    cs[1].Init7(setCircNum10, false);
                    cs[1].gameObject.SetActive(false);
                    obNext.SetActive(true);
                    tbNext.text = "set 1";
                    state = 11000;

                }



                break;
            case 1000:
                // Shows whole seconds rounded up, e.g. t0 = 4.3 shows 5; the clock runs only in
                // this state, so time spent guessing or in popups is not charged.
                t0 -= Time.deltaTime;
                if (t0 > 0)
                {
                    tTime.text = ((int)t0 + 1).ToString();
                }
                else
                {
                    // Running out of level time ends the level through the success panel, whose
                    // OnSuccess moves to the next level.
                    oSuccess.SetActive(true);
                    oSuccess_text.gameObject.SetActive(true);
                    if (g.level7save == 6 && g.coin7 >= 2000)
                    {
                        oSuccess_text.text = LocalizationText.GetText("Continue to play to get more points and stay on top!");
                    }
                    else
                    {
                        oSuccess_text.text = "Time Up.!!!";
                    }

                    facebookShareButton.SetActive(false);
                    facebookLikeButton.SetActive(false);
                    leaderboardButton.SetActive(false);


                    g.PopUpBlock = true;



                    sFile.SaveOptions();
                    state = 100000;
                }
                break;

            case 2000:
                // Reaching zero counts as a late answer; state is set before Late, which sets the
                // same value.
                t1 -= Time.deltaTime;
                if (t1 > 0)
                {
                    tTimeGuess.text = ((int)t1 + 1).ToString();
                }
                else
                {
                    a.s.Stop(SOUNDS.heart);
                    a.s.UnPause(SOUNDS.gameMusic);
                    tTimeGuess.text = "0";

                    state = 100000;
                    Late();
                }
                break;



            case 4000:

                break;
            case 5000:

                break;
            case 6000:

                break;
            // Reached from OnError and OnGood: moves to the next entry in the set list and re-runs
            // round setup.
            case 7000:
                setCount++;
                tTimeGuess.text = "0";
                state = 0;
                break;



            // Two-set version of state 1000, with a different closing message and the share
            // buttons left as they are.
            case 11000:
                t0 -= Time.deltaTime;
                if (t0 > 0)
                {
                    tTime.text = ((int)t0 + 1).ToString();
                }
                else
                {
                    oSuccess.SetActive(true);
                    oSuccess_text.gameObject.SetActive(true);
                    if (g.level7save == 6 && g.coin7 >= 2000)
                    {
                        oSuccess_text.text = LocalizationText.GetText("Continue to play to get more points and stay on top!");
                    }
                    else
                    {
                        oSuccess_text.text = LocalizationText.GetText("All Right !! Congratulations !!");
                    }
                    g.PopUpBlock = true;
                    sFile.SaveOptions();
                    state = 100000;
                }
                break;
            case 12000:
                // Guess clock for the first of two sets; Success moves to 13000 without resetting
                // t1, so both sets share one guess budget.
                t1 -= Time.deltaTime;
                if (t1 > 0)
                {
                    tTimeGuess.text = ((int)t1 + 1).ToString();
                }
                else
                {
                    a.s.Stop(SOUNDS.heart);
                    a.s.UnPause(SOUNDS.gameMusic);
                    tTimeGuess.text = "0";

                    state = 100000;
                    Late();
                }
                break;
                
            case 13000:
                t1 -= Time.deltaTime;
                if (t1 > 0)
                {
                    tTimeGuess.text = ((int)t1 + 1).ToString();
                }
                else
                {
                    a.s.Stop(SOUNDS.heart);
                    a.s.UnPause(SOUNDS.gameMusic);
                    tTimeGuess.text = "0";

                    state = 100000;
                    Late();
                }
                break;


        }
    }

    /// <summary>
    /// Parks state at 200000, which no Update case handles, so both clocks stop until OnBackButton.
    /// </summary>
    public void OnMenu()
    {
        if (!g.PopUpBlock)
        {
            a.s.Pause(SOUNDS.heart);
            a.s.Play(SOUNDS.click);
            oPopMenu.SetActive(true);
            g.PopUpBlock = true;
            state = 200000;
        }
    }

    /// <summary>
    /// After the third error or late answer the game-over popup stays up; otherwise the next set
    /// starts through state 7000.
    /// </summary>
    public void OnError()
    {
        playButton.interactable = true;
        if (errorCount >= 3)
        {
            videoButton.SetActive(true);
            oError.SetActive(false);
            oPopOver.SetActive(true);
            state = 100000;
        }
        else
        {
            videoButton.SetActive(false);
            oError.SetActive(false);
            g.PopUpBlock = false;
            state = 7000;
        }
    }

    public void OnCompleterOk()
    {
        completerPopup.SetActive(false);
    }

    /// <summary>
    /// Moves to the next level index, capped at 6, and unlocks it only if it is above the saved
    /// level and the coins reach its opening cost; unlocking resets coin7 to 0 before the sevens
    /// menu loads.
    /// </summary>
    public void OnSuccess()
    {
        Debug.Log("on success");
        oSuccess.SetActive(false);
        oSuccess_text.gameObject.SetActive(false);
        g.PopUpBlock = false;
        g.level7++;
        if (g.level7 > 6)
        {
            g.level7 = 6;
        }

        if (g.level7save < g.level7 && g.s.coins7ForOpen[g.level7] <= g.coin7)
        {
            g.level7save = g.level7;
            g.coin7 = 0;
            sFile.SaveOptions();
        }

        Application.LoadLevel("Sc_Menu7");
    }

    /// <summary>
    /// Marks the cup as earned so Success's cup check does not pass again, and sends the coin total
    /// to the leaderboard.
    /// </summary>
    private void DisplatTrophy()
    {
        DataStorage.SetSevenCupAchieved(true); 
        sFile.SaveOptions();
        state = 100000;
        completerPopup.SetActive(true);
        SharkLeaderBoard.instance.Post_Achievements_Sevenscup(g.coin7);
    }

    public void Success()
    {
        playButton.interactable = true;
        int _point70 = 0;
        int _point71 = 0;
        int _coin7 = g.s.coins7[g.level7];

        // Perfect needs at least half the guess budget left: with 3 and 7 circles the budget is 10
        // s, so t1 = 6 scores points7[level*2+1] and t1 = 4 scores points7[level*2].
        if (t1 >= 0.5f * (setCircNum + setCircNum10))
        {
            _point71 = g.s.points7[(g.level7 * 2 + 1)];
            tPopGood.text =LocalizationText.GetText("Perfect");
            tPopGoodPoints.text = _point71.ToString();
        }
        else
        {
            _point70 = g.s.points7[(g.level7 * 2)];
            tPopGood.text = LocalizationText.GetText("Good Job");
            tPopGoodPoints.text = _point70.ToString();
        }
        g.point7 += _point70 + _point71;

        // Coins are earned only on the highest unlocked level; each correct set adds twice the
        // level's coin value.
        if (g.level7save == g.level7)
        {
            g.coin7 += _coin7 * 2;
        }
        // First of two sets answered: show the second set and keep the guess clock running; points
        // and coins for the first set are already added.
        if (state == 12000)
        {
            cs[0].gameObject.SetActive(false);
            cs[1].gameObject.SetActive(true);
            state = 13000;
        }
        else if (g.s.coins7ForOpen[g.level7save + 1] <= g.coin7 && !DataStorage.IsSevenCupAchieved())
        {

            tPoints.text = LocalizationText.GetText("Points") + " : " + g.point7.ToString();
            tCoins.text = LocalizationText.GetText("Coins") + " : " + g.coin7.ToString();
            a.s.Stop(SOUNDS.heart);
            UpdateLevel();
        }
        else
        {
            a.s.Stop(SOUNDS.heart);
            a.s.UnPause(SOUNDS.gameMusic);
            if (isInvisible && !DataStorage.isInvisibleBubblePopUpShown())
            {
                OnInvisibleBubbleInstrction();
            }
            else
            {
                oPopGood.SetActive(true);
            }
           
            g.PopUpBlock = true;
            sFile.SaveOptions();
            tPoints.text = LocalizationText.GetText("Points") + " : " + g.point7.ToString();
            tCoins.text =  LocalizationText.GetText("Coins") + " : " + g.coin7.ToString();
            Debug.Log("success");
            state = 100000;
        }
        // Checked after every branch, so the cup popup can open over the others once level 6 is
        // saved and coin7 reaches 2000.
        if (g.level7save == 6 && g.coin7 >= 2000 && !DataStorage.IsSevenCupAchieved())
        {
            a.s.Stop(SOUNDS.heart);
            DisplatTrophy();
        }
        isShowPrise = true;
    }

    /// <summary>
    /// Only shows the unlock panel; the saved level changes when the player confirms through
    /// OnSuccess.
    /// </summary>
    void UpdateLevel()
    {
        oSuccess.SetActive(true);
        oSuccess_text.gameObject.SetActive(true);
        if (g.level7save == 6 && g.coin7 >= 2000)
        {
            oSuccess_text.text = LocalizationText.GetText("Continue to play to get more points and stay on top!");
        }
        else
        {
            oSuccess_text.text = LocalizationText.GetText("You have just unlocked the next level !");
        }
       
        g.PopUpBlock = true;
        sFile.SaveOptions();
        state = 100000;
    }

    /// <summary>
    /// Called on a wrong answer; errorCount 1 to 3 picks the message, and OnError decides on game
    /// over when the popup is dismissed.
    /// </summary>
    public void Error()
    {
        playButton.interactable = true;
        a.s.Stop(SOUNDS.heart);
        a.s.UnPause(SOUNDS.gameMusic);
        oError.SetActive(true);
        g.PopUpBlock = true;
        errorCount++;
        tError.text = sError[errorCount - 1];
        videoButton.SetActive(false);
        state = 100000;

    }

    /// <summary>
    /// Counterpart of Error for an expired guess clock; it also calls TimeOff on both sets.
    /// </summary>
    public void Late()
    {
        oError.SetActive(true);
        g.PopUpBlock = true;
        errorCount++;
        tError.text = sLate[errorCount - 1];
        cs[0].TimeOff();
        cs[1].TimeOff();
        state = 100000;
    }

    public void OnGuess()
    {
        // Counted before the block check, so taps made while a popup is open are counted too.
        getProCounter++;
        if (g.PopUpBlock) return;
        playButton.interactable = false;
        a.s.Pause(SOUNDS.gameMusic);
        a.s.Play(SOUNDS.heart, 1 + 0.02f * setCount);
        // The guess budget is one second per circle, e.g. 3 + 7 circles give 10 seconds.
        t1 = setCircNum + setCircNum10;
        obNext.SetActive(false);
        cs[0].gameObject.SetActive(true);
        cs[1].gameObject.SetActive(false);
        // Passes true on every fifth set, when setCount is 4, 9, 14 and so on.
        cs[0].ToGuess7Invisible((setCount + 1) % 5 == 0);
        cs[1].ToGuess7Invisible(false);
        if (setCircNum10 == 0)
        {
            state = 2000;
        }
        else
        {
            state = 12000;
        }

        // The play-button tip appears only on the first guess while its stored flag is set.
        if (DataStorage.isSevenPlayInstrctionEnabled())
        {
            DataStorage.SetSevenPlayInstrctionEnabled(false);
            EnablePlayButtonInstruction();
        }
    }
    public void OnGood()
    {
        oPopGood.SetActive(false);
        g.PopUpBlock = false;
        state = 7000;
    }

    /// <summary>
    /// Swaps which of the two sets is visible and labels the button after the one now shown;
    /// ignored while a popup blocks input.
    /// </summary>
    public void OnNext()
    {
        if (g.PopUpBlock) return;
        if (cs[0].gameObject.activeSelf)
        {
            cs[0].gameObject.SetActive(false);
            cs[1].gameObject.SetActive(true);
            tbNext.text = "set 2";
        }
        else
        {
            cs[0].gameObject.SetActive(true);
            cs[1].gameObject.SetActive(false);
            tbNext.text = "set 1";
        }
    }

    /// <summary>
    /// 1 and 2 add 5 and 10 coins, 3 and 4 add 5 and 10 seconds to the level clock; any other value
    /// changes nothing.
    /// </summary>
    public void GetPrize7(int prize_)
    {
        switch (prize_)
        {
            case 1:
                g.coin7 += 5;
                tCoins.text = LocalizationText.GetText("Coins") + " : " + g.coin7.ToString();
                break;
            case 2:
                g.coin7 += 10;
                tCoins.text = LocalizationText.GetText("Coins") + " : " + g.coin7.ToString();
                break;
            case 3:
                t0 += 5;
                tTime.text = ((int)t0 + 1).ToString();
                break;
            case 4:
                t0 += 10;
                tTime.text = ((int)t0 + 1).ToString();
                break;
        }
    }

	/// <summary>
	/// Reloads the scene only while the level's play count is below its stored maximum; otherwise
	/// opens the no-trials popup, from which a rewarded video can be started.
	/// </summary>
	public void OnGameOverRetry()
	{
		g.PopUpBlock = false;
        int playTime = PlayerPrefs.GetInt(g.keyLevelTrial + g.level7);
        int playTimeMax = PlayerPrefs.GetInt(g.keyLevelTrialMax + g.level7);
        if (playTime < playTimeMax)
		{
			Application.LoadLevel("Sc_Play7");
		}
		else
		{
			noTrailPop.SetActive(true);
		}
	}
		
	public void OnGameOverMainMenu()
	{
        g.PopUpBlock = false;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Returns to round setup, which rebuilds the current set for the same setCount and runs ShowAd
    /// again; t0 keeps its remaining value.
    /// </summary>
    public void OnBackButton()
    {
        if (state == 200000)
        {
            oPopMenu.SetActive(false);
            g.PopUpBlock = false;
            cs[0].counting = false;
            state = 0;
        }
    }

    public void OnNotrialOk()
    {
        noTrailPop.SetActive(false);
    }

    public void OnNotrialVideo()
    {
        noTrailPop.SetActive(false);
        adHandler.ShowRewardBasedVideo();
    }

    /// <summary>
    /// Raises this level's stored trial limit by 3.
    /// </summary>
    public void OnResetTrail()
    {
        int playTime = PlayerPrefs.GetInt(g.keyLevelTrialMax + g.level7);
        playTime += 3;
        PlayerPrefs.SetInt(g.keyLevelTrialMax + g.level7, playTime);
    }

    public void OnInstructionClose()
    {
        confirmPanel.SetActive(true);
    }

    /// <summary>
    /// Turns the walkthrough off; time stays paused until OnReEnableOk.
    /// </summary>
    public void OnConfirmYes()
    {
        confirmPanel.SetActive(false);
        rememberInstruction.SetActive(false);
        reEnableInstruction.SetActive(true);
        DataStorage.SetSevenInstrctionEnabled(false);
    }

    public void OnReEnableOk()
    {
        Time.timeScale = 1f;
        reEnableInstruction.SetActive(false);
        instrctionPanel.SetActive(false);
        // Same level-index-4 check as OnEnable, so the tip still appears when the walkthrough is
        // closed early.
        if (g.level7 == 4 && DataStorage.isSevenLevel5InstrctionEnabled())
        {
            DataStorage.SetSevenLevel5InstrctionEnabled(false);
            EnableLevel5Instruction();
        }
    }

    public void OnConfirmNo()
    {
        confirmPanel.SetActive(false);
    }

    private void ShowAd()
    {
        // The stored counter rises once per round setup and shows an interstitial when it reaches
        // adFrequency, e.g. on the tenth setup, then restarts at 0; on level index 0 it keeps
        // rising, so the first setup on a later level can show one.
        if (!DataStorage.IsProVersion())
        {
            adCounter = DataStorage.GetAdSevenCounter();
            adCounter++;
            Debug.Log("Show ad called : " + adCounter +"Ad Frequency : "+adFrequency+" Level : " + g.level7);
            if (adCounter >= adFrequency && g.level7 > 0)
            {
                Debug.Log("Ad shown");
                adHandler.ShowInterstitial();
                adCounter = 0;
                DataStorage.SetAdSevenCounter(adCounter);
            }
            else
            {
                DataStorage.SetAdSevenCounter(adCounter);
            }
        }
    }

    private void SetAdFrequency()
    {
        // Alternates adFrequency between 3 and 4; any other value, such as the default 10, becomes
        // 3.
        if (adFrequency == 3)
        {
            adFrequency = 4;
        }
        else
        {
            adFrequency = 3;
        }
    }

    /// <summary>
    /// Keeps a stored counter separate from ShowAd's and shows an interstitial when it equals
    /// adFrequency.
    /// </summary>
    private void ShowPlayAd()
    {
        adCounter = DataStorage.GetAdSevenPlayCounter();
        adCounter++;
        if (adCounter == adFrequency)
        {
            adHandler.ShowInterstitial();
            adCounter = 0;
        }
        DataStorage.SetAdSevenPlayCounter(adCounter);
    }

    public void OnAnnoyingAdsOk()
    {
        annoyingAdsPop.SetActive(false);
        getProPop.SetActive(true);
    }

    /// <summary>
    /// Resumes time and restarts the heart sound with the same set-based argument OnGuess uses.
    /// </summary>
    public void OnMayBeLater()
    {
        a.s.Play(SOUNDS.heart, 1 + 0.02f * setCount);
        Time.timeScale = 1;
        getProPop.SetActive(false);
    }

    public void OnGetItNow()
    {
        Time.timeScale = 1;
        a.s.Play(SOUNDS.heart, 1 + 0.02f * setCount);
        getProPop.SetActive(false);
    }

    public void OnSubscribeToPro()
    {
        inAppPanel.SetActive(true);
    }

    public void OnInAppClose()
    {
        inAppPanel.SetActive(false);
    }
}
