/*
 * Drives a custom-level editor panel. Six integer settings (remember time, tap time and bubble
 * count, each for a single and a double screen) are loaded from DataStorage or set to defaults
 * when the panel is enabled. Up/down button handlers change them within inspector-set ranges, and
 * OnSaveLevelData writes them back under a level id. The double-screen toggle dims its controls
 * and stops changes to the three double values. On first use, an instruction sequence pauses time
 * and moves one page forward on each OK.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomLevelData : MonoBehaviour {

	/// <summary>
	/// Working copies of the level settings; they reach DataStorage only through OnSaveLevelData.
	/// </summary>
	int timeToRememberSec;
	int timeToTapSec;
	int noOfBubbles;
	int doubleScreenBubbles;
	int double_timeToRememberSec;
	int double_timeToTapSec;

	public Text text_timeToRememberSec;
	public Text text_timeToTapSec;
	public Text text_noOfBubbles;
	public Text text_doubleScreenBubbles;
	public Text text_double_timeToRememberSec;
	public Text text_double_timeToTapSec;

	/// <summary>
	/// Inclusive bounds used by every up/down handler: the two time ranges share minTime/maxTime,
	/// and both bubble counts share minBubbles/maxBubbles.
	/// </summary>
	public int minTime;
	public int maxTime;
	public int minBubbles;
	public int maxBubbles;

	public GameObject mainMenuPanel;
	public GameObject customLevelPanel;
	public GameObject customPanel;
	public Toggle isDoubleScreen;
	public GameObject instrcutionPanel;
	public Text instructionText;
	/// <summary>
	/// Counts instruction pages shown; EnableInstrctionPanel increments it before choosing a page,
	/// so it is reset to 0 before the first call.
	/// </summary>
	int instrctionCounter;
	public GameObject levelConfirmPanel;
	public GameObject levelEnablePanel;
	public GameObject levelInstruction;
	public GameObject[] doubleObjects; 
	public GameObject[] doubleObjectTexts; 
	/// <summary>
	/// The six values come from storage when g.isEditLevel is set, otherwise from defaults, and are
	/// then copied into their labels so the display matches the fields.
	/// </summary>
	void OnEnable () {

		OnToggleValueChanged ();
		levelEnablePanel.SetActive (false);
		levelInstruction.SetActive (true);

		if (g.isEditLevel) {
		
			timeToRememberSec=DataStorage.GetCustomLevelRemTime(g.editLevelId,g.setId);
			timeToTapSec=DataStorage.GetCustomLevelTapTime(g.editLevelId,g.setId);
			noOfBubbles=DataStorage.GetCustomLevelBubbles(g.editLevelId,g.setId);
			doubleScreenBubbles=DataStorage.GetCustomLevelDoubleBubbles(g.editLevelId,g.setId);
			double_timeToRememberSec=DataStorage.GetCustomLevelDoubleRemTime(g.editLevelId,g.setId);
			double_timeToTapSec=DataStorage.GetCustomLevelDoubleTapTime(g.editLevelId,g.setId);
			int doubleStatus=DataStorage.GetIsCustomLevelDouble(g.editLevelId,g.setId);
			// Storage keeps the double-screen flag as an int, 1 for on and anything else read as
			// off, matching the 1/0 that OnSaveLevelData writes.
			if(doubleStatus==1){
				isDoubleScreen.isOn=true;
			}
			else{
				isDoubleScreen.isOn=false;
			}


			print ("edit");
		}
		else {
			// Defaults are not clamped, so a range that excludes 2 shows 2 until the first button
			// press pulls it in.
			timeToRememberSec=timeToTapSec=noOfBubbles=doubleScreenBubbles=double_timeToRememberSec=double_timeToTapSec=2;
			isDoubleScreen.isOn=false;
		}

		text_timeToRememberSec.text = timeToRememberSec.ToString ();
		text_timeToTapSec.text = timeToTapSec.ToString ();
		text_noOfBubbles.text = noOfBubbles.ToString ();
		text_doubleScreenBubbles.text = doubleScreenBubbles.ToString ();
		text_double_timeToRememberSec.text = double_timeToRememberSec.ToString ();
		text_double_timeToTapSec.text = double_timeToTapSec.ToString ();

		if (DataStorage.isCustomInstrctionEnabled ()) {
			instrctionCounter = 0;
			// Setting the time scale to zero pauses time-driven play while the instruction pages
			// are open. The last page, or the ok after closing them, sets it back to 1.
			Time.timeScale = 0;
			EnableInstrctionPanel ();
		}
	}
	void Update () 
	{
	}
	/// <summary>
	/// Pages 1 and 2 show localized text; the third call (the second OK) falls to default, which
	/// turns the sequence off in storage and lets time run again.
	/// </summary>
	void EnableInstrctionPanel(){
		instrctionCounter++;
		switch (instrctionCounter) {
		case 1:
			
			instrcutionPanel.SetActive(true);
			instructionText.text=LocalizationText.GetText("Here you can design your own sets of levels!");
			break;
		case 2:
			
			instrcutionPanel.SetActive(true);
			instructionText.text=LocalizationText.GetText("Choose how many bubbles there will be for each Level!");
			break;
		default:
			
			DataStorage.SetCustomInstrctionEnabled(false);
			instrcutionPanel.SetActive(false);
			Time.timeScale=1;
			break;
		}
	}
	public void OnInstrctionOk(){
		EnableInstrctionPanel ();
	}

	/// <summary>
	/// Steps then clamps, so a press at a bound changes nothing: with maxTime 10, 10 becomes 11 and
	/// is clamped back to 10.
	/// </summary>
	public void OnTimetoRememberSecUp(){
		timeToRememberSec++;
		timeToRememberSec = Mathf.Clamp(timeToRememberSec,minTime,maxTime);
		text_timeToRememberSec.text = "" + timeToRememberSec;
	}

	public void OnTimetoRememberSecDown(){
		timeToRememberSec--;
		timeToRememberSec = Mathf.Clamp(timeToRememberSec,minTime,maxTime);
		text_timeToRememberSec.text = "" + timeToRememberSec;
	}

	public void OntimeToTapSecUp(){
		timeToTapSec++;
		timeToTapSec = Mathf.Clamp(timeToTapSec,minTime,maxTime);
		text_timeToTapSec.text = "" + timeToTapSec;
	}

	public void OntimeToTapSecDown(){
		timeToTapSec--;
		timeToTapSec = Mathf.Clamp(timeToTapSec,minTime,maxTime);
		text_timeToTapSec.text = "" + timeToTapSec;
	}

	public void OnnoOfBubblesUp(){
		noOfBubbles++;
		noOfBubbles = Mathf.Clamp(noOfBubbles,minBubbles,maxBubbles);
		text_noOfBubbles.text = "" + noOfBubbles;
	}

	public void OnnoOfBubblesDown(){
		noOfBubbles--;
		noOfBubbles = Mathf.Clamp(noOfBubbles,minBubbles,maxBubbles);
		text_noOfBubbles.text = "" + noOfBubbles;
	}

	/// <summary>
	/// The double-screen values only change while the toggle is on, but all three are still saved
	/// whatever the toggle state.
	/// </summary>
	public void OndoubleScreenBubblesUp(){
		if (isDoubleScreen.isOn) {
			doubleScreenBubbles++;
			doubleScreenBubbles = Mathf.Clamp (doubleScreenBubbles, minBubbles, maxBubbles);
			text_doubleScreenBubbles.text = "" + doubleScreenBubbles;
		}
	}

	public void OndoubleScreenBubblesDown(){
		if (isDoubleScreen.isOn) {
			doubleScreenBubbles--;
			doubleScreenBubbles = Mathf.Clamp (doubleScreenBubbles, minBubbles, maxBubbles);
			text_doubleScreenBubbles.text = "" + doubleScreenBubbles;
		}
	}

	public void Ondouble_timeToRememberSecUp(){
		if (isDoubleScreen.isOn) {
			double_timeToRememberSec++;
			double_timeToRememberSec = Mathf.Clamp (double_timeToRememberSec, minTime, maxTime);
			text_double_timeToRememberSec.text = "" + double_timeToRememberSec;
		}
	}

	public void Ondouble_timeToRememberSecDown(){
		if (isDoubleScreen.isOn) {
			double_timeToRememberSec--;
			double_timeToRememberSec = Mathf.Clamp (double_timeToRememberSec, minTime, maxTime);
			text_double_timeToRememberSec.text = "" + double_timeToRememberSec;
		}
	}

	public void Ondouble_timeToTapSecUp(){
		if (isDoubleScreen.isOn) {
			double_timeToTapSec++;
			double_timeToTapSec = Mathf.Clamp (double_timeToTapSec, minTime, maxTime);
			text_double_timeToTapSec.text = "" + double_timeToTapSec;
		}
	}

	public void Ondouble_timeToTapSecDown(){
		if (isDoubleScreen.isOn) {
			double_timeToTapSec--;
			double_timeToTapSec = Mathf.Clamp (double_timeToTapSec, minTime, maxTime);
			text_double_timeToTapSec.text = "" + double_timeToTapSec;
		}
	}

	/// <summary>
	/// Editing overwrites g.editLevelId; otherwise a new id is taken from the set's stored counter.
	/// All six values are written in both cases.
	/// </summary>
	public void OnSaveLevelData(){
		int levelId;
		if (g.isEditLevel) {
			levelId=g.editLevelId;
		}
		else {
			levelId = DataStorage.GetCustomLevelId (g.setId);
			// Example: a stored counter of 2 gives levelId 3, which is stored back and, being over
			// 2, also posts the achievement.
			levelId++;
			DataStorage.SetCustomLevelId (levelId, g.setId);

			// post achievement from level three
			if(levelId > 2)				
			{
				DataStorage.SetCustom3LevelAchieved(true);
				SharkLeaderBoard.instance.Post_Achievements_CustomLevel(levelId);
			}
		}

		if(isDoubleScreen.isOn){
			DataStorage.SetIsCustomLevelDouble(levelId,1,g.setId);
		}
		else{
			DataStorage.SetIsCustomLevelDouble(levelId,0,g.setId);
		}

		if(!g.isEditLevel){
			DataStorage.SetCustomLevelId(levelId,g.setId);
		}
		DataStorage.SetCustomLevelBubbles (levelId, g.setId, noOfBubbles);
		DataStorage.SetCustomLevelRemTime(levelId, g.setId, timeToRememberSec);
		DataStorage.SetCustomLevelTapTime (levelId, g.setId, timeToTapSec);
		DataStorage.SetCustomLevelDoubleBubbles (levelId, g.setId, doubleScreenBubbles);
		DataStorage.SetCustomLevelDoubleRemTime (levelId, g.setId, double_timeToRememberSec);
		DataStorage.SetCustomLevelDoubleTapTime (levelId, g.setId, double_timeToTapSec);
	
		customPanel.SetActive (true);
		customLevelPanel.SetActive (false);
		// Rebuilds the level list for g.setId after the writes above, so the new or edited level
		// appears in it.
		customPanel.GetComponent<AddNewLevel> ().CreateLevels (g.setId);
	}

	public void OnCustomLevelClose(){
		levelConfirmPanel.SetActive (true);
	}
	/// <summary>
	/// Closing with Yes hides the instruction view, shows the enable panel and turns the
	/// instructions off in storage so they do not show again.
	/// </summary>
	public void OnCustomLevelConfirmYes(){
		levelConfirmPanel.SetActive (false);
		levelEnablePanel.SetActive (true);
		levelInstruction.SetActive (false);
		DataStorage.SetCustomInstrctionEnabled (false);

	}

	/// <summary>
	/// Restores normal time because the paused instruction sequence may have been ended here
	/// instead of by its last page.
	/// </summary>
	public void OnCustomLevelEnableOk(){
		instrcutionPanel.SetActive (false);
		Time.timeScale=1;
	}
	public void OnCustomLevelConfirmNo(){
		levelConfirmPanel.SetActive (false);
	}

	/// <summary>
	/// Alpha 255 shows the double-screen images fully opaque when the toggle is on; 100 dims them
	/// when it is off.
	/// </summary>
	public void OnToggleValueChanged(){
		for (int i = 0; i < doubleObjects.Length; i++) {
			if (isDoubleScreen.isOn) {
				doubleObjects [i].GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			} else {
				doubleObjects [i].GetComponent<Image> ().color = new Color32 (255, 255, 255, 100);
			}
		}
		ChangeTextColor ();
	}

	/// <summary>
	/// Same on/off dimming for the labels: the yellow text keeps alpha 255 when the toggle is on
	/// and drops to 180 when it is off.
	/// </summary>
	public void ChangeTextColor(){
		for (int i = 0; i < doubleObjectTexts.Length; i++) {
			if (isDoubleScreen.isOn) {
				doubleObjectTexts [i].GetComponent<Text> ().color = new Color32 (255, 248, 0, 255);
			}
			else{
				doubleObjectTexts [i].GetComponent<Text> ().color = new Color32 (255, 248, 0, 180);
			}
		}
	}

}
