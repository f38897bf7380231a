/*
 * Builds and runs one set of numbered circles. Init or Init7 replaces the old circles with cnum
 * new ones placed at random inside ±g.sq, and sets up the star and quad. ToGuess or
 * ToGuess7Invisible covers the numbers and opens counting. Each press then calls Counting, which
 * accepts presses only in number order and reports to Sc_Play (variant 0) or Sc_Play7 (variant 1).
 */
using System;
using UnityEngine;

public class CircleSet : MonoBehaviour
{
	public int variant;

	/// <summary>
	/// 1000 after Init, 2000 while guessing, 8000 on success, 7000 on error, 6000 on time out.
	/// </summary>
	public int state;

	public int cnum;

	public int count;

	public bool counting;

	public bool AnimBlock;

	public int lastStarCir;

	public bool prize;

	public CircleMy[] cir;

	public Star star;

	public QuadMy quad;

	public GameObject oCircle;

	public Sc_Play sc_play;


	private void Start()
	{
	}

	private void Update()
	{
		switch (state)
		{
		case 2000:
			break;
		}
	}

	public void Init(int level_)
	{
		if (DataStorage.GetIsCustomLevel() == 1 && AnimBlock)
		{
			cnum = g.doubleBallons;
		}
		else if (DataStorage.GetIsCustomLevel() == 1)
		{
			cnum = g.customLevelBallons;
		}
		else
		{
			// A standard level n gives n + 2 circles, e.g. level 3 gives 5.
			cnum = level_ + 2;
		}
		// Random sprite offset from 0 to 5; (j + spriteOffset) % 6 gives neighbouring numbers
		// different sprites.
		int spriteOffset = UnityEngine.Random.Range(0, 6);
		// cir has seven slots; every filled one is destroyed before new circles are made.
		for (int i = 0; i < 7; i++)
		{
			if (cir[i] != null)
			{
				Destroy(cir[i].gameObject);
			}
		}
		for (int j = 0; j < cnum; j++)
		{
			cir[j] = Instantiate(oCircle).GetComponent<CircleMy>();
			cir[j].Init(this, j, (j + spriteOffset) % 6);
			Position(j);
		}
		star.ToStart();
		// Custom levels clear isQuad here, so the quad is always put to sleep below.
		if (DataStorage.GetIsCustomLevel() == 1)
		{
			Sc_Play.s.isQuad = false;
		}
		if (Sc_Play.s.isQuad && !AnimBlock)
		{
			quad.ToStart();
			PositionQuad();
		}
		else
		{
			quad.ToSleep();
		}
		state = 1000;
		counting = false;
	}

	public void Init7(int circles_, bool prize_)
	{
		cnum = circles_;
		int spriteOffset = UnityEngine.Random.Range(0, 6);
		for (int i = 0; i < 7; i++)
		{
			if (cir[i] != null)
			{
				Destroy(cir[i].gameObject);
			}
		}
		for (int j = 0; j < cnum; j++)
		{
			cir[j] = Instantiate(oCircle).GetComponent<CircleMy>();
			// E.g. level7 0, j 2, spriteOffset 5 gives 10 + 7 % 6 = 11.
			cir[j].Init7(this, j, 10 * (g.level7 + 1) + (j + spriteOffset) % 6);
			Position(j);
		}
		if (Sc_Play7.s.isShowPrise)
		{
			prize = prize_;
			if (prize_)
			{
				quad.ToStart7();
				PositionQuad();
			}
			else
			{
				quad.ToSleep();
			}
			if (prize_)
			{
				Sc_Play7.s.OnExtraCoinInstrction();
			}
		}
	}

	private void PositionQuad()
	{
		float x = 0f;
		float y = 0f;
		bool tooClose = true;
		// Draws until the point is at least the square root of g.dist2 from every circle; the
		// number of draws has no limit.
		while (tooClose)
		{
			x = UnityEngine.Random.Range(-g.sq.x, g.sq.x);
			y = UnityEngine.Random.Range(-g.sq.y, g.sq.y);
			tooClose = false;
			for (int i = 0; i < cnum; i++)
			{
				Vector2 vector = new Vector2(x - cir[i].transform.localPosition.x, y - cir[i].transform.localPosition.y);
				if (vector.sqrMagnitude < g.dist2)
				{
					tooClose = true;
					break;
				}
			}
		}
		quad.transform.localPosition = new Vector3(x, y, 0f);
	}

	private void Position(int i_)
	{
		float x = 0f;
		float y = 0f;
		bool tooClose = true;
		cir[i_].transform.SetParent(transform, false);
		while (tooClose)
		{
			x = UnityEngine.Random.Range(-g.sq.x, g.sq.x);
			y = UnityEngine.Random.Range(-g.sq.y, g.sq.y);
			tooClose = false;
			for (int j = 0; j < i_; j++)
			{
				Vector2 vector = new Vector2(x - cir[j].transform.localPosition.x, y - cir[j].transform.localPosition.y);
				if (vector.sqrMagnitude < g.dist2)
				{
					tooClose = true;
					break;
				}
			}
		}
		if (g.currentStdLevel == 1 && DataStorage.GetIsCustomLevel() == 0 && Application.loadedLevelName == "Sc_Play")
		{
			sc_play.firstLevelBubbles[i_] = cir[i_].gameObject;
		}
		cir[i_].transform.localPosition = new Vector3(x, y, 0f);
	}

	public void ToGuess()
	{
		for (int i = 0; i < cnum; i++)
		{
			cir[i].PushOn();
		}
		state = 2000;
		counting = true;
		switch (variant)
		{
		case 0:
			star.ToStop();
			quad.PushOn();
			if (Sc_Play.s.isQuad)
			{
				// Count starts at 0, so the circle numbered 0 (labelled 1) must be pressed first.
				count = 0;
				quad.PushOn();
			}
			else
			{
				count = 0;
			}
			break;
		case 1:
			count = 0;
			break;
		}
	}

	public void ToGuess7Invisible(bool invisible_)
	{
		int hidden = UnityEngine.Random.Range(0, cnum);
		for (int i = 0; i < cnum; i++)
		{
			cir[i].PushOn7(i == hidden && invisible_);
		}
		if (prize)
		{
			quad.PushOn7();
		}
		state = 2000;
		counting = true;
		count = 0;
	}

	public bool Counting(int n_)
	{
		switch (variant)
		{
		case 0:
			if (counting)
			{
				a.s.Play(SOUNDS.bubble);
				// E.g. cnum 3: presses 0, 1, 2 give success on the third, while 0 then 2 gives an
				// error and ends counting. A negative n_ changes nothing yet still returns true.
				if (count == n_)
				{
					count++;
					Sc_Play.level1InsCounter++;
					if (count == cnum)
					{
						state = 8000;
						Sc_Play.s.Success();
						counting = false;
					}
				}
				else if (n_ >= 0)
				{
					Sc_Play.s.Error();
					counting = false;
					state = 7000;
				}
				// Returning true whenever counting is open is what makes CircleMy.OnPush reveal
				// the pressed number.
				return true;
			}
			return false;
		case 1:
			if (counting)
			{
				a.s.Play(SOUNDS.bublev1 + g.level7);
				if (count == n_)
				{
					count++;
					if (count == cnum)
					{
						state = 8000;
						Sc_Play7.s.Success();
						counting = false;
					}
				}
				else
				{
					Sc_Play7.s.Error();
					counting = false;
					state = 7000;
				}
				return true;
			}
			return false;
		default:
			return false;
		}
	}

	public void TimeOff()
	{
		counting = false;
		state = 6000;
	}

	public Vector3 GetNextCirForStar()
	{
		// Int Range excludes the top, giving 0 to cnum - 2, and the bump skips the last choice:
		// with cnum 4 and lastStarCir 1, draws 0, 1, 2 become 0, 2, 3.
		int next = UnityEngine.Random.Range(0, cnum - 1);
		if (next >= lastStarCir)
		{
			next++;
		}
		lastStarCir = next;
		return cir[next].transform.localPosition;
	}
}
