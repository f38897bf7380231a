using UnityEngine;

/// <summary>
/// The main menu: starts the menu music and opens the standard menu, Seven's menu and the custom
/// panel.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public GameObject customPanel;

	void Start()
	{
		a.s.Stop(SOUNDS.gameMusic);
		if (!a.s.IsPlaying(SOUNDS.menuMusic))
		{
			a.s.Play(SOUNDS.menuMusic);
		}
	}

	public void OnStandardMode()
	{
		a.s.Play(SOUNDS.click);
		Application.LoadLevel("Sc_MenuStandart");
	}

	public void OnSevensMode()
	{
		a.s.Play(SOUNDS.click);
		Application.LoadLevel("Sc_Menu7");
	}

	public void OnCustomMode()
	{
		a.s.Play(SOUNDS.click);
		g.setId = DataStorage.GetSelectedSetId();
		customPanel.SetActive(true);
	}
}
