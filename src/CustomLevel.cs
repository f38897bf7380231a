/*
 * List entry for one stored custom level. Clicking it opens the editor for levelId through g and
 * swaps panels. Deleting it shifts every later level of set g.setId down one slot in DataStorage,
 * then rebuilds the list through AddNewLevel.CreateLevels.
 */
using UnityEngine;

public class CustomLevel : MonoBehaviour
{
	public int levelId;

	public int levelBallons;

	public int levelCustomWaitTime;

	public int levelCustomTapTime;

	public int isDoubleScreen;

	public int doubleBallons;

	public int doubleWaitTime;

	public int doubleTapTime;

	public int setId;

	public GameObject customLevelPanel;

	public GameObject customPanel;

	public AddNewLevel addNewLevels;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnCusttomLevelClicked()
	{
		g.isEditLevel = true;
		g.editLevelId = levelId;
		customPanel.SetActive(false);
		customLevelPanel.SetActive(true);
	}

	public void OnDelete()
	{
		ResetLevels();
	}

	private void ResetLevels()
	{
		Debug.Log(DataStorage.GetCustomLevelId(g.setId));
		// GetCustomLevelId is the highest slot; e.g. with slots up to 4 and levelId 2, slot 2
		// takes 3 and slot 3 takes 4, then slot 4's bubble count is zeroed and the count drops to
		// 3.
		for (int i = levelId; i < DataStorage.GetCustomLevelId(g.setId); i++)
		{
			int next = i + 1;
			DataStorage.SetIsCustomLevelDouble(i, DataStorage.GetIsCustomLevelDouble(next, g.setId), g.setId);
			DataStorage.SetCustomLevelBubbles(i, g.setId, DataStorage.GetCustomLevelBubbles(next, g.setId));
			DataStorage.SetCustomLevelRemTime(i, g.setId, DataStorage.GetCustomLevelRemTime(next, g.setId));
			DataStorage.SetCustomLevelTapTime(i, g.setId, DataStorage.GetCustomLevelTapTime(next, g.setId));
			DataStorage.SetCustomLevelDoubleBubbles(i, g.setId, DataStorage.GetCustomLevelDoubleBubbles(next, g.setId));
			DataStorage.SetCustomLevelDoubleRemTime(i, g.setId, DataStorage.GetCustomLevelDoubleRemTime(next, g.setId));
			DataStorage.SetCustomLevelDoubleTapTime(i, g.setId, DataStorage.GetCustomLevelDoubleTapTime(next, g.setId));
		}
		DataStorage.SetCustomLevelBubbles(DataStorage.GetCustomLevelId(g.setId), g.setId, 0);
		DataStorage.SetCustomLevelId(DataStorage.GetCustomLevelId(g.setId) - 1, g.setId);
		addNewLevels.CreateLevels(g.setId);
	}
}
