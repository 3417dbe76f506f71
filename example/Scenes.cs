/*
 * Hosts the game for the console and the tests: it builds each scene's objects in code by scene
 * name, wires the game's scripts to them, and advances play in fixed frames of FrameTime seconds.
 * Start hooks SceneManager.Build first, so every later scene load, including those the scripts
 * make, builds the scene and then calls Loaded before any frame runs. Line turns one typed line
 * into a wait of several frames, a tap on a script handler, showing or hiding an object, or
 * setting a StaticVariables field. Every line except a wait then runs exactly one frame so the
 * scripts can react.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity plays: builds each scene's objects in code, as its scene file would
/// hold them, runs frames and turns the player's typed lines into taps.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Every frame lasts this long in game seconds, so a wait of 1 second is 8 frames and each
	/// typed line adds 0.125 s.
	/// </summary>
	public const float FrameTime = 0.125f;

	/// <summary>Called after a scene's objects are built, before its first frame.</summary>
	public static Action Loaded;

	/// <summary>Opens the first scene and runs its first frame.</summary>
	public static void Start() {
		// Must be set before the first LoadScene; the lambda builds the objects and only then
		// calls Loaded, so a snapshot taken there sees the whole new scene.
		SceneManager.Build = name => { Build(name); Loaded?.Invoke(); };
		SceneManager.LoadScene("MainMenu");
		// The first frame runs Start on the MainMenu scripts, so their effects exist before the
		// first typed line.
		Engine.Frame(FrameTime);
	}

	/// <summary>One line of the player's input; false when it names nothing known.</summary>
	public static bool Line(string line) {
		// Runs of spaces count as one and leading or trailing spaces are dropped, so "levelId = 1"
		// gives three words while "levelId=1" is one word and is tried as a handler name.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait") {
			// Seconds are read with the invariant culture and rounded to whole frames: "wait 1.5"
			// is 12 frames, "wait 0.1" rounds 0.8 up to 1 frame, and "wait 0.05" rounds 0.4 down
			// to none. A wait runs no extra frame after its loop and never clicks.
			for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--) {
				Engine.Frame(FrameTime);
			}
			return true;
		}
		// A right click is recognised before the switch, so it is always known and is never tried
		// as a handler name.
		bool rightClick = words.Length == 1 && words[0] == "rightclick";
		// One word is a tap, "show X" or "hide X" toggles an object, and three words with "=" in
		// the middle set a field; an empty line or any other shape is unknown.
		bool known = rightClick || words.Length switch {
			1 => Tap(words[0]),
			2 when words[0] == "show" || words[0] == "hide" => Show(words[1], words[0] == "show"),
			3 when words[1] == "=" => Set(words[0], words[2]),
			_ => false,
		};
		// Known or not, the line is followed by one frame, so a tap's result and the scripts'
		// Update are in place before the caller reports; button 1 is the right mouse button in
		// Unity's numbering, and -1 matches no button.
		Engine.Frame(FrameTime, rightClick ? 1 : -1);
		return known;
	}

	/// <summary>A tap on the button wired to a handler: the first active script that has it.</summary>
	static bool Tap(string handler) {
		// Walks enabled scripts on active objects in creation order and takes the first whose own
		// class declares a public parameterless instance method of that name; DeclaredOnly keeps
		// inherited members out, and a handler on a hidden panel cannot be tapped.
		var script = Engine.Scripts().FirstOrDefault(s =>
			s.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
		// Going through Engine.Call means an exception inside the handler is printed and the tap
		// still counts as known.
		if (script != null) Engine.Call(script, handler);
		return script != null;
	}

	/// <summary>
	/// Unlike GameObject.Find, this also sees inactive objects, so a hidden panel can be shown;
	/// with duplicate names only the first one built is changed.
	/// </summary>
	static bool Show(string name, bool active) {
		var found = Engine.Objects.FirstOrDefault(o => o.name == name);
		found?.SetActive(active);
		return found != null;
	}

	/// <summary>
	/// Only public static fields of StaticVariables are found, by exact case-sensitive name; the
	/// text is converted to the field's type, so "true" sets a bool and "12" sets an int.
	/// </summary>
	static bool Set(string name, string value) {
		var field = typeof(StaticVariables).GetField(name);
		field?.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
		return field != null;
	}

	/// <summary>
	/// A scene name not listed here builds no objects, leaving the scene empty.
	/// </summary>
	public static void Build(string scene) {
		switch (scene) {
		case "MainMenu":
			var menu = Obj("MainMenu");
			menu.AddComponent<PlayerPrf>();
			menu.AddComponent<MainMenuUIControl>();
			break;
		case "CharachterSelection":
			CharachterSelection();
			break;
		case "GamePlay":
			GamePlay();
			break;
		}
	}

	/// <summary>
	/// The tag is set at creation so FindWithTag can reach the object while it and its parents are
	/// active; SetActive(false) here calls no OnDisable because no script is attached yet.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.SetParent(parent?.transform);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Builds a child object under parent carrying one component of type T and returns that
	/// component.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

	/// <summary>Ten objects, one a level or a character, made from their index 0 to 9.</summary>
	static GameObject[] Ten(Func<int, GameObject> make) => Enumerable.Range(0, 10).Select(make).ToArray();

	static void CharachterSelection() {
		// The character screen that shows the price label for a locked character is not in this code.
		var characters = Obj("CharacterPanel");
		// The label starts hidden, so its PriceChange only runs once a line shows it.
		var price = Add<Text>("PriceLabel", characters, false);
		var priceChange = price.gameObject.AddComponent<PriceChange>();
		priceChange.Price = price;
		// Nine prices, 500 to 4500, with character 1 at index 0; the tests read character 3's
		// price at index 2.
		priceChange.CharacterPrices = Enumerable.Range(1, 9).Select(i => 500 * i).ToArray();
		var network = characters.AddComponent<NetworkCheck>();
		network.InstNoConnection = Obj("NoConnectionPanel", characters, false);
		network.PlayButton = Obj("CharacterPlayButton", characters);
		network.BackButton = Obj("CharacterBackButton", characters);
		network.InstNotEnoughCash = Obj("NotEnoughCashPanel", characters, false);
		network.UpperWatchVideoButton = Obj("UpperWatchVideoButton", characters);

		var levels = Obj("LevelPanel");
		// Lock objects are named from 1: index i holds "Lock" + (i + 1), so Lock1 is the first
		// level's lock.
		levels.AddComponent<LevelLockControl>().LockImages = Ten(i => Obj("Lock" + (i + 1), levels));
		// One loading screen object is shared by both level scripts.
		var loading = Obj("LoadingScreen", levels, false);
		levels.AddComponent<LevelSelectionUI>().LoadingScreen = loading;
		var control = levels.AddComponent<LevelSelectionUIControl>();
		control.LoadingScreen = loading;
		control.CompletePreviousLevelToUnlockInst = Obj("CompletePreviousLevelHint", levels, false);
		control.PlayButton = Obj("PlayButton", levels);
		control.BackButton = Obj("BackButton", levels);
		control.WatchVideoButton = Obj("WatchVideoButton", levels);
	}

	static void GamePlay() {
		var game = Obj("GameController");
		game.AddComponent<AudioSource>();
		var c = game.AddComponent<GameController>();
		c.Fade = game.AddComponent<Fading>();
		// Babies start hidden; each holds an inactive Arrow child carrying LookAt and a muted
		// AudioSource, and the index in the name matches the character id the tests pick.
		c.BaBies = Ten(i => {
			var baby = Obj("Baby" + i, null, false);
			Add<LookAt>("Arrow" + i, baby, false);
			baby.AddComponent<AudioSource>().mute = true;
			return baby;
		});
		// Meshes and clothes are children of the baby with the same index.
		c.BabyMeshes = Ten(i => Obj("BabyMesh" + i, c.BaBies[i]));
		c.ClotheinHand = Ten(i => Obj("ClotheInHand" + i, c.BaBies[i], false));
		// Positions are named from 1 to match the level number, while the array index is the level
		// minus 1.
		c.BabyPositions = Ten(i => Obj("BabyPosition" + (i + 1)));
		c.Levels = Obj("Levels");
		c.LevelProps = Obj("LevelProps");
		for (int i = 0; i < 10; i++) {
			// Level index i sits at x = 10 i: for level 1 the baby position is (0, 0, 0), the
			// target (0, 0, 5) and the finish (-5, 0, 0); each target and finish is parented to an
			// inactive per-level object, so FindWithTag only reaches those of the level that is
			// shown.
			c.BabyPositions[i].transform.position = new Vector3(10 * i, 0, 0);
			Obj("Target" + (i + 1), Obj("Level" + (i + 1), c.Levels, false), tag: "Target").transform.position = new Vector3(10 * i, 0, 5);
			Obj("Finish" + (i + 1), Obj("LevelProps" + (i + 1), c.LevelProps, false), tag: "Finish").transform.position = new Vector3(10 * i - 5, 0, 0);
		}
		// The three pick-up objects exist in every level; each ObjectDisappear flag marks which
		// one it is.
		Obj("Toy", tag: "ToyPick").AddComponent<ObjectDisappear>().Toy = true;
		Obj("Feeder").AddComponent<ObjectDisappear>().Feeder = true;
		Obj("LevelSevenToys", tag: "ToyPick").AddComponent<ObjectDisappear>().LevelSevenToys = true;
		c.BoyMat = new Material();
		c.FlushSound = new AudioClip { name = "FlushSound" };
		c.BabyCrySound = new AudioClip { name = "BabyCrySound" };
		// Per level: level 1 has 90 seconds and level 10 has 360, the cash award is 100 times the
		// level, and every level has 12 coins.
		c.TargetTime = Enumerable.Range(1, 10).Select(i => 60f + 30 * i).ToArray();
		c.LevelAwardCash = Enumerable.Range(1, 10).Select(i => 100 * i).ToArray();
		c.TotalCoins = Enumerable.Repeat(12, 10).ToArray();

		// The camera also carries an AudioListener and an AudioSource, whose enabled and mute
		// states the tests read.
		c.MainCamera = Obj("MainCamera");
		c.MainCamera.AddComponent<Camera>();
		c.MainCamera.AddComponent<AudioListener>();
		c.MainCamera.AddComponent<AudioSource>();
		c.ToiletAnimation = Obj("ToiletAnimation", null, false);
		c.FlushButton = Obj("FlushButton", c.ToiletAnimation);
		c.FlushWater = Obj("FlushWater", c.ToiletAnimation, false);
		c.HandWashAnimation = Obj("HandWashAnimation", null, false);
		c.ClothWashAnimation = Obj("ClothWashAnimation", null, false);
		c.BathAnimation = Obj("BathAnimation", null, false);

		var ui = Obj("Canvas");
		c.Jump = Add<Image>("Jump", ui);
		c.JoyStickBackGround = Add<Image>("JoyStickBackGround", ui);
		c.JoyStick = Add<Image>("JoyStick", c.JoyStickBackGround.gameObject);
		var walking = Obj("WalkingControls", ui);
		// The walking controls hold an AccelerateButton child with TruckControls, and the
		// OnDisableButton on the parent keeps that child.
		walking.AddComponent<OnDisableButton>().AccelerateButton = Add<TruckControls>("AccelerateButton", walking).gameObject;
		c.CutSceneBorder = Obj("CutSceneBorder", ui, false);
		c.LevelNo = Add<Text>("LevelNo", ui);
		c.PauseButton = Obj("PauseButton", ui);
		c.TimePanel = Obj("TimePanel", ui);
		c.TimeText = Add<Text>("TimeText", c.TimePanel);
		c.CashPanel = Obj("CashPanel", ui);
		c.CoinCounter = Obj("CoinCounter", ui);
		c.ToyCounter = Obj("ToyCounter", ui, false);
		c.CandyCounter = Obj("CandyCounter", ui, false);
		c.ObjectivePanel = Obj("ObjectivePanel", ui, false);
		c.ObjectiveText = Add<Text>("ObjectiveText", c.ObjectivePanel);
		var background = Add<Image>("PanelBackground", ui);
		// The opacity script points at its own object and starts at a rate of 0.6.
		var opacity = background.gameObject.AddComponent<OpacityChange>();
		opacity.bg = background.gameObject;
		opacity.TransperancyRate = 0.6f;
		c.PauseScreen = Obj("PauseScreen", ui, false);
		c.LevelCompleteDialog = Obj("LevelCompleteDialog", ui, false);
		c.LevelFailDialog = Obj("LevelFailDialog", ui, false);
		c.RateUsDialog = Obj("RateUsDialog", ui, false);
		Obj("Screenshots").AddComponent<ScreenshotsScript>();
	}
}
