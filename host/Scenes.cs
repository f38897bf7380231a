/*
 * Engine.Start and each scene load call Build with a scene name. Each builder creates that scene's
 * objects through Obj and Add, wires their fields, and turns shared templates into prefabs with
 * Engine.MakePrefab. Fill then gives every public reference still unset an empty child, and Into
 * moves texts under panels that Fill made, so Into must follow Fill. Builders run while the engine
 * is loading, so no script gets Awake, OnEnable or Start until the whole scene exists and the
 * engine activates its root objects.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as its scene file would: objects, wiring, array sizes and inspector
/// values, with blank placeholders for art and sound.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// An unknown name throws ArgumentException out of the scene load.
	/// </summary>
	public static void Build(string name)
	{
		switch (name)
		{
		case "MainMenu": MainMenu(); break;
		case "Sc_MenuStandart": MenuStandart(); break;
		case "Sc_Play": Play(); break;
		case "Sc_Menu7": Menu7(); break;
		case "Sc_Play7": Play7(); break;
		case "ChooseMode": ChooseMode(); break;
		default: throw new ArgumentException("no scene " + name);
		}
	}

	/// <summary>
	/// The parent is set before SetActive. An object made with active false stays off when the
	/// engine activates the scene's roots, because activation skips inactive children.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Component types need a public parameterless constructor, because AddComponent creates them
	/// with new.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Names count from 0: Sprites("prize", 4) gives prize0 to prize3.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite(name + i);
		return sprites;
	}

	static Color[] Colors(int count)
	{
		Color[] colors = new Color[count];
		// Every entry is opaque white.
		for (int i = 0; i < count; i++) colors[i] = new Color(1f, 1f, 1f, 1f);
		return colors;
	}

	static GameObject[] Objs(string name, int count, bool active)
	{
		GameObject[] objs = new GameObject[count];
		// Names count from 1: Objs("Lock", 7, true) gives Lock1 to Lock7, all of them roots.
		for (int i = 0; i < count; i++) objs[i] = Obj(name + (i + 1), null, active);
		return objs;
	}

	/// <summary>
	/// Each unset GameObject, Text, Image and RectTransform field gets a blank child object named
	/// after it; GameObject fields are popups and panels and start inactive.
	/// </summary>
	static void Fill(MonoBehaviour script)
	{
		// New objects become children of the script's own object, so they show and hide with it.
		Transform parent = script.transform;
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A field that already holds a live object is kept, so wiring done before Fill
			// survives. A destroyed object counts as unset, through the engine's bool conversion.
			if (f.GetValue(script) is UnityEngine.Object o && o) continue;
			// Fields of any other type, such as strings, arrays or other components, are left as
			// they are.
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Obj(f.Name, parent, false));
			else if (f.FieldType == typeof(Text)) f.SetValue(script, Add<Text>(f.Name, parent));
			else if (f.FieldType == typeof(Image)) f.SetValue(script, Add<Image>(f.Name, parent));
			else if (f.FieldType == typeof(RectTransform)) f.SetValue(script, Obj(f.Name, parent).transform);
		}
	}

	/// <summary>
	/// Puts texts into the popup or panel that shows them.
	/// </summary>
	static void Into(GameObject panel, params Component[] parts)
	{
		// Each part keeps its local position and only changes parent, so it shows and hides with
		// the panel.
		foreach (Component part in parts) part.transform.SetParent(panel.transform, false);
	}

	static void MainMenu()
	{
		// Game carries the game-wide scripts g and a. The splash is a separate root object.
		GameObject game = Obj("Game");
		g gs = game.AddComponent<g>();
		a sound = game.AddComponent<a>();
		game.AddComponent<setSystemLanguage>();
		gs.oSplash = Obj("Splash");
		// Makes one clip for each SOUNDS value below last, named after that value, so clips must
		// already have room for all of them.
		for (int i = 0; i < (int)SOUNDS.last; i++) sound.clips[i] = new AudioClip(((SOUNDS)i).ToString());

		SettingPanel setting = Add<SettingPanel>("SettingPanel", null, false);
		// For both sound and music, index 0 is the off sprite and index 1 the on sprite.
		setting.sSound = new[] { new Sprite("sound-off"), new Sprite("sound-on") };
		setting.sMusic = new[] { new Sprite("music-off"), new Sprite("music-on") };
		setting.creditPanel = Obj("CreditPanel", null, false);
		setting.creditPanel.AddComponent<CreditPanel>();
		// The offsets make the credit item 200 by 50 and the list 800 by 600. The list builds 10
		// items in 2 columns from the item prefab.
		GameObject item = Obj("CreditItem");
		((RectTransform)item.transform).offsetMin = new Vector2(-100f, -25f);
		((RectTransform)item.transform).offsetMax = new Vector2(100f, 25f);
		// As a prefab, the item gets no script calls and is left out of Engine.Objects, so only
		// its copies appear in Show and Find.
		Engine.MakePrefab(item);
		ScrollList_Script list = Obj("CreditList", setting.creditPanel.transform).AddComponent<ScrollList_Script>();
		((RectTransform)list.transform).offsetMin = new Vector2(-400f, -300f);
		((RectTransform)list.transform).offsetMax = new Vector2(400f, 300f);
		list.itemPrefab = item;
		list.itemCount = 10;
		list.columnCount = 2;
		// The credit and instruction panels are set before Fill, so they stay separate roots
		// instead of becoming empty children of the setting panel.
		setting.instructionPanel = Obj("InstructionPanel", null, false);
		Fill(setting);

		SharkLeaderBoard board = Add<SharkLeaderBoard>("SharkLeaderBoard");
		// Each id array pairs by index with the value array after it. For example, the third
		// standard-mode achievement goes with 500.
		board.achievements_playStandardMode = new[] { GPGSIds.achievement_standard_mode_50_times, GPGSIds.achievement_standrad_mode_100_times, GPGSIds.achievement_standrad_mode_500_times, GPGSIds.achievement_standrad_mode_1000_times };
		board.achievements_playStandardMode_value = new[] { 50, 100, 500, 1000 };
		board.achievements_stdLevelFinished = new[] { GPGSIds.achievement_finish_level_42, GPGSIds.achievement_finish_level_84, GPGSIds.achievement_finish_level_126 };
		board.achievements_stdLevelFinished_value = new[] { 42, 84, 126 };
		board.achievements_earnStars = new[] { GPGSIds.achievement_earn_30_stars, GPGSIds.achievement_earn_50_stars, GPGSIds.achievement_earn_100_stars, GPGSIds.achievement_earn_300_stars };
		board.achievements_earnStars_value = new[] { 30, 50, 100, 300 };
		board.achievements_sevenLevelUnlock = new[] { GPGSIds.achievement_unlock_2nd_level, GPGSIds.achievement_unlock_3rd_level, GPGSIds.achievement_unlock_4th_level, GPGSIds.achievement_unlock_5th_level, GPGSIds.achievement_unlock_6th_level, GPGSIds.achievement_unlock_7th_level };
		board.achievements_sevenLevelUnlock_value = new[] { 2, 3, 4, 5, 6, 7 };
		board.achievements_earnPoints = new[] { GPGSIds.achievement_earn_500_points, GPGSIds.achievement_earn_1000_points, GPGSIds.achievement_earn_2500_points, GPGSIds.achievement_earn_5000_points, GPGSIds.achievement_earn_10000_points };
		board.achievements_earnPoints_value = new[] { 500, 1000, 2500, 5000, 10000 };
		board.achievements_customLevel = GPGSIds.achievement_set_with_3_levels;
		board.achievements_customLevel_value = 3;
		board.achievements_sevenscup = GPGSIds.achievement_achieve_sevens_cup;
		board.achievements_sevenscup_value = 2000;
		board.achievements_std3star = GPGSIds.achievement_all_levels_with_3_stars;
		board.achievements_std3star_value = 100;
		// The board is given the setting panel's object itself, not a child made by Fill.
		board.settingPanel = setting.gameObject;
		Fill(board);
		// This line needs signoutPanel and signOutText, which Fill has just created.
		Into(board.signoutPanel, board.signOutText);

		// TryProVersion starts inactive, with all of its references filled by empty children.
		Fill(Add<TryProVersion>("TryProVersion", null, false));
		Add<GeneralSharing>("GeneralSharing");

		GameObject customPanel = Obj("CustomPanel", null, false);
		// Both the custom panel and the level data panel start inactive.
		CustomLevelData data = Add<CustomLevelData>("CustomLevelPanel", null, false);
		AddNewLevel levels = customPanel.AddComponent<AddNewLevel>();
		// The set and level row templates become prefabs. trSets and trLevels are empty children
		// of the custom panel.
		levels.oSetRow = SetRow();
		levels.oLevelRow = LevelRow();
		levels.trSets = Obj("SetList", customPanel.transform).transform;
		levels.trLevels = Obj("LevelList", customPanel.transform).transform;
		levels.customLevelPanel = data.gameObject;
		Fill(levels);

		data.minTime = 2;
		data.maxTime = 10;
		data.minBubbles = 2;
		data.maxBubbles = 7;
		data.customPanel = customPanel;
		data.customLevelPanel = data.gameObject;
		data.isDoubleScreen = Add<Toggle>("isDoubleScreen", data.transform);
		// The toggle's new value is ignored; OnToggleValueChanged runs on every change.
		data.isDoubleScreen.onValueChanged.AddListener(on => data.OnToggleValueChanged());
		Fill(data);
		// This line depends on Fill for the instruction panel and its text.
		Into(data.instrcutionPanel, data.instructionText);
		data.doubleObjects = new[] { Obj("DoubleBubbles", data.transform), Obj("DoubleRememberTime", data.transform), Obj("DoubleTapTime", data.transform) };
		foreach (GameObject o in data.doubleObjects) o.AddComponent<Image>();
		// These text objects exist only after Fill, so this line must stay after it. Their order
		// matches doubleObjects: bubbles, remember time, tap time.
		data.doubleObjectTexts = new[] { data.text_doubleScreenBubbles.gameObject, data.text_double_timeToRememberSec.gameObject, data.text_double_timeToTapSec.gameObject };

		// MainMenu is built last and is given only the custom panel; its other fields are not set
		// here.
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.customPanel = customPanel;
	}

	static GameObject SetRow()
	{
		SetController row = Add<SetController>("SetRow");
		row.setNameTextMesh = Add<Text>("SetName", row.transform);
		// The name input starts hidden inside each row.
		row.inputTextBox = Add<InputField>("SetNameInput", row.transform, false);
		row.currentSetSelected = Add<Text>("CurrentSet", row.transform);
		Engine.MakePrefab(row.gameObject);
		return row.gameObject;
	}

	static GameObject LevelRow()
	{
		CustomLevel row = Add<CustomLevel>("LevelRow");
		Add<Text>("LevelNumber", row.transform);
		Engine.MakePrefab(row.gameObject);
		return row.gameObject;
	}

	static void MenuStandart()
	{
		Sc_MenuStandart menu = Add<Sc_MenuStandart>("Sc_MenuStandart");
		// The ball panel is a root object, not a child of the menu.
		menu.trPanelBalls = (RectTransform)Obj("BallPanel").transform;
		menu.stepI = 1600;
		menu.stepX = 220;
		menu.stepY = 180;
		menu.tK = 2;
		menu.redSprite = new Sprite("ball-red");
		menu.yellowSprite = new Sprite("ball-yellow");
		menu.blueSprite = new Sprite("ball-blue");
		// The ball template carries an Image, a number text, a lock and three star children, and
		// each copy gets all of them.
		MenuBall ball = Add<MenuBall>("Ball");
		ball.gameObject.AddComponent<Image>();
		ball.tNum = Add<Text>("BallNumber", ball.transform);
		ball.oLock = Obj("Lock", ball.transform);
		ball.stars = new[] { Obj("BallStar1", ball.transform), Obj("BallStar2", ball.transform), Obj("BallStar3", ball.transform) };
		Engine.MakePrefab(ball.gameObject);
		menu.oBall = ball.gameObject;
		Fill(menu);
	}

	/// <summary>
	/// A set of 7 bubble slots with its star and its extra bubble; the second set of double mode
	/// has no animation and no extra bubble.
	/// </summary>
	static CircleSet Set(string name, int variant, bool animBlock, GameObject bubble, Sc_Play play)
	{
		// Sc_Play builds its sets with variant 0 and Sc_Play7 with variant 1.
		CircleSet set = Add<CircleSet>(name);
		set.variant = variant;
		set.AnimBlock = animBlock;
		// The seven slots start empty; no bubble is created here.
		set.cir = new CircleMy[7];
		// Both sets of a scene share this one bubble prefab.
		set.oCircle = bubble;
		set.sc_play = play;
		set.star = Add<Star>("Star", set.transform);
		set.star.gameObject.AddComponent<Rigidbody2D>();
		set.star.cs = set;
		// The quad and its cover start inactive. The quad gets four prize sprites, prize0 to
		// prize3.
		set.quad = Add<QuadMy>("Quad", set.transform, false);
		set.quad.cs = set;
		set.quad.im = set.quad.gameObject.AddComponent<Image>();
		set.quad.txr = Sprites("prize", 4);
		set.quad.oButton = Obj("QuadCover", set.quad.transform, false);
		set.quad.oButton.AddComponent<Button>();
		return set;
	}

	/// <summary>
	/// sprites is the number of bubble sprites: Play passes 6 and Play7 passes 76.
	/// </summary>
	static GameObject Bubble(int sprites)
	{
		CircleMy bubble = Add<CircleMy>("Bubble");
		bubble.im = bubble.gameObject.AddComponent<Image>();
		bubble.rb = bubble.gameObject.AddComponent<Rigidbody2D>();
		bubble.flyV = 200;
		bubble.txr = Sprites("bubble", sprites);
		// The cover button starts inactive under each bubble.
		bubble.oButton = Obj("Cover", bubble.transform, false);
		bubble.oButton.AddComponent<Button>();
		bubble.tNum = Add<Text>("Number", bubble.transform);
		Engine.MakePrefab(bubble.gameObject);
		return bubble.gameObject;
	}

	static void Play()
	{
		Sc_Play play = Add<Sc_Play>("Sc_Play");
		GameObject bubble = Bubble(6);
		// The second set is the one built with animBlock true.
		play.cs = new[] { Set("CircleSet0", 0, false, bubble, play), Set("CircleSet1", 0, true, bubble, play) };
		play.circleSet0 = play.cs[0].gameObject;
		play.cTimeWhite = new Color(1f, 1f, 1f, 1f);
		play.cTimeBlue = new Color(0f, 0f, 1f, 1f);
		play.sBG = Sprites("background", 3);
		play.cBG = Colors(3);
		// PopStar1 to PopStar3 are inactive roots.
		play.stars = Objs("PopStar", 3, false);
		// Here the ad handler sits on its own object. Menu7 and Play7 put it on the scene script's
		// object instead, which matters to code that looks up Sc_Menu7 beside the handler.
		play.adHandler = Add<MonkeyBubbleAdmobHandler>("AdHandler");
		Fill(play);
		Into(play.oPopOver, play.tPopOver);
		Into(play.instructionPanel, play.instructionText);
	}

	static void Menu7()
	{
		Sc_Menu7 menu = Add<Sc_Menu7>("Sc_Menu7");
		menu.adHandler = menu.gameObject.AddComponent<MonkeyBubbleAdmobHandler>();
		menu.levels = new RectTransform[7];
		for (int i = 0; i < 7; i++) menu.levels[i] = (RectTransform)Obj("Level7_" + (i + 1)).transform;
		menu.boxes = Objs("Lock", 7, true);
		menu.boxes_instruction = Objs("LockInstruction", 7, true);
		menu.tK = 2;
		Fill(menu);
	}

	static void Play7()
	{
		Sc_Play7 play = Add<Sc_Play7>("Sc_Play7");
		play.adHandler = play.gameObject.AddComponent<MonkeyBubbleAdmobHandler>();
		GameObject bubble = Bubble(76);
		// Sets in this scene get no Sc_Play reference.
		play.cs = new[] { Set("CircleSet0", 1, false, bubble, null), Set("CircleSet1", 1, true, bubble, null) };
		play.cTimeWhite = new Color(1f, 1f, 1f, 1f);
		play.cTimeBlue = new Color(0f, 0f, 1f, 1f);
		play.sBG = Sprites("background", 7);
		play.cBG = Colors(7);
		play.playButton = Add<Button>("playButton");
		// obNext starts inactive and is set before Fill, so Fill keeps it. Later, Into places
		// tbNext under it.
		play.obNext = Obj("obNext", null, false);
		Fill(play);
		Into(play.oError, play.tError);
		Into(play.oPopGood, play.tPopGood, play.tPopGoodPoints);
		Into(play.oSuccess, play.oSuccess_text);
		Into(play.obNext, play.tbNext);
		Into(play.instrctionPanel, play.instrctionText);
	}

	static void ChooseMode()
	{
		ChooseMode choose = Add<ChooseMode>("ChooseMode");
		// The toggles are roots named Round1 to Round3, Mode1 to Mode9 and Level1 to Level5.
		choose.round = Toggles("Round", 3);
		choose.mode = Toggles("Mode", 9);
		choose.level = Toggles("Level", 5);
	}

	static Toggle[] Toggles(string name, int count)
	{
		Toggle[] toggles = new Toggle[count];
		for (int i = 0; i < count; i++) toggles[i] = Add<Toggle>(name + (i + 1));
		return toggles;
	}
}
