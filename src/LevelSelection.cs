/*
 * Shows a full-screen level picker of sixteen image buttons: fifteen start a level and the last
 * returns to the main menu. Start fixes each button's position as a fraction of the screen size,
 * and OnGUI draws every texture and then places an invisible-labelled button on the same
 * rectangle. Picking a level writes its scene name to PlayerPrefs under "LevelToLoad" and switches
 * to the "Loading" scene, which reads that key.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Background texture, stretched over the whole screen in Start.
	/// </summary>
	public GUITexture mainGUI;
	/// <summary>
	/// Indexed in parallel with rects, so it needs at least 16 entries.
	/// </summary>
	public Texture[] texMains;
	/// <summary>
	/// Needs at least 16 entries. Start sets only x and y, so each width and height keeps its
	/// inspector value.
	/// </summary>
	public Rect[] rects;
	public GUISkin hideSkin;
	public GUISkin defaultSkin;
	/// <summary>
	/// Shared by every button so the click area sits over its drawn texture.
	/// </summary>
	public GUIStyle testStyle;
	public AdvertisementManager advertisementManager;

	public virtual void Start() {

		// The screen stays on while this menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.runInBackground = true;
		advertisementManager = (AdvertisementManager)GetComponent("AdvertisementManager");
		AdvertisementManager.initializeAndShowAds();
		// The inset starts at the origin and is sized to the current screen, so the background
		// fills it at any resolution.
		mainGUI.pixelInset = new Rect(0, 0, Screen.width, Screen.height);


		//row 1


		rects[0].x = Screen.width * 0;
		// The five columns step by a tenth of the width. On a 1920-pixel-wide screen, rects[3].x
		// is 1920 × 0.3 = 576.
		rects[1].x = Screen.width * 0.1f;
		rects[2].x = Screen.width * 0.2f;
		rects[3].x = Screen.width * 0.3f;
		rects[4].x = Screen.width * 0.4f;

		// The three rows sit at 28%, 50% and 70% of the height, so index / 5 gives the row and
		// index % 5 gives the column.
		rects[0].y = Screen.height * 0.28f;
		rects[1].y = Screen.height * 0.28f;
		rects[2].y = Screen.height * 0.28f;
		rects[3].y = Screen.height * 0.28f;
		rects[4].y = Screen.height * 0.28f;

		rects[5].x = Screen.width * 0;
		rects[6].x = Screen.width * 0.1f;
		rects[7].x = Screen.width * 0.2f;
		rects[8].x = Screen.width * 0.3f;
		rects[9].x = Screen.width * 0.4f;

		
		rects[5].y = Screen.height * 0.5f;
		rects[6].y = Screen.height * 0.5f;
		rects[7].y = Screen.height * 0.5f;
		rects[8].y = Screen.height * 0.5f;
		rects[9].y = Screen.height * 0.5f;

		rects[10].x = Screen.width * 0;
		rects[11].x = Screen.width * 0.1f;
		rects[12].x = Screen.width * 0.2f;
		rects[13].x = Screen.width * 0.3f;
		rects[14].x = Screen.width * 0.4f;
		
		
		rects[10].y = Screen.height * 0.7f;
		rects[11].y = Screen.height * 0.7f;
		rects[12].y = Screen.height * 0.7f;
		rects[13].y = Screen.height * 0.7f;
		rects[14].y = Screen.height * 0.7f;

		
		// The back button sits alone under the grid, in the second column's x position.
		rects[15].x = Screen.width * 0.1f;
		rects[15].y = Screen.height * 0.88f;
		
	}

	public virtual void OnGUI() {
		// Draws this GUI in front of GUI code that uses a higher depth.
		GUI.depth = 1;
		GUI.skin = hideSkin;
		// The group begins at the screen origin, so rect coordinates are used unshifted.
		GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
		

		
		// Textures are drawn before the buttons so each button's click area lies over its own
		// image.
		GUI.DrawTexture(rects[0], texMains[0], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[1], texMains[1], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[2], texMains[2], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[3], texMains[3], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[4], texMains[4], ScaleMode.ScaleToFit);
		
		GUI.DrawTexture(rects[5], texMains[5], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[6], texMains[6], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[7], texMains[7], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[8], texMains[8], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[9], texMains[9], ScaleMode.ScaleToFit);
		
		GUI.DrawTexture(rects[10], texMains[10], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[11], texMains[11], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[12], texMains[12], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[13], texMains[13], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[14], texMains[14], ScaleMode.ScaleToFit);
		
		GUI.DrawTexture(rects[15], texMains[15], ScaleMode.ScaleToFit);
		
		// GUI.Button returns true only on the OnGUI pass that handles the click. The level name is
		// stored before the scene change so the Loading scene can read it.
		if (GUI.Button(rects[0], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelA");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[1], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelB");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[2], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelC");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[3], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelD");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[4], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelE");
			Application.LoadLevel("Loading");
		}

		if (GUI.Button(rects[5], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelF");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[6], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelG");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[7], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelH");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[8], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelI");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[9], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelJ");
			Application.LoadLevel("Loading");
		}

		if (GUI.Button(rects[10], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelK");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[11], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelL");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[12], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelM");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[13], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelN");
			Application.LoadLevel("Loading");
		}
		
		if (GUI.Button(rects[14], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			PlayerPrefs.SetString("LevelToLoad", "LevelO");
			Application.LoadLevel("Loading");
		}

		// No level name is written here, so any earlier "LevelToLoad" value remains in
		// PlayerPrefs.
		if (GUI.Button(rects[15], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			Application.LoadLevel("mainMenu");
		}

		// This check runs on every OnGUI pass, so escape exits from this screen too.
		if (Input.GetKeyDown("escape")){
			Application.Quit();
		}
		GUI.EndGroup();
	}
}
