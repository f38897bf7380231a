/*
 * Builds a paged grid of 100 level balls and slides it one page per button press. Start sets menu
 * mode, music and canvas width, creates the balls, and starts a slide to the page that holds the
 * last unlocked level. OnRight and OnLeft reuse the same slide state with new endpoints. OnDisable
 * stores the current page.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sc_MenuStandart : MonoBehaviour 
{
	public int debI;

	public int state;
	/// <summary>
	/// Page index from 0 to 4; the panel's target x is -shiftCount * stepI.
	/// </summary>
	public int shiftCount = 0;

	public float stepI  = 0;
	public float stepX  = 0;
	public float stepY  = 0;

	public RectTransform trPanelBalls;
	public GameObject oBall ;

	public float shiftT;
	public float tK;
	public float t0;
	public float t;

	public Vector2 v0;
	public Vector2 v1;
	public Vector2 v2;	

	public RectTransform rtCanvas;

	public Sprite redSprite;
	public Sprite yellowSprite;
	public Sprite blueSprite;

	void Start()
	{
		DataStorage.SetMenuMode(1); // 1 for standart
		DataStorage.SetMenuLevel(1);

		a.s.Stop (SOUNDS.gameMusic);
		if (!a.s.IsPlaying (SOUNDS.menuMusic))
		{
			a.s.Play (SOUNDS.menuMusic);
		}	

		rtCanvas.SetSizeWithCurrentAnchors
		(
			RectTransform.Axis.Horizontal,
			g.wRel
		);

		MakeBalls();

		// v0 must be read before the slide starts, and v1 is set right after, before the first
		// Update.
		v0 = trPanelBalls.anchoredPosition;

		state = 1000;
		t0 = Time.time;

		SetShitftCount();
		v1 = new Vector2(-shiftCount*stepI, 0);
	}

	void SetShitftCount()
	{
		// Each page holds 24 levels, so level 30 gives page 1. Values above 100 leave shiftCount
		// unchanged.
		int lastLevel = DataStorage.GetUnlockedLastLevel();
		if (lastLevel <= 24)
		{
			shiftCount = 0;
		}
		else if (lastLevel <= 48)
		{
			shiftCount = 1;
		}
		else if (lastLevel <= 72)
		{
			shiftCount = 2;
		}
		else if (lastLevel <= 96)
		{
			shiftCount = 3;
		}
		else if (lastLevel <= 100)
		{
			shiftCount = 4;
		}
	}

	void MakeBalls()
	{
		int level = 1;
		// Five pages of 4 rows by 6 columns hold 120 slots, but the loop returns after level 100,
		// so the last page holds 97 to 100.
		for (int k = 0; k < 5; k++)
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					GameObject go = Instantiate(oBall);

					if (level <= 25)
					{
						go.GetComponent<Image>().sprite = redSprite;
					}
					else if (level <= 58)
					{
						go.GetComponent<Image>().sprite = yellowSprite;
					}
					else 
					{
						go.GetComponent<Image>().sprite = blueSprite;
					}
						
					go.GetComponent<MenuBall>().Init(level++);

					go.transform.SetParent(trPanelBalls, true);
					// Columns are centred on the page at offsets -2.5 to 2.5 steps, and rows at
					// -1.5 to 1.5 steps.
					go.transform.localPosition = new Vector3(k*stepI+(j-2.5f)*stepX, (i-1.5f)*stepY, 0);
					if (level > 100)
					{
						return;
					}
				}
			}
		}
	}

	void Update()
	{
		switch (state) 
		{
		case 0: 
			break;
		case 1000: // right
			t = tK * (Time.time - t0);
			if (t < 1) 
			{
				trPanelBalls.anchoredPosition = Vector2.Lerp(v0, v1, t);
			} 
			else 
			{
				trPanelBalls.anchoredPosition = v1;
				state = 0;
			}
			break;
		case 2000: // left
			break;
		case 3000:
			break;
		case 4000:
			break;
		case 5000:
			break;
		}
	}
		
	public void OnMainMenu()
	{
		a.s.Play (SOUNDS.click);
		g.isStanderdModeTrue = false;
		Application.LoadLevel("MainMenu");
	}

	public void OnRight()
	{
		// Both directions reuse state 1000, starting from wherever the panel currently is.
		if (state == 0 && shiftCount < 4)
		{
			shiftCount++;

			a.s.Play(SOUNDS.click);

			state = 1000;
			t0 = Time.time;
			v0 = trPanelBalls.anchoredPosition;
			v1 = new Vector2(-shiftCount*stepI, 0);
		}
	}

	public void OnLeft()
	{
		if (state == 0 && shiftCount > 0)
		{
			shiftCount--;

			a.s.Play (SOUNDS.click);

			state = 1000;
			t0 = Time.time;
			v0 = trPanelBalls.anchoredPosition;
			v1 = new Vector2(-shiftCount*stepI, 0);
		}
	}

	void OnDisable ()
	{
		PlayerPrefs.SetInt ("LastShift", shiftCount);
	}
}
