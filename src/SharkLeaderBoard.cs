/*
 * Bridges the game's saved progress to Google Play Games leaderboards and achievements through
 * Unity's Social API. Start activates the platform and publishes this component as the static
 * instance. Each successful sign-in replays every stored total: achievement progress from
 * PlayerPrefs, DataStorage and g's static sevens fields, then leaderboard scores. A sign-in can
 * come from LoginForLeaderBoard or from ShowLeaderBoard and ShowAchievements, which sign in before
 * opening the platform UI. Every report is asynchronous. Score callbacks ignore the result, and
 * achievement callbacks bump a stored completion counter on success.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
public class SharkLeaderBoard :MonoBehaviour{

    private const float FontSizeMult = 0.05f;
    /// <summary>
    /// Set in Start, so it is null until this component's Start has run; SubmitAchievementsData
    /// calls through it.
    /// </summary>
    public static SharkLeaderBoard instance;
    private bool mWaitingForAuth;
    public int HighScore;
    public string LeaderBoardId;

    [Header("standard mode played")]
    public string[] achievements_playStandardMode;
    /// <summary>
    /// Threshold for the id at the same index in the array above. Every threshold group below
    /// follows this pairing. Each value array must be at least as long as its id array and hold no
    /// zero, because the Post_Achievements_ methods divide by it.
    /// </summary>
    public int[] achievements_playStandardMode_value;
    [Header("standard level  finished")]
    public string[] achievements_stdLevelFinished;
    public int[] achievements_stdLevelFinished_value;
    [Header("standard mode stars earned")]
    public string[] achievements_earnStars;
    public int[] achievements_earnStars_value;
    [Header("seven level unlocked")]
    public string[] achievements_sevenLevelUnlock;
    public int[] achievements_sevenLevelUnlock_value;
    [Header("seven points earned")]
    public string[] achievements_earnPoints;
    public int[] achievements_earnPoints_value;
    [Header("Custom Mode")]
    public string achievements_customLevel;
    public int achievements_customLevel_value;
    [Header("Seven's cup")]
    public string achievements_sevenscup;
    public int achievements_sevenscup_value;
    [Header("Standard All 3 stars")]
    public string achievements_std3star;
    public int achievements_std3star_value;

    public GameObject signoutPanel;
    public GameObject settingPanel;
    public Text signOutText;

    private string mStatusText = "Ready.";
    /// <summary>
    /// The four leaderboard ids are copied from GPGSIds when the component is constructed and are
    /// used by the post methods below.
    /// </summary>
    string reportNoOnStars = GPGSIds.leaderboard_collected_star;
    string reportModePlayed = GPGSIds.leaderboard_standard_mode_played;
    string reportSevenLevelCompleted = GPGSIds.leaderboard_completed_7s_levels;
    string reportSevenPoints = GPGSIds.leaderboard_collected_7s_points;

    string ach_reportstandardModePlayed_50 = GPGSIds.achievement_standard_mode_50_times;
    string ach_reportstandardModePlayed_100 = "\t" + GPGSIds.achievement_standrad_mode_100_times;
    string ach_reportstandardModePlayed_500 = GPGSIds.achievement_standrad_mode_500_times;
    string ach_reportstandardModePlayed_1000 = GPGSIds.achievement_standrad_mode_1000_times;

    string ach_finish_level_42 = GPGSIds.achievement_finish_level_42;
    // Use this for initialization

    void Awake() {
    }
    void Start () {
        instance = this;
        // Activation makes PlayGamesPlatform the Social.Active implementation, which the Social
        // calls here and the SignOut cast rely on.
        GooglePlayGames.PlayGamesPlatform.Activate();
        // Only logs and clears the stored sign-in flag; no authentication starts here.
        if(DataStorage.IsEnableSignIn())
        {
            Debug.Log("Log in for leaderboard called");
            DataStorage.SetEnableSignIn(false);
        }
    }

    public void LoginForLeaderBoard()
    {
        // Skips the request when a user is already signed in, so no resubmission happens in that
        // case.
        if (!Social.localUser.authenticated)
        {
            this.mWaitingForAuth=true;
            this.mStatusText = "Authenticating...";
            CheckAuthenticated();
        }
    }
    public void CheckAuthenticated(System.Action onAuthenticated = null)
    {
        // The callback runs later. On success every locally stored total is pushed again,
        // achievements before leaderboards, so play done while signed out reaches the platform,
        // and then onAuthenticated runs.
        Social.localUser.Authenticate((bool success) => {
            this.mWaitingForAuth = false;
            this.mStatusText=success ? "Successfully authenticated" : "Authentication failed.";
            if (success)
            {
                Debug.Log("login success");
                SubmitAchievementsData();
                SubmitLeaderBoardData();
                if (onAuthenticated != null)
                {
                    onAuthenticated();
                }
            }
            else
            {
                Debug.Log("login failed");
            }


        });
    }

    public void ShowLeaderBoard()
    {
       
            // Authenticates on every call, even when already signed in. Each opening of the board
            // therefore first starts resubmitting all stored data, and nothing opens if sign-in
            // fails.
            CheckAuthenticated(Social.ShowLeaderboardUI);
        

    }

    public void ShowAchievements()
    {
        CheckAuthenticated(Social.ShowAchievementsUI);
        
    }


    public void postNoofStars(int stars)
    {
        // Reports the raw value as the score; the callback ignores success and failure alike, as
        // in the three methods below.
        Social.ReportScore(stars, reportNoOnStars, (bool success) => {
            if (success)
            {
            }
        });
    }
    public void postNoofModePlayed(int mode)
    {
        Social.ReportScore(mode, reportModePlayed, (bool success) => {
        if (success)
            {

            }
        });
    }
    public void postSevenLevelCompleted(int level)
    {
        Social.ReportScore(level, reportSevenLevelCompleted, (bool success) => {
        if (success)
            {

            }
        });
    }
    public void postSevenPints(int points)
    {
        Social.ReportScore(points, reportSevenPoints, (bool success) => {
        if (success)
            {

            }
        });
    }

    // achievements related to standard Mode played
    public void Post_Achievements_StandardModePlayed(int times)
    {
        for(int i=0;i< achievements_playStandardMode.Length;i++)
        {
            // Progress uses integer division before scaling, so it is only 0 or a multiple of 100.
            // With 73 plays, a threshold of 50 gives 73/50 = 1, so 100, and a threshold of 100
            // gives 0. A zero threshold throws DivideByZeroException.
            Social.ReportProgress(achievements_playStandardMode[i], ((times/achievements_playStandardMode_value[i]))*100, (bool success) => {
                if (success)
                {
                    // Runs for each successful report whatever progress was sent, so one
                    // submission of N ids can add up to N. The same pattern repeats in every
                    // Post_Achievements_ method.
                    int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                    achievementscompelt++;
                    DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
                }
            });
        }
    }
    // achievements related to levels finished
    public void Post_Achievements_LevelsFinished(int levels)
    {
        for (int i = 0; i < achievements_stdLevelFinished.Length; i++)
        {
            Social.ReportProgress(achievements_stdLevelFinished[i], ((levels / achievements_stdLevelFinished_value[i])) * 100, (bool success) => {
                if (success)
                {
                    int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                    achievementscompelt++;
                    DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
                }
            });
        }

    }
    // achievements related to earned stars
    public void Post_Achievements_StarsEarned(int stars)
    {
        for (int i = 0; i < achievements_earnStars.Length; i++)
        {
            Social.ReportProgress(achievements_earnStars[i], ((stars / achievements_earnStars_value[i])) * 100, (bool success) => {
                if (success)
                {
                    int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                    achievementscompelt++;
                    DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
                }
            });
        }
    }

    // achievement related to seven level unlocked
    public void Post_Achievements_SevelLevelUnlocked(int level)
    {
        for (int i = 0; i < achievements_sevenLevelUnlock.Length; i++)
        {
            Social.ReportProgress(achievements_sevenLevelUnlock[i], ((level / achievements_sevenLevelUnlock_value[i])) * 100, (bool success) => {
                if (success)
                {
                    int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                    achievementscompelt++;
                    DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
                }
            });
        }
    }

    public void Post_Achievements_SevelPointsEarned(int points)
    {
        for (int i = 0; i < achievements_earnPoints.Length; i++)
        {
            Social.ReportProgress(achievements_earnPoints[i], ((points / achievements_earnPoints_value[i])) * 100, (bool success) => {
                if (success)
                {
                    int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                    achievementscompelt++;
                    DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
                }
            });
        }
    }

    public void Post_Achievements_CustomLevel(int levels)
    {
            // Single-id form of the same calculation. With achievements_customLevel_value 3, the
            // fixed argument 3 from SubmitAchievementsData gives 3/3*100 = 100, while any value
            // above 3 gives 0.
            Social.ReportProgress(achievements_customLevel, ((levels / achievements_customLevel_value)) * 100, (bool success) => {
                if (success)
                {
                    int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                    achievementscompelt++;
                    DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
                }
            });
        
    }

    public void Post_Achievements_Sevenscup(int points)
    {
        Social.ReportProgress(achievements_sevenscup, ((points / achievements_sevenscup_value)) * 100, (bool success) => {
            if (success)
            {
                int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                achievementscompelt++;
                DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
            }
        });
    }

    public void Post_Achievements_std3star(int levels)
    {
        Social.ReportProgress(achievements_std3star, ((levels / achievements_std3star_value)) * 100, (bool success) => {
            if (success)
            {
                int achievementscompelt = DataStorage.GetAchievementsCompletedCounter();
                achievementscompelt++;
                DataStorage.SetAchievementsCompletedCounter(achievementscompelt);
            }
        });
    }

    

    public void OnSignOut()
    {
        settingPanel.SetActive(false);
        signoutPanel.SetActive(true);


        string text;
        // The cast in the signed-in branch needs Social.Active to be the Play Games platform that
        // Start activated.
        if (Social.localUser.authenticated)
        {
            text = "you have successfully sign out !";
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();

        }
        else
        {
            text = "you are not logged in !";
        }
        this.signOutText.text = text;


    }

    /// <summary>
    /// Missing PlayerPrefs keys read as 0, so a player with no saved stars or plays posts a score
    /// of 0.
    /// </summary>
    private void SubmitLeaderBoardData() {
        // leaderboard related to collected Star
        postNoofStars(PlayerPrefs.GetInt("TotalStars"));
        // leaderboard related to standard Mode played
        postNoofModePlayed(PlayerPrefs.GetInt(g.keyStandardMode));
        // leaderboard related to seven level completed
        postSevenLevelCompleted(g.level7save);
        // leaderboard related to seven points earned
        postSevenPints(g.point7);
        
    }

    /// <summary>
    /// Seven-level unlock progress is fed g.level7save + 1: with level7save 3 and a threshold of 4,
    /// that gives 4/4*100 = 100. The cup and custom achievements are reported only when DataStorage
    /// says they were reached.
    /// </summary>
    private void SubmitAchievementsData() {
        // achievements related to standard mode played
        Post_Achievements_StandardModePlayed(PlayerPrefs.GetInt(g.keyStandardMode));
        //achievements related to levels finished
        Post_Achievements_LevelsFinished(DataStorage.GetUnlockedLastLevel());
        //achievements related to earned stars
        Post_Achievements_StarsEarned(PlayerPrefs.GetInt("TotalStars"));

        // achievement related to seven level unlocked
        Post_Achievements_SevelLevelUnlocked(g.level7save+1);
        // achievement related to seven points earned
        Post_Achievements_SevelPointsEarned(g.point7);
        // Cup progress is computed from g.coin7, not g.point7, divided by
        // achievements_sevenscup_value.
        if (DataStorage.GetSevenCupAchieved())
        {
            Post_Achievements_Sevenscup(g.coin7);
        }
        
        if (DataStorage.GetCustom3LevelAchieved())
        {
            // Goes through the static instance, which is the component whose Start ran last,
            // rather than this.
            instance.Post_Achievements_CustomLevel(3);
        }
    }
}
