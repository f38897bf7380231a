/*
 * Menu scene that shows the saved round, mode and level on its toggles, stores each pick as
 * pending in g, and on start makes the picks active, sets the level number and quad value, and
 * loads Sc_Play.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseMode : MonoBehaviour
{
	public int debI;

	public UnityEngine.UI.Toggle[] round;
	public UnityEngine.UI.Toggle[] mode;
	public UnityEngine.UI.Toggle[] level;


	void Start()
	{
		a.s.Stop(SOUNDS.gameMusic);
		if (!a.s.IsPlaying(SOUNDS.menuMusic))
		{
			a.s.Play(SOUNDS.menuMusic);
		}
		// Stored picks are 1-based, so a value of 1 turns on the first toggle of each group.
		round[g.roundT - 1].isOn = true;
		mode[g.modeT - 1].isOn = true;
		level[g.levelT - 1].isOn = true;
	}

	public void OnChooseRound(int i_)
	{
		g.roundT = i_;
		a.s.Play(SOUNDS.click);
	}

	public void OnChooseMode(int i_)
	{
		a.s.Play(SOUNDS.click);
		g.modeT = i_;
	}

	public void OnChooseLevel(int i_)
	{
		a.s.Play(SOUNDS.click);
		g.levelT = i_;
	}

	public void OnStart()
	{
		a.s.Play(SOUNDS.click);
		g.testing = true;
		DataStorage.SetIsCustomLevel(0);
		g.round = g.roundT;
		g.mode = g.modeT;
		g.level = g.levelT;
		// The standard level number, less the one Sc_Play.Start adds: rounds start after levels 0, 25
		// and 58, with round + 2 levels a mode.
		g.currentStdLevel = new int[] { 0, 25, 58 }[g.round - 1] + (g.mode - 1) * (g.round + 2) + g.level - 1;
		// Packs the picks into one number; e.g. round 2, mode 1, level 4 gives 214, which falls to
		// the last branch: 84 - (80 + 0 + 3) = 1.
		int choice = g.round * 100 + g.mode * 10 + g.level;
		if (choice == 215)
		{
			g.quad = 0;
		}
		else if (choice > 215)
		{
			g.quad = UnityEngine.Random.Range(0, 6);
		}
		else
		{
			g.quad = 84 - ((g.round - 1) * 80 + (g.mode - 1) * 10 + (g.level - 1));
		}
		Application.LoadLevel("Sc_Play");
	}
}
