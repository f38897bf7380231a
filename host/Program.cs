/*
 * Runs the game without a screen, driven by text commands read from standard input. Main starts
 * the engine on a data folder and the first scene, then passes each line to Run until input ends
 * or the game quits. Run splits the line, acts on scene objects that Find looks up by name, and
 * then usually advances the engine one fixed frame so scripts react before the next command. Click
 * walks from the target up through its parents to call a public method by name, and Show prints
 * the state of every active object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads MainMenu with the data folder given (./save by default) and takes the
/// player's input as commands, one a line, until the end of input or Application.Quit.
/// </summary>
public static class Program
{
	/// <summary>
	/// Every frame lasts 1/30 s of game time, so wait 1 runs 30 frames.
	/// </summary>
	const float Frame = 1f / 30f;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "save");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(string dataFolder)
	{
		// BuildScene must be set before Engine.Start, because Start builds the first scene through
		// it.
		Engine.BuildScene = Scenes.Build;
		Engine.Start(dataFolder, "MainMenu");
	}

	public static void Run(string line)
	{
		// The line splits into at most three parts: the command, a name, and the rest kept whole.
		// For example, "type SetNameInput my set" puts "my set" into the field.
		string[] p = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		switch (p[0])
		{
		case "click":
			Click(p.Length > 1 ? p[1] : "", p.Length > 2 ? p[2] : "");
			Engine.Frame(Frame);
			break;
		case "toggle":
			Find(p[1]).GetComponent<Toggle>().isOn = p.Length > 2 && p[2] == "on";
			Engine.Frame(Frame);
			break;
		case "type":
			// Setting the text runs no frame, so scripts see the new text only at the next command
			// that runs one.
			Find(p[1]).GetComponent<InputField>().text = p.Length > 2 ? p[2] : "";
			break;
		case "key":
			Engine.keys.Add(p[1]);
			Engine.Frame(Frame);
			break;
		case "wait":
			// Seconds are rounded to whole frames: wait 0.1 gives 3 frames. The loop stops early
			// once the game quits.
			for (int n = (int)Math.Round(float.Parse(p[1], CultureInfo.InvariantCulture) / Frame); n > 0 && !Engine.quit; n--) Engine.Frame(Frame);
			break;
		case "show":
			Show();
			break;
		case "scene":
			// LoadLevel only requests the load; the frame that follows performs it.
			Application.LoadLevel(p[1]);
			Engine.Frame(Frame);
			break;
		default:
			Console.WriteLine("unknown command: " + p[0]);
			break;
		}
	}

	/// <summary>
	/// NAME#K is the K-th active object of that name in creation order; where no active object has
	/// the name, the inactive ones count.
	/// </summary>
	public static GameObject Find(string name)
	{
		int k = 0;
		// A name without # means index 0, and Star#1 means the second object named Star.
		int hash = name.IndexOf('#');
		if (hash >= 0)
		{
			k = int.Parse(name.Substring(hash + 1));
			name = name.Substring(0, hash);
		}
		List<GameObject> active = new List<GameObject>(), all = new List<GameObject>();
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name != name) continue;
			all.Add(go);
			if (go.activeInHierarchy) active.Add(go);
		}
		// Inactive objects count only when no object with that name is active at all.
		List<GameObject> found = active.Count > 0 ? active : all;
		if (k >= found.Count) throw new ArgumentException("no object " + name + (hash >= 0 ? "#" + k : ""));
		return found[k];
	}

	static void Click(string target, string rest)
	{
		string[] p = rest.Split(' ', 2);
		GameObject go;
		try
		{
			go = Find(target);
		}
		catch (ArgumentException e)
		{
			Console.WriteLine(e.Message);
			return;
		}
		Button button = go.GetComponent<Button>();
		// Clicking a button that is not interactable does nothing and prints nothing.
		if (button != null && !button.interactable) return;
		// The click goes to the first component, on the object or its nearest ancestor, that has a
		// public instance method of that name. Only the method's first parameter is filled,
		// converted from the text after the method name.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			foreach (MonoBehaviour mb in t.gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = mb.GetType().GetMethod(p[0], BindingFlags.Instance | BindingFlags.Public);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { Convert.ChangeType(p.Length > 1 ? p[1] : "", ps[0].ParameterType, CultureInfo.InvariantCulture) };
				try
				{
					m.Invoke(mb, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException);
				}
				return;
			}
		}
		// This fallback runs only when no component has the method. "click playButton SetActive
		// false" hides the object, and leaving out the argument shows it.
		if (p[0] == "SetActive") go.SetActive(p.Length < 2 || bool.Parse(p[1]));
		else Console.WriteLine("no method " + p[0] + " on " + target);
	}

	/// <summary>
	/// One line per active object: name, local position, and its text, sprite, toggle state or a
	/// button's interactable off.
	/// </summary>
	static void Show()
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			StringBuilder sb = new StringBuilder(go.name + " " + go.transform.localPosition);
			Text text = go.GetComponent<Text>();
			if (text != null) sb.Append(" text: \"" + text.text.Replace("\n", "\\n") + "\"");
			Image image = go.GetComponent<Image>();
			// When an override sprite is set, it is shown instead of the image's own sprite.
			Sprite sprite = image == null ? null : image.overrideSprite ? image.overrideSprite : image.sprite;
			if (sprite) sb.Append(" sprite: " + sprite.name);
			Toggle toggle = go.GetComponent<Toggle>();
			if (toggle != null) sb.Append(toggle.isOn ? " on" : " off");
			Button button = go.GetComponent<Button>();
			if (button != null && !button.interactable) sb.Append(" (not interactable)");
			Console.WriteLine(sb);
		}
	}
}
