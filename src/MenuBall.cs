using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ball of the standard menu: its level number, lock and stars; a tap opens the level.
/// </summary>
public class MenuBall : MonoBehaviour
{
	public int level;

	public Text tNum;

	public GameObject oLock;

	public GameObject[] stars;

	public void Init(int level_)
	{
		level = level_;
		tNum.text = level_.ToString();
		oLock.SetActive(level_ > DataStorage.GetUnlockedLastLevel());
		// Stars won on the level, 0 to 3, as Sc_Play.CalculateStar stores them.
		int s = PlayerPrefs.GetInt(g.keyLevelStar + level_);
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(i < s);
		}
	}

	public void OnBall()
	{
		a.s.Play(SOUNDS.click);
		if (level <= DataStorage.GetUnlockedLastLevel())
		{
			DataStorage.SetIsCustomLevel(0);
			g.testing = false;
			// Levels 1-25 are round 1, 26-58 round 2 and 59-100 round 3, each mode with round + 2
			// levels and mode 9 the rest; e.g. level 58 gives 32 / 4 + 1 = mode 9 and 32 % 4 + 1 =
			// level 1.
			int i = level - 1;
			g.round = 1;
			if (level > 58)
			{
				g.round = 3;
				i = level - 59;
			}
			else if (level > 25)
			{
				g.round = 2;
				i = level - 26;
			}
			g.mode = i / (g.round + 2) + 1;
			g.level = i % (g.round + 2) + 1;
			// Sc_Play.Start adds one.
			g.currentStdLevel = level - 1;
			Application.LoadLevel("Sc_Play");
		}
	}
}
