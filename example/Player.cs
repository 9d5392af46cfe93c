using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Unity player's part: the screen, the frame step, the build list and what each scene holds,
/// as the scene files would set them. Missing art is a blank texture named after its field. The
/// tests start the very same build.
/// </summary>
public static class Player {

	public static void Start() {
		Screen.width = 1280;
		Screen.height = 720;
		Time.deltaTime = 1f / 30f;
		var buildList = new List<(string, Action)> {
			("mainMenu", Menu<MainMenuScript>(3)),
			("levelSelection", Menu<LevelSelection>(16)),
			("instructionScreen", () => {}),
			("Loading", Loading),
		};
		// LevelK to LevelO have a trailer.
		foreach (char letter in "ABCDEFGHIJKLMNO")
			buildList.Add(("Level" + letter, () => Level(letter >= 'K')));
		Engine.Run(buildList.ToArray());
		Engine.Frame();
	}

	// The main menu and the level selection read the same fields, with a rect and a texture a
	// button.
	static Action Menu<T>(int buttons) where T : MonoBehaviour, new() {
		return () => {
			var screen = new GameObject(typeof(T).Name);
			screen.AddComponent<AdvertisementManager>();
			dynamic script = screen.AddComponent<T>();
			script.mainGUI = Background(screen);
			script.rects = Enumerable.Repeat(new Rect(0, 0, 120, 120), buttons).ToArray();
			script.texMains = Enumerable.Range(0, buttons).Select(button => (Texture)Art("texMains" + button)).ToArray();
			script.hideSkin = new GUISkin();
			script.defaultSkin = new GUISkin();
			script.testStyle = (GUIStyle)"testStyle";
		};
	}

	static void Loading() {
		var screen = new GameObject("Loading");
		screen.AddComponent<AdvertisementManager>();
		screen.AddComponent<LoadingScript>().mainGUI = Background(screen);
	}

	static void Level(bool trailer) {
		var level = new GameObject("Level");
		level.AddComponent<AdvertisementManager>();
		var script = level.AddComponent<game>();
		script.skin = new GUISkin();
		script.playTexture = Art("playTexture");
		script.moreTexture = Art("moreTexture");
		script.mainTexture = Art("mainTexture");
		script.nextTexture = Art("nextTexture");
		script.retryTexture = Art("retryTexture");
		script.connectedTex = Art("connectedTex");
		script.disConnectedTex = Art("disConnectedTex");
		script.timeLeft = 60;
		script.timerDelay = 2;
		new GameObject("Car") { tag = "car" }.AddComponent<Car>();
		new GameObject("Connect Pad").AddComponent<GUITexture>();
		if (trailer)
			new GameObject("Trailer") { tag = "trailer" };
	}

	static GUITexture Background(GameObject screen) {
		var background = screen.AddComponent<GUITexture>();
		background.texture = Art("mainGUI");
		return background;
	}

	static Texture2D Art(string name) {
		return new Texture2D { name = name };
	}
}
