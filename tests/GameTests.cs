using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the runs take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the build as the start does, at the main menu, and reads what the stand-ins
/// print and what the last OnGUI pass drew.
/// </summary>
public class GameTests {

	readonly StringWriter log = new StringWriter();

	public GameTests() {
		// Output is redirected before Player.Start so the first scene and banner lines already
		// land in the buffer.
		Console.SetOut(log);
		Player.Start();
	}

	static string Scene {
		get { return Engine.scenes[Application.loadedLevel].name; }
	}

	static game Level {
		get { return GameObject.Find("Level").GetComponent<game>(); }
	}

	static Car CarScript {
		get { return GameObject.FindGameObjectWithTag("car").GetComponent<Car>(); }
	}

	string LastAd() {
		// Trim drops the carriage return left on CRLF output. Last throws if no banner line was
		// printed at all.
		return log.ToString().Split('\n').Last(line => line.StartsWith("Ads:")).Trim();
	}

	static GUIDraw Drawn(string name) {
		// Null when nothing of that name was drawn in the last pass, which the Null assertions
		// rely on. The rect already includes any group shift.
		return Engine.draws.LastOrDefault(draw => draw.name == name);
	}

	static bool OnScreen(string name) {
		// Only the top-left corner is checked against the 1280 x 720 screen, so a rect pushed past
		// the right or bottom edge counts as off screen.
		return Drawn(name).rect.x < Screen.width && Drawn(name).rect.y < Screen.height;
	}

	static void Tap(string name) {
		Rect rect = Drawn(name).rect;
		// A load this tap asks for happens at the end of the same frame, so the caller sees the
		// new scene at once.
		Engine.Frame(click: (rect.x + rect.width / 2, rect.y + rect.height / 2));
	}

	static void Open(string scene) {
		// LoadLevel only marks the scene as pending. The first frame loads it at its end and runs
		// Awake, and the second runs Start, Update and OnGUI so draws hold the new scene.
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void MainMenuButtonsAndEscape() {
		// Taps near each button's far corner, which only the group's 25, 10 shift puts in reach.
		Engine.Frame(click: (1280 * 0.08f + 25 + 110, 720 * 0.68f + 10 + 110));
		Assert.Contains("OpenURL: market://search?q=pub:Dr+Pee", log.ToString());
		Assert.Equal("mainMenu", Scene);
		Assert.Equal("Ads: banner shown", LastAd());

		Engine.Frame(click: (1280 * 0.08f + 25 + 110, 720 * 0.45f + 10 + 110));
		Assert.Equal("instructionScreen", Scene);

		// Restarting the run returns to the main menu, because instructionScreen creates nothing
		// that can be tapped.
		Player.Start();
		Engine.Frame(click: (1280 * 0.08f + 25 + 110, 720 * 0.22f + 10 + 110));
		Assert.Equal("levelSelection", Scene);
		Assert.Equal("Ads: banner hidden", LastAd());

		Player.Start();
		Engine.Frame(key: "escape");
		Assert.True(Engine.quitAsked);
	}

	[Fact]
	public void LevelTileGoesThroughLoadingIntoItsLevel() {
		Tap("texMains0");
		Engine.Frame();
		Tap("texMains12");
		Assert.Equal("LevelM", PlayerPrefs.GetString("LevelToLoad"));
		Assert.Equal("Loading", Scene);
		Engine.Frame();
		Assert.Equal("LevelM", Scene);
	}

	[Fact]
	public void BackKeepsTheStoredLevel() {
		PlayerPrefs.SetString("LevelToLoad", "LevelC");
		Tap("texMains0");
		Engine.Frame();
		Tap("texMains15");
		Assert.Equal("mainMenu", Scene);
		Assert.Equal("LevelC", PlayerPrefs.GetString("LevelToLoad"));
	}

	[Fact]
	public void LoadingWithNothingStoredStays() {
		Open("Loading");
		Engine.Wait(1);
		Assert.Equal("Loading", Scene);
		Assert.DoesNotContain("Error", log.ToString());
	}

	[Fact]
	public void OutOfTimeStopsTheCarThenRetryAndRReload() {
		Open("LevelA");
		// At a step of 1/30 s this is Math.Round(165) = 165 frames.
		Engine.Wait(5.5f);
		Assert.Equal("00:54", Drawn("time").text);
		Engine.Wait(55);
		Assert.NotNull(Drawn("outoftime"));
		Assert.False(CarScript.enabled);
		Assert.False(OnScreen("retryTexture"));
		// 2.1 s is 63 frames, just past the level's timerDelay of 2 set by Player.
		Engine.Wait(2.1f);
		Assert.True(OnScreen("retryTexture") && OnScreen("mainTexture"));

		Tap("retryTexture");
		Engine.Frame();
		Assert.Equal("LevelA", Scene);
		Assert.Equal("01:00", Drawn("time").text);
		Assert.True(CarScript.enabled);

		Engine.Wait(3);
		Engine.Frame(key: "r");
		// The key is down in one frame and up in the next, and a scene asked for in that frame
		// loads at its end.
		Engine.Frame();
		Assert.Equal("01:00", Drawn("time").text);
	}

	[Fact]
	public void ParkedCarClearsAndNextLoadsTheNextLevel() {
		Open("LevelA");
		Level.carParked = true;
		Engine.Wait(2.1f);
		Assert.NotNull(Drawn("clear"));
		Assert.False(CarScript.enabled);
		Tap("nextTexture");
		Assert.Equal("LevelB", Scene);

		// The last level's Next goes back to the main menu.
		Open("LevelO");
		Level.carParked = true;
		Level.trailerParked = true;
		Engine.Wait(2.1f);
		Tap("nextTexture");
		Assert.Equal("mainMenu", Scene);
	}

	[Fact]
	public void TrailerLevelNeedsBothParked() {
		Open("LevelK");
		Level.carParked = true;
		Engine.Frame();
		Assert.Null(Drawn("clear"));
		Level.trailerParked = true;
		Engine.Frame();
		Assert.NotNull(Drawn("clear"));
	}

	[Fact]
	public void CrashedWinsOverOutOfTimeAndCargoLost() {
		Open("LevelA");
		Engine.Wait(61);
		Level.CargoLost();
		Engine.Frame();
		Assert.NotNull(Drawn("outoftime"));
		Assert.Null(Drawn("cargolost"));
		Level.Crashed();
		Engine.Frame();
		Assert.NotNull(Drawn("crashed"));
		Assert.Null(Drawn("outoftime"));
	}

	[Fact]
	public void ConnectPadShowsTheConnectedTexture() {
		Open("LevelK");
		GUITexture pad = GameObject.Find("Connect Pad").GetComponent<GUITexture>();
		Assert.Equal("disConnectedTex", pad.texture.name);
		Level.connected = true;
		Engine.Frame();
		Assert.Equal("connectedTex", pad.texture.name);
	}

	[Fact]
	public void StoreButtonAndMainAfterTheLevelEnds() {
		Open("LevelA");
		Assert.Equal("Ads: banner shown top right", LastAd());
		Level.Crashed();
		Engine.Wait(2.1f);
		Tap("playTexture");
		Assert.Contains("OpenURL: market://search?q=pub:Example+Studio", log.ToString());
		Tap("mainTexture");
		Assert.Equal("mainMenu", Scene);
		Assert.Equal("Ads: banner hidden", LastAd());
	}

	[Fact]
	public void FormatTimePadsToTwoDigits() {
		Open("LevelA");
		// 605 seconds is 10 minutes and 5 seconds, so both fields need no padding.
		Level.timeLeft = 605;
		Engine.Frame();
		Assert.Equal("10:05", Level.FormatTime());
	}
}
