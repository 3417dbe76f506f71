/*
 * Plays the game through Scenes.Line and checks its objects, saved values and printed lines. The
 * constructor clears PlayerPrefs, captures the console in a StringWriter and starts at MainMenu,
 * so each test begins from a first run; StaticVariables and Time.timeScale are not reset here, so
 * tests set those they rely on. Run asserts that every line is known and returns only what was
 * printed during that call, and the lookup helpers search the current scene's objects, active or
 * not, by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (PlayerPrefs, StaticVariables, the scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a first run at MainMenu, with the example's own scenes, and plays typed lines
/// as the player would.
/// </summary>
public class GameTests {
	/// <summary>
	/// Everything the game and the stubs print lands here, including the ad, sound, open and
	/// screenshot lines the tests search for.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// Cleared before Start so MainMenu sees no saved keys and writes a first run's values.
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Scenes.Start();
	}

	/// <summary>Plays the lines; returns what the game printed meanwhile.</summary>
	string Run(params string[] lines) {
		// Emptying the buffer first makes the returned text cover only these lines.
		output.GetStringBuilder().Clear();
		// The line itself is the failure message, so an unknown handler or object fails naming it.
		foreach (string line in lines) Assert.True(Scenes.Line(line), line);
		return output.ToString();
	}

	/// <summary>Opens a level from the main menu, with every level unlocked.</summary>
	void Level(int level, int character = 0) {
		// Saving level 10 unlocks every level; the main menu's play tap then opens
		// CharachterSelection and the "Level" + n tap opens that level.
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 10);
		StaticVariables.CharachterId = character;
		Run("PlayButtonPressed", "Level" + level);
	}

	/// <summary>
	/// First throws when no object has the name; since a scene load clears Engine.Objects, only the
	/// current scene is searched.
	/// </summary>
	static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);
	static bool Shown(string name) => Named(name).activeSelf;
	static string Text(string name) => Named(name).GetComponent<Text>().text;
	static string Scene => SceneManager.GetActiveScene().name;
	static int SavedLevel => PlayerPrefs.GetInt(StaticVariables.LevelPrefs);
	static int Cash => PlayerPrefs.GetInt(StaticVariables.Cash);
	/// <summary>
	/// Read afresh on every use, so after a reload it gives the new scene's controller, which the
	/// restart tests tell apart with NotSame.
	/// </summary>
	static GameController Controller => Named("GameController").GetComponent<GameController>();

	[Fact]
	public void FirstRunUnlocksLevelOneAndCharacterZeroAndNeverOverwritesSavedValues() {
		// A first run saves level 1, no cash and character 0 as unlocked.
		Assert.Equal((1, 0, 1), (SavedLevel, Cash, PlayerPrefs.GetInt(StaticVariables.CharPrefs + 0)));
		// Characters 1 to 9 get a saved key holding 0, not a missing key.
		Assert.All(Enumerable.Range(1, 9), i => Assert.True(PlayerPrefs.HasKey(StaticVariables.CharPrefs + i) && PlayerPrefs.GetInt(StaticVariables.CharPrefs + i) == 0));
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 4);
		PlayerPrefs.SetInt(StaticVariables.Cash, 300);
		PlayerPrefs.SetInt(StaticVariables.CharPrefs + 2, 1);
		// Starting again without clearing PlayerPrefs keeps every saved value.
		Scenes.Start();
		Assert.Equal((4, 300, 1), (SavedLevel, Cash, PlayerPrefs.GetInt(StaticVariables.CharPrefs + 2)));
	}

	[Fact]
	public void MainMenuPlaysTheVideoBeforeCharacterSelectionAndOpensTheStore() {
		Assert.Contains("open: " + AdNetwork.rateUsLink(), Run("RateusButton"));
		Assert.Contains("open: " + AdNetwork.moreAppsLink(), Run("MoreAppsButton"));
		// The same tap prints the video ad and leaves for CharachterSelection.
		Assert.Contains("ad: Unity video", Run("PlayButtonPressed"));
		Assert.Equal("CharachterSelection", Scene);
	}

	[Fact]
	public void UnlockedLevelsLoseTheirLocksAndTimeRunsAgain() {
		PlayerPrefs.SetInt(StaticVariables.LevelPrefs, 3);
		// Time is frozen before opening the level screen to show that the screen sets it back to
		// 1.
		Time.timeScale = 0;
		Run("PlayButtonPressed");
		Assert.Equal(1, Time.timeScale);
		// With 3 saved, Lock1 to Lock3 are hidden and Lock4 to Lock10 still shown.
		Assert.All(Enumerable.Range(1, 10), i => Assert.Equal(i > 3, Shown("Lock" + i)));
	}

	[Fact]
	public void LevelButtonsStoreTheLevelAndOpenOnlyAnUnlockedOne() {
		// Tapping a locked level stores its id but stays on the screen with no loading screen.
		Run("PlayButtonPressed", "Level2");
		Assert.Equal((2, "CharachterSelection", false), (StaticVariables.levelId, Scene, Shown("LoadingScreen")));
		Run("Level1");
		Assert.Equal((1, "GamePlay"), (StaticVariables.levelId, Scene));
	}

	[Fact]
	public void LevelPanelPlayShowsTheHintForALockedLevelAndOpensAnUnlockedOne() {
		// Level 2 is stored while only level 1 is unlocked, so the panel's play tap shows the hint
		// and hides the three buttons.
		Run("PlayButtonPressed", "Level2", "PlayButtonPressed");
		string[] buttons = { "PlayButton", "BackButton", "WatchVideoButton" };
		Assert.True(Shown("CompletePreviousLevelHint"));
		Assert.All(buttons, b => Assert.False(Shown(b)));
		Run("CompletePreviousLevelInstOKPressed");
		Assert.False(Shown("CompletePreviousLevelHint"));
		Assert.All(buttons, b => Assert.True(Shown(b)));
		var panel = Named("LevelPanel");
		Run("BackButtonPressed");
		// A different LevelPanel object means the back button reloaded the scene.
		Assert.NotSame(panel, Named("LevelPanel"));
		// Setting levelId directly to an unlocked level lets the same play tap open GamePlay.
		Run("levelId = 1", "PlayButtonPressed");
		Assert.Equal("GamePlay", Scene);
	}

	[Fact]
	public void WatchVideoAsksForTheRewardedVideoOnlyWithANetwork() {
		Run("PlayButtonPressed");
		// Carrier data and local network both count as a connection.
		foreach (var network in new[] { NetworkReachability.ReachableViaCarrierDataNetwork, NetworkReachability.ReachableViaLocalAreaNetwork }) {
			Application.internetReachability = network;
			Assert.Contains("ad: Unity rewarded video", Run("InternetCheckButton"));
		}
		Application.internetReachability = NetworkReachability.NotReachable;
		// The cash panel is shown and the upper button hidden first, so the checks below see the
		// tap hide one and the OK restore the other.
		Run("show NotEnoughCashPanel", "hide UpperWatchVideoButton");
		Assert.DoesNotContain("rewarded", Run("InternetCheckButton"));
		Assert.Equal((true, false, false, false), (Shown("NoConnectionPanel"), Shown("CharacterPlayButton"), Shown("CharacterBackButton"), Shown("NotEnoughCashPanel")));
		Run("NoConnectionInstOKPressed");
		Assert.Equal((false, true, true, true), (Shown("NoConnectionPanel"), Shown("CharacterPlayButton"), Shown("CharacterBackButton"), Shown("UpperWatchVideoButton")));
		// The not-enough-cash panel may be left unassigned.
		Named("CharacterPanel").GetComponent<NetworkCheck>().InstNotEnoughCash = null;
		// Engine.Call prints any exception with its type name, so no "Exception" in the output
		// means the tap ran through with the field null.
		Assert.DoesNotContain("Exception", Run("InternetCheckButton"));
		Assert.True(Shown("NoConnectionPanel"));
	}

	[Fact]
	public void GetHtmlFromUriReadsTheFirst80CharactersOfASuccessfulPageOnly() {
		// Binding port 0 lets the system pick a free port; it is released at once and reused for
		// the HTTP listener.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
		probe.Stop();
		using var listener = new HttpListener();
		listener.Prefixes.Add(address);
		listener.Start();
		string page = new string('a', 60) + new string('b', 40);
		// The server answers exactly two requests, 404 for /missing and 200 otherwise, each with
		// the same 100-character body.
		Task.Run(() => {
			for (int i = 0; i < 2; i++) {
				var context = listener.GetContext();
				context.Response.StatusCode = context.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
				context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(page));
				context.Response.Close();
			}
		});
		var check = new GameObject("Check").AddComponent<NetworkCheck>();
		// The first 80 characters are 60 'a' followed by 20 'b'.
		Assert.Equal(page.Substring(0, 80), check.GetHtmlFromUri(address + "page"));
		Assert.Equal("", check.GetHtmlFromUri(address + "missing"));
		listener.Stop();
		// With the listener stopped the request gets no answer, and the result is empty, as for
		// the 404.
		Assert.Equal("", check.GetHtmlFromUri(address));
	}

	[Fact]
	public void PriceLabelShowsTheChosenCharactersPriceAtOnce() {
		// Character 3's price is 1500, at index 2; the label shows it after the frame that follows
		// showing it.
		Run("PlayButtonPressed", "CharachterId = 3", "show PriceLabel");
		int[] prices = Named("PriceLabel").GetComponent<PriceChange>().CharacterPrices;
		Assert.Equal($"PRICE: {prices[2]} $", Text("PriceLabel"));
		// Changing the id with no tap updates the label, to 4500 for character 9.
		Run("CharachterId = 9");
		Assert.Equal($"PRICE: {prices[8]} $", Text("PriceLabel"));
	}

	[Fact]
	public void LevelStartPlacesTheChosenBabyAndShowsTheLevelAndItsObjective() {
		// Character 3 is a girl; her baby is moved to BabyPosition5, at (40, 0, 0), and the level
		// number is padded to "05".
		Level(5, character: 3);
		Assert.Equal(("She", "Her"), (StaticVariables.Gender, StaticVariables.GenderPronoun));
		Assert.True(Shown("Baby3") && Shown("Level5") && Shown("LevelProps5") && Shown("ObjectivePanel"));
		Assert.False(Shown("Baby0") || Shown("Level4"));
		Assert.Equal(Named("BabyPosition5").transform.position, Named("Baby3").transform.position);
		Assert.Equal("05", Text("LevelNo"));
		Assert.Equal("Take Baby to the Wardroob to Change Her Clothe...", Text("ObjectiveText"));
	}

	[Fact]
	public void LevelStartGivesBoysTheirPronounsTwoDigitLevelsAndAFreshLevelState() {
		// Leftover state from an earlier level is set first so the checks show that opening a
		// level clears it.
		StaticVariables.LevelComplete = StaticVariables.InsideToilet = StaticVariables.onetime = true;
		StaticVariables.PickedCandies = 12;
		// Character 9 is a boy, and level 10 shows as "10" with no padding.
		Level(10, character: 9);
		Assert.Equal(("He", "Him", "10"), (StaticVariables.Gender, StaticVariables.GenderPronoun, Text("LevelNo")));
		Assert.Equal("Baby is Very Hungury, Crying... Find Him Feeder...", Text("ObjectiveText"));
		Assert.False(StaticVariables.LevelComplete || StaticVariables.InsideToilet || StaticVariables.onetime);
		Assert.Equal(0, StaticVariables.PickedCandies);
	}

	[Fact]
	public void TimerRunsOnlyWhileNothingIsOpenAndTheControlsAndCameraFollow() {
		Level(1);
		var game = Controller;
		var camera = game.MainCamera;
		string[] controls = { "PauseButton", "TimePanel", "CashPanel", "CoinCounter" };
		// Before the objective's OK the timer stays at 90 and the controls, pause button and
		// camera listener stay off.
		Run("wait 1");
		Assert.Equal(90, game.TargetTime[0]);
		Assert.False(game.Jump.enabled || game.JoyStick.enabled || Shown("PauseButton") || camera.GetComponent<AudioListener>().enabled);
		// The OK line's frame plus the 8 frames of the wait make 9 frames of 0.125 s: 90 - 1.125 =
		// 88.875 s, shown as "01:28", and the banner ad appears.
		Assert.Contains("ad: banner shown", Run("OkButton", "wait 1"));
		Assert.Equal(90 - 9 * Scenes.FrameTime, game.TargetTime[0]);
		Assert.Equal("01:28", Text("TimeText"));
		Assert.True(game.Jump.enabled && game.JoyStick.enabled && game.JoyStickBackGround.enabled);
		Assert.All(controls, c => Assert.True(Shown(c)));
		Assert.False(camera.GetComponent<AudioSource>().mute);
		// Outside the three rooms the camera sees to 65, inside any of them to 40.
		Assert.Equal(65, camera.GetComponent<Camera>().farClipPlane);
		foreach (string room in new[] { "InsideToilet", "InsideBabyRoom", "InsideBedRoom" }) {
			Run(room + " = true");
			Assert.Equal(40, camera.GetComponent<Camera>().farClipPlane);
			Run(room + " = false");
		}
		// An open cut scene hides the banner, freezes the timer, cuts the view to 1, shows the
		// border, hides the controls and mutes the camera.
		Assert.Contains("ad: banner hidden", Run("show ToiletAnimation"));
		float time = game.TargetTime[0];
		Run("wait 1");
		Assert.Equal((time, 1f, true), (game.TargetTime[0], camera.GetComponent<Camera>().farClipPlane, Shown("CutSceneBorder")));
		Assert.All(controls, c => Assert.False(Shown(c)));
		Assert.True(camera.GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void BabyCriesUntilTheFeederIsFoundAndHoldsTheClothesWhileCarrying() {
		Level(3, character: 2);
		var cry = Named("Baby2").GetComponent<AudioSource>();
		// At level start the baby's cry plays, although the scene built its AudioSource muted.
		Assert.True(cry.enabled && !cry.mute);
		// Finding the feeder silences the cry by disabling its source, and carrying clothes shows
		// the matching ClotheInHand child.
		Run("FeederFound = true", "ClotheInHand = true");
		Assert.False(cry.enabled);
		Assert.True(Shown("ClotheInHand2"));
		Run("ClotheInHand = false");
		Assert.False(Shown("ClotheInHand2"));
	}

	/// <summary>
	/// Levels 6 and 9 have 12 coins or candies, as TotalCoins sets; level 7 has 7 toys.
	/// </summary>
	[Theory]
	[InlineData(6, "CoinCounter", "PickedCoins = 12", "Well Done! Now Take Baby to Him Bed, He is Tired")]
	[InlineData(7, "ToyCounter", "PickedToys = 7", "Well Done! Now Take Baby to the Baby WashBasin")]
	[InlineData(9, "CandyCounter", "PickedCandies = 12", "Well Done! That Was Sweet")]
	public void EachLevelCountsItsItemsAndPickingEveryOneShowsTheNextObjectiveOnce(int level, string counter, string picked, string objective) {
		Level(level);
		Run("OkButton");
		// Only the counter for the level's own item is shown.
		Assert.All(new[] { "CoinCounter", "ToyCounter", "CandyCounter" }, c => Assert.Equal(c == counter, Shown(c)));
		Run(picked);
		Assert.StartsWith(objective, Text("ObjectiveText"));
		Assert.True(Shown("ObjectivePanel"));
		Run("OkButton", "wait 1");
		Assert.False(Shown("ObjectivePanel"));
		// ParkingCounter ends at 1 even though several frames passed with every item picked.
		Assert.Equal(1, StaticVariables.ParkingCounter);
	}

	[Fact]
	public void TimeOutBringsTheFailDialogTwoSecondsLaterUnlessTheLevelIsComplete() {
		Level(1);
		Run("OkButton");
		// With 0.1 s left the time runs out in the first frame; 1.5 s later no dialog shows yet,
		// after 2.5 s it does.
		Controller.TargetTime[0] = 0.1f;
		Run("wait 1.5");
		Assert.False(Shown("LevelFailDialog"));
		Run("wait 1");
		Assert.True(Shown("LevelFailDialog"));
		var failed = Controller;
		// The fail dialog's restart and the plain restart each load a new GamePlay, the second
		// also printing the Chartboost ad.
		Run("LevelFailRestart");
		Assert.NotSame(failed, Controller);
		failed = Controller;
		Assert.Contains("ad: Chartboost interstitial", Run("Restart"));
		Assert.NotSame(failed, Controller);
		Run("OkButton", "LevelComplete = true");
		// With LevelComplete set, a timer at 0 brings no fail dialog even after 3 seconds.
		Controller.TargetTime[0] = 0;
		Run("wait 3");
		Assert.False(Shown("LevelFailDialog"));
	}

	[Fact]
	public void CompletingTheHighestLevelAwardsCashOnceAndUnlocksTheNext() {
		// Completing level 1 while it is the highest unlocked gives its 100 cash and saves level 2
		// in the same frame; the dialog comes later.
		Run("PlayButtonPressed", "Level1", "OkButton", "LevelComplete = true");
		Assert.Equal((100, 2, false), (Cash, SavedLevel, Shown("LevelCompleteDialog")));
		Run("wait 1");
		// A second later the complete and rate-us dialogs show and the cash is still 100.
		Assert.Equal((100, true, true), (Cash, Shown("LevelCompleteDialog"), Shown("RateUsDialog")));
		// With addcall false the next-level tap shows the AdMob ad; the second next-level tap
		// below shows none.
		StaticVariables.addcall = false;
		Assert.Contains("ad: AdMob interstitial", Run("NextLevelButton"));
		Assert.Equal("CharachterSelection", Scene);
		Run("Level1", "LevelComplete = true", "wait 1");
		// Replaying level 1 adds another 100 but does not move the saved level past 2.
		Assert.Equal((200, 2), (Cash, SavedLevel));
		Assert.DoesNotContain("AdMob", Run("NextLevelButton"));
		Run("Level2", "HomeButton");
		Assert.Equal("MainMenu", Scene);
		Level(10);
		Run("LevelComplete = true");
		// Finishing level 10 leaves the saved level at 10.
		Assert.Equal(10, SavedLevel);
	}

	[Theory]
	[InlineData(1, "Baby has Used the Toilet Now Take the Baby to the Washbasin & wash Him Hands!")]
	[InlineData(10, "Baby has Used the Toilet.. But He Feels Untidy & Dirty.. Take Him To the Showers!")]
	public void FlushEndsTheToiletSceneThreeSecondsLater(int level, string objective) {
		Level(level);
		// The arrow is hidden first to show that the end of the toilet scene brings it back.
		Run("OkButton", "hide Arrow0", "show ToiletAnimation");
		Assert.Contains("sound: FlushSound", Run("FlushButtonPressed"));
		Assert.True(Shown("FlushWater") && !Shown("FlushButton"));
		// 2.5 s after the flush the toilet scene is still open; at 3 s it closes with the water,
		// shows the arrow and gives the level's next objective.
		Run("wait 2.5");
		Assert.True(Shown("ToiletAnimation"));
		Run("wait 0.5");
		Assert.False(Shown("ToiletAnimation") || Shown("FlushWater"));
		Assert.True(Shown("Arrow0") && Shown("ObjectivePanel"));
		Assert.Equal(objective, Text("ObjectiveText"));
	}

	[Fact]
	public void OkClosesTheObjectiveAndRateUsAnswersLaterOrRate() {
		Level(1);
		Run("OkButton");
		// OK hides the objective and shows the baby's arrow.
		Assert.True(Shown("Arrow0") && !Shown("ObjectivePanel"));
		Run("show RateUsDialog", "RateUsDialogLaterPressed");
		Assert.False(Shown("RateUsDialog"));
		Run("show RateUsDialog");
		Assert.Contains("open: " + AdNetwork.rateUsLink(), Run("RateUsDialogRateUSPressed"));
		Assert.False(Shown("RateUsDialog"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndLeadsToARestartOrHome() {
		Level(1);
		Run("OkButton", "PauseButtonPressed");
		float time = Controller.TargetTime[0];
		Run("wait 1");
		// While paused each frame's deltaTime is 0, so the timer does not move.
		Assert.Equal((0f, true, time), (Time.timeScale, Shown("PauseScreen"), Controller.TargetTime[0]));
		Run("ResumeButtonPressed");
		Assert.Equal((1f, false), (Time.timeScale, Shown("PauseScreen")));
		var paused = Controller;
		Run("PauseButtonPressed", "RestartButtonPause");
		// Restarting from pause loads a new controller and sets time back to 1.
		Assert.Equal((false, 1f), (ReferenceEquals(paused, Controller), Time.timeScale));
		Run("HomeButtonPause");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void ArrowPointsAtTheTargetThenFinishThenAToyAndHidesWhenNoneIsLeft() {
		Level(1);
		Run("OkButton");
		var arrow = Named("Arrow0").transform;
		// The toy is placed off every axis so both the turn and the tilt of the arrow are checked.
		Named("Toy").transform.position = new Vector3(3, 4, 12);
		foreach (string goal in new[] { "Target1", "Finish1", "Toy" }) {
			Vector3 d = Named(goal).transform.position - arrow.position;
			float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			// forward must match the unit vector towards the goal to 3 decimals; hiding the goal
			// makes the arrow turn to the next one.
			Assert.Equal(d.x / length, arrow.forward.x, 3);
			Assert.Equal(d.y / length, arrow.forward.y, 3);
			Assert.Equal(d.z / length, arrow.forward.z, 3);
			Run("hide " + goal);
		}
		// With Target1, Finish1 and Toy hidden the arrow still shows for the remaining ToyPick
		// object, LevelSevenToys, and hides once that is gone.
		Assert.True(Shown("Arrow0"));
		Run("hide LevelSevenToys");
		Assert.False(Shown("Arrow0"));
	}

	[Theory]
	[InlineData(2, "Toy")]
	[InlineData(3, "Feeder")]
	[InlineData(7, "LevelSevenToys")]
	[InlineData(10, "Feeder")]
	public void TheItemToFindIsHiddenInItsLevelOnly(int level, string hidden) {
		Level(level);
		// The level's own item is the only one of the three hidden at start.
		Assert.All(new[] { "Toy", "Feeder", "LevelSevenToys" }, item => Assert.Equal(item != hidden, Shown(item)));
	}

	[Fact]
	public void HidingTheWalkingControlsReleasesEveryHeldPress() {
		Level(1);
		var truck = Named("AccelerateButton").GetComponent<TruckControls>();
		truck.Accelerate = truck.Right = truck.Left = truck.Brake = true;
		// Hiding the parent runs OnDisable on its OnDisableButton, which clears all four presses.
		Run("hide WalkingControls");
		Assert.Equal((false, false, false, false), (truck.Accelerate, truck.Right, truck.Left, truck.Brake));
	}

	[Fact]
	public void PanelBackgroundAlphaFollowsTheTransparencyRate() {
		Level(1);
		Named("PanelBackground").GetComponent<OpacityChange>().TransperancyRate = 0.25f;
		Run("wait 0.125");
		var color = Named("PanelBackground").GetComponent<Image>().color;
		// One frame sets the alpha to the rate, 0.25, and leaves red at 1.
		Assert.Equal((1f, 0.25f), (color.r, color.a));
	}

	[Fact]
	public void EachRightClickSavesTheNextNumberedScreenshotAt4x() {
		Level(1);
		// Each right click saves one file at 4x, a frame without a click saves none, and the
		// number carries on across a scene reload.
		Assert.Contains("screenshot: screenshot2.png at 4x", Run("rightclick"));
		Assert.DoesNotContain("screenshot", Run("wait 1"));
		Run("RestartButtonPause");
		Assert.Contains("screenshot: screenshot3.png at 4x", Run("rightclick"));
	}
}
