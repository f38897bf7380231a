/*
 * Persistent game-state singleton. The first instance survives scene loads, sets the save path and
 * loads options.sav through sFile, or saves defaults and flags a first launch. It also derives the
 * layout width wRel, while later instances destroy themselves and their splash. Most game state
 * lives in static fields that other classes read and write directly. Start raises the two popup
 * counters stored through DataStorage by one, and Update removes the splash after 3 s and quits on
 * Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class g : MonoBehaviour {

	public string debS;
	public static string path;
	public static bool FirstLaunch;
	public static bool PopUpBlock;
	public static g s;
	public static bool testing;
	public int[] debI=new int[3];

	public static float dist2=62500f;
	public static float T0=1f;
	public static float T7=60f;
	public static int round;
	public static int mode;
	public static int level;
	public static int quad;
	/// <summary>
	/// Defaults written to options.sav on first launch and replaced by the file's contents on later
	/// launches.
	/// </summary>
	public static int roundG=1;
	public static int modeG=1;
	public static int levelG=1;
	public static int quadG=84;
	public static int roundT=1;
	public static int modeT=1;
	public static int levelT=1;
	public static int quadT=84;
	public static int point7;
	public static int currentCoin7;
	public static int coin7;
	
	public int ModeCurIndex;
	public static int level7;
	public static int level7save;
	public static int set7;
	public static int setId;
	public static int currentSet;
	public float[] DT=new float[]{1f, 1f, 0.7f, 0.5f};
	public int[][] sets7=new int[][]
	{
		new int[]{3,4},
			new int[]{4,5},
			new int[]{5,6},
			new int[]{6,7},
			new int[]{7,33},
			new int[]{33,44},
			new int[]{44,44,44,55}
	};
	
	public int[] points7=new int[]{
		5,10,10,20,20,40,40,80,80,160,160,320,320,640
	};
	
	public int[] coins7=new int[]{
		1,2,2,4,4,8,8,8,8,16,16,16,16,16
	};


    public int[] coins7ForOpen = new int[] {
        0,250,750,1000,1100,1200,1500,2000
    };

    /// <summary>
    /// Stored key strings; renaming one loses values already saved under the old name.
    /// keyLevelTrial's value is spelled LevelTrail.
    /// </summary>
    public static string keyLevelStar="LevelStar";
    public static string keyLevelTrial = "LevelTrail";
    public static string keyLevelTrialMax = "LevelTrailMax";
    public static string keyStandardMode = "standardMode";


    public static Vector2 sq;
	public static float wRel ;
	public GameObject oSplash;
    internal static bool allowPopup = true;
    // For playing custom mode
    public static int customLevelBallons;
    public static float customLevelTapTime;
    public static float customLevelWaitTime;

    //For playing double mode
    public static int doubleBallons;
    public static int doubleTapTime;
    public static int doubleWaitTime;

    public static int editLevelId;
    public static bool isEditLevel;

    // for standard mode
    public static bool isStanderdModeTrue =false;
    public static int currentStdLevel;
    public static int currentCount;

	void Awake () {
		if (s!=null) {
			Destroy(gameObject);
			Destroy(oSplash);
		} else {

			s=this;
			DontDestroyOnLoad(transform.gameObject);
			// path must be set before LoadOptions and SaveOptions, which build the file name from
			// it.
			debS = path = Application.persistentDataPath+"/";
			if (sFile.LoadOptions()) {
				FirstLaunch=false;
			} else {
				FirstLaunch=true;
				sFile.SaveOptions();
			}
			
			// Width for a virtual height of 900 at the screen's aspect ratio, capped at 1600. A
			// 1280×1024 screen gives 1125, 1920×1080 gives 1600, and 2400×1080 gives 2000, which
			// is capped to 1600. sq.x is half the width minus 200, for example 600 at 1600.
			wRel = 900f*Screen.width/Screen.height;
			if (wRel>1600f) wRel=1600;
			sq.x=((0.5f *wRel) - (4.0f*50f));
			sq.y=300f;

		}
	}
	
	// Use this for initialization
	void Start () {
        this.SetPopupCounters();
		debI[0]=level7;
		debI[1]=level7save;
	}
	
	// Update is called once per frame
	void Update () {

		
		if (oSplash!=null && Time.time>3) {
			Destroy(oSplash);
		}
		if (Input.GetKey("escape"))
			Application.Quit();

		
	}


    private void SetPopupCounters() {
        int counterForAdPop = DataStorage.GetAdPopCounter();
        int playSomeothermodeCount = DataStorage.GetPlayOtherModeCounter();

        counterForAdPop = counterForAdPop + 1;
        playSomeothermodeCount = playSomeothermodeCount + 1;

        DataStorage.SetAdPopCounter(counterForAdPop);
        DataStorage.SetPlayOtherModeCounter(playSomeothermodeCount);
    }
}
