/*
 * Backs one row of the custom set list, identified by setNo: it shows and renames the stored set
 * name, selects the set for play, and deletes it. Deleting copies every later set down by one
 * index in DataStorage, then removes the now duplicated last index and refreshes customPanel by
 * toggling it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetController : MonoBehaviour
{
    public Text setNameTextMesh;
    public InputField inputTextBox;
    public Text currentSetSelected, currentSetText;
    public int setNo;
    public GameObject customPanel;

	// Use this for initialization
	void OnEnable () {
        setNameTextMesh.text = DataStorage.GetSatName(setNo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void EditSetName()
    {
        inputTextBox.gameObject.SetActive(true);
    }

    public void SetNewSetName()
    {
        // An empty input keeps the stored name; the labels are refreshed and the box hidden either
        // way.
        if (inputTextBox.text.ToString().Length > 0)
        {
            DataStorage.SetDataSetName(setNo, inputTextBox.text.ToString());
        }
        setNameTextMesh.text = DataStorage.GetSatName(setNo);
        currentSetText.text = DataStorage.GetSatName(setNo);
        inputTextBox.gameObject.SetActive(false);
    }

    public void OnSelectSet()
    {
        a.s.Play(SOUNDS.click);
        // Stores the selection both in g.setId and in DataStorage, then has AddNewLevel rebuild
        // the level list for this set.
        g.setId = setNo;
        DataStorage.SetSelectedSetId(setNo);
        currentSetText.text = DataStorage.GetSatName(setNo);
        customPanel.GetComponent<AddNewLevel>().CreateLevels(setNo);
    }

    /// <summary>
    /// E.g. deleting set 2 of 4 copies set 3 into 2 and set 4 into 3, name, levels, level count and
    /// last played level, then DeleteLastSet clears set 4.
    /// </summary>
    public void ResetSet()
    {
        for (int i = setNo; i < DataStorage.GetTotalSets(); i++)
        {
            DataStorage.SetDataSetName(i,DataStorage.GetSatName(i+1));
            for(int j = 1;j<= DataStorage.GetCustomLevelId(i+1);j++)
            {
                DataStorage.SetIsCustomLevelDouble(j, DataStorage.GetIsCustomLevelDouble(j, i+ 1), i);
                DataStorage.SetCustomLevelBubbles(j, i, DataStorage.GetCustomLevelBubbles(j, (i + 1)));
                DataStorage.SetCustomLevelRemTime(j, i, DataStorage.GetCustomLevelRemTime(j, i + 1));
                DataStorage.SetCustomLevelTapTime(j, i, DataStorage.GetCustomLevelTapTime(j, i + 1));
                DataStorage.SetCustomLevelDoubleBubbles(j, i, DataStorage.GetCustomLevelDoubleBubbles(j, i + 1));
                DataStorage.SetCustomLevelDoubleRemTime(j, i, DataStorage.GetCustomLevelDoubleRemTime(j, i + 1));
                DataStorage.SetCustomLevelDoubleTapTime(j, i, DataStorage.GetCustomLevelDoubleTapTime(j, i + 1));

            }
            DataStorage.SetCustomLevelId(DataStorage.GetCustomLevelId(i + 1), i);
            // Writes 0 bubbles for the level just past the copied count in set i, e.g. level 6
            // when 5 levels were copied.
            DataStorage.SetCustomLevelBubbles(DataStorage.GetCustomLevelId(i) + 1, i, 0);
            DataStorage.SetLastPlayerdLevel(i, DataStorage.GetLastPlayerdLevel(i + 1));
        }
        DeleteLastSet();
    }

    void DeleteLastSet()
    {
        int totalSets = DataStorage.GetTotalSets();
        for (int j = 1; j <= DataStorage.GetCustomLevelId(totalSets); j++)
        {
            DataStorage.DeleteIsCustomLevelDouble(j, totalSets);
            DataStorage.DeleteCustomLevelBubbles(j, totalSets );
            DataStorage.DeleteCustomLevelRemTime(j, totalSets);
            DataStorage.DeleteCustomLevelTapTime(j, totalSets);
            DataStorage.DeleteCustomLevelDoubleBubbles(j, totalSets);
            DataStorage.DeleteCustomLevelDoubleRemTime(j, totalSets);
            DataStorage.DeleteCustomLevelDoubleTapTime(j, totalSets);
        }
        DataStorage.DeleteSatName(totalSets);
        DataStorage.SetLastPlayerdLevel(totalSets, 1);
        DataStorage.SetCustomLevelId(0, totalSets);
        DataStorage.SetTotalSets(DataStorage.GetTotalSets() - 1);
        // Disabling and re-enabling customPanel re-runs OnDisable and OnEnable on it and its
        // active children, so rows built there reflect the new set count.
        customPanel.SetActive(false);
        customPanel.SetActive(true);
    }
}
