using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The custom panel: lists the sets and the chosen set's levels, and adds sets and levels.
/// </summary>
public class AddNewLevel : MonoBehaviour
{
	public GameObject oSetRow;

	public GameObject oLevelRow;

	public Transform trSets;

	public Transform trLevels;

	public GameObject customLevelPanel;

	public Text currentSetText;

	private void OnEnable()
	{
		// The chosen set is always one of the list: with no sets the first is made, and a chosen
		// set past the last, as after a delete, falls back to the last.
		if (DataStorage.GetTotalSets() == 0)
		{
			DataStorage.SetTotalSets(1);
		}
		if (g.setId > DataStorage.GetTotalSets())
		{
			g.setId = DataStorage.GetTotalSets();
			DataStorage.SetSelectedSetId(g.setId);
		}
		for (int i = trSets.childCount - 1; i >= 0; i--)
		{
			Destroy(trSets.GetChild(i).gameObject);
		}
		for (int j = 1; j <= DataStorage.GetTotalSets(); j++)
		{
			GameObject go = Instantiate(oSetRow);
			SetController setController = go.GetComponent<SetController>();
			setController.setNo = j;
			setController.customPanel = gameObject;
			setController.currentSetText = currentSetText;
			// The copy's OnEnable ran before setNo was set, so the name is shown here.
			setController.setNameTextMesh.text = DataStorage.GetSatName(j);
			go.transform.SetParent(trSets, false);
		}
		currentSetText.text = DataStorage.GetSatName(g.setId);
		CreateLevels(g.setId);
	}

	public void CreateLevels(int setId)
	{
		for (int i = trLevels.childCount - 1; i >= 0; i--)
		{
			Destroy(trLevels.GetChild(i).gameObject);
		}
		for (int j = 1; j <= DataStorage.GetCustomLevelId(setId); j++)
		{
			GameObject go = Instantiate(oLevelRow);
			CustomLevel customLevel = go.GetComponent<CustomLevel>();
			customLevel.levelId = j;
			customLevel.levelBallons = DataStorage.GetCustomLevelBubbles(j, setId);
			customLevel.levelCustomWaitTime = DataStorage.GetCustomLevelRemTime(j, setId);
			customLevel.levelCustomTapTime = DataStorage.GetCustomLevelTapTime(j, setId);
			customLevel.isDoubleScreen = DataStorage.GetIsCustomLevelDouble(j, setId);
			customLevel.doubleBallons = DataStorage.GetCustomLevelDoubleBubbles(j, setId);
			customLevel.doubleWaitTime = DataStorage.GetCustomLevelDoubleRemTime(j, setId);
			customLevel.doubleTapTime = DataStorage.GetCustomLevelDoubleTapTime(j, setId);
			customLevel.setId = setId;
			customLevel.customLevelPanel = customLevelPanel;
			customLevel.customPanel = gameObject;
			customLevel.addNewLevels = this;
			// The row's first child is its number.
			go.transform.GetChild(0).GetComponent<Text>().text = j.ToString();
			go.transform.SetParent(trLevels, false);
		}
	}

	public void OnAddLevel()
	{
		a.s.Play(SOUNDS.click);
		// A new level, not the one last edited.
		g.isEditLevel = false;
		gameObject.SetActive(false);
		customLevelPanel.SetActive(true);
	}

	public void OnAddSet()
	{
		a.s.Play(SOUNDS.click);
		DataStorage.SetTotalSets(DataStorage.GetTotalSets() + 1);
		g.setId = DataStorage.GetTotalSets();
		DataStorage.SetSelectedSetId(g.setId);
		// Toggling the panel off and on reruns OnEnable so the rows reload.
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	public void OnPlay()
	{
		a.s.Play(SOUNDS.click);
		DataStorage.SetIsCustomLevel(1);
		Application.LoadLevel("Sc_Play");
	}
}
