using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A set's extra bubble: in standard play the priority bubble, tapped before the numbers; in
/// Seven's mode the prize bubble.
/// </summary>
public class QuadMy : MonoBehaviour
{
	public int prize;

	public GameObject oButton;

	public Image im;

	public Sprite[] txr;

	public CircleSet cs;

	public void ToStart()
	{
		gameObject.SetActive(true);
		oButton.SetActive(false);
		Sc_Play.s.isProrityTaped = false;
	}

	public void ToStart7()
	{
		// The int Range excludes its upper bound, so the prize runs from 1 to 4: 5 coins, 10 coins,
		// 5 s and 10 s.
		prize = UnityEngine.Random.Range(1, 5);
		im.overrideSprite = txr[prize - 1];
		gameObject.SetActive(true);
		oButton.SetActive(false);
	}

	public void ToSleep()
	{
		gameObject.SetActive(false);
	}

	public void PushOn()
	{
		oButton.SetActive(true);
	}

	public void PushOn7()
	{
		oButton.SetActive(true);
	}

	public void OnPush()
	{
		if (!g.PopUpBlock)
		{
			if (Application.loadedLevelName == "Sc_Play")
			{
				Sc_Play.s.isProrityTaped = true;
				// Counting takes a negative number as no mistake; like a number's cover, this one
				// opens only while counting.
				if (cs.Counting(-1))
				{
					oButton.SetActive(false);
				}
			}
			else
			{
				a.s.Play(SOUNDS.click);
				Sc_Play7.s.GetPrize7(prize);
				// Prize 0 has no case in GetPrize7, so the prize is given once.
				prize = 0;
				ToSleep();
			}
		}
	}
}
