/*
 * One numbered bubble. Init sets its number, sprite, random wink and spin timings and animation
 * mode, after which Update records the start position and each frame runs the motions the mode
 * selects. PushOn returns it there and covers the number; OnPush passes a press to the owning
 * CircleSet and shows the number when the press counts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CircleMy : MonoBehaviour
{
	public float debF;

	/// <summary>
	/// 0 records the start position and 1000 animates, while 2000 (after PushOn) or 100000 (after
	/// Init7) leaves Update idle.
	/// </summary>
	public int state;

	public int num;

	/// <summary>
	/// 2 and 5 wink, 3 spins, 6 flies, 7 spins and flies, 8 winks and flies; other values, such as
	/// the 1 set under AnimBlock, stay still.
	/// </summary>
	public int mode;

	public int sound;

	public int winkState;

	public float winkT;

	public float winkTstart;

	public float winkToff;

	public float winkTon;

	public int rotState;

	public float rotW;

	public int rotTurns;

	public int flyState;

	public float flyT;

	public float flyV;

	public float flyU;

	public Vector2 flyP0;

	public GameObject oButton;

	public Image im;

	public Text tNum;

	public Sprite[] txr;

	public CircleSet cs;

	public Rigidbody2D rb;

	private void Start()
	{
	}

	private void Update()
	{
		switch (state)
		{
		case 0:
			flyP0 = new Vector2(transform.localPosition.x, transform.localPosition.y);
			state = 1000;
			break;
		case 1000:
			switch (mode)
			{
			case 2:
				Wink();
				break;
			case 3:
				Rotate();
				break;
			case 5:
				Wink();
				break;
			case 6:
				Fly();
				break;
			case 7:
				Rotate();
				Fly();
				break;
			case 8:
				Wink();
				Fly();
				break;
			}
			break;
		}
	}

	public void Init(CircleSet cs_, int n_, int ic_)
	{
		cs = cs_;
		num = n_;
		tNum.text = (n_ + 1).ToString();
		im.overrideSprite = txr[ic_];
		winkTstart = UnityEngine.Random.Range(0f, 1f);
		winkToff = UnityEngine.Random.Range(0.2f, 0.4f);
		winkTon = UnityEngine.Random.Range(0.7f, 1.2f);
		// Integer maths: turns is 1 to level + 2, and e.g. level 1 gives 120, 240 or 360 degrees a
		// second, so about rotTurns whole turns every level + 2 seconds.
		rotTurns = UnityEngine.Random.Range(1, g.level + 3);
		rotW = 360 * rotTurns / (g.level + 2);
		if (UnityEngine.Random.value > 0.5f)
		{
			rotW = -rotW;
		}
		if (cs.AnimBlock)
		{
			mode = 1;
		}
		else
		{
			mode = g.mode;
		}
		state = 0;
	}

	public void Init7(CircleSet cs_, int n_, int ic_)
	{
		cs = cs_;
		num = n_;
		tNum.text = (n_ + 1).ToString();
		im.overrideSprite = txr[ic_];
		// ic_ comes from CircleSet.Init7 as 10 * (level7 + 1) plus 0 to 5, so this gives level7 +
		// 1.
		sound = ic_ / 10;
		state = 100000;
	}

	public void PushOn()
	{
		transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		oButton.SetActive(true);
		tNum.gameObject.SetActive(false);
		rb.velocity = new Vector2(0f, 0f);
		transform.localPosition = new Vector3(flyP0.x, flyP0.y, 0f);
		state = 2000;
	}

	public void PushOn7(bool invisible_)
	{
		if (!g.PopUpBlock)
		{
			oButton.SetActive(true);
			tNum.gameObject.SetActive(false);
			if (invisible_)
			{
				im.color = new Color(0f, 0f, 0f, 0f);
				Sc_Play7.isInvisible = true;
			}
			else
			{
				Sc_Play7.isInvisible = false;
			}
		}
	}

	public void OnPush()
	{
		if (!g.PopUpBlock)
		{
			// In Sc_Play, a circle press made before a quad has been tapped counts as an error,
			// and the press still goes on to Counting.
			if (Application.loadedLevelName == "Sc_Play" && Sc_Play.s.isQuad && !Sc_Play.s.isProrityTaped)
			{
				Sc_Play.s.Error();
			}
			if (cs.Counting(num))
			{
				tNum.gameObject.SetActive(true);
				im.color = new Color(1f, 1f, 1f, 1f);
			}
		}
	}

	public void Wink()
	{
		// After a random start delay of up to 1 s, the cover button hides for winkToff, shows for
		// winkTon, and repeats.
		switch (winkState)
		{
		case 0:
			winkT = Time.time + winkTstart;
			winkState = 1;
			break;
		case 1:
			if (winkT <= Time.time)
			{
				winkT = Time.time + winkToff;
				oButton.SetActive(false);
				winkState = 2;
			}
			break;
		case 2:
			if (winkT <= Time.time)
			{
				winkT = Time.time + winkTon;
				oButton.SetActive(true);
				winkState = 1;
			}
			break;
		}
	}

	public void Rotate()
	{
		transform.Rotate(0f, 0f, rotW * Time.deltaTime);
	}

	public void Fly()
	{
		// Waits 0.5 s, then moves at flyV in a new random direction every second, bouncing off the
		// ±g.sq box; once Sc_Play.s.t drops below 1.5 it steers back to flyP0.
		switch (flyState)
		{
		case 0:
			debF += 1f;
			flyP0 = new Vector2(transform.localPosition.x, transform.localPosition.y);
			flyState = 1;
			flyT = Time.time + 0.5f;
			break;
		case 1:
			if (flyT <= Time.time)
			{
				debF += 100f;
				flyT = Time.time + 1f;
				flyU = UnityEngine.Random.Range((float)(-Math.PI), (float)Math.PI);
				rb.velocity = new Vector2(flyV * Mathf.Cos(flyU), flyV * Mathf.Sin(flyU));
				flyState = 2;
			}
			break;
		case 2:
			if (flyT <= Time.time)
			{
				debF += 10000f;
				flyState = 1;
			}
			if (transform.localPosition.x < -g.sq.x && rb.velocity.x < 0f)
			{
				rb.velocity = new Vector2(-rb.velocity.x, rb.velocity.y);
			}
			if (transform.localPosition.x > g.sq.x && rb.velocity.x > 0f)
			{
				rb.velocity = new Vector2(-rb.velocity.x, rb.velocity.y);
			}
			if (transform.localPosition.y < -g.sq.y && rb.velocity.y < 0f)
			{
				rb.velocity = new Vector2(rb.velocity.x, -rb.velocity.y);
			}
			if (transform.localPosition.y > g.sq.y && rb.velocity.y > 0f)
			{
				rb.velocity = new Vector2(rb.velocity.x, -rb.velocity.y);
			}
			if (GetTime() < 1.5f)
			{
				flyState = 3;
			}
			break;
		case 3:
		{
			float time = GetTime();
			// Velocity is distance over t, e.g. 0.6 units from the start with t = 0.3 gives 2
			// units a second.
			rb.velocity = new Vector2((flyP0.x - transform.localPosition.x) / time, (flyP0.y - transform.localPosition.y) / time);
			break;
		}
		}
	}

	private float GetTime()
	{
		return Sc_Play.s.t;
	}
}
