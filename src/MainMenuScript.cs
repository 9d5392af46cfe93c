/*
 * Shows a three-button main menu over a full-screen background. The buttons lead to level
 * selection, to the instruction screen, and to an external store search. Start places the buttons
 * at fixed fractions of the screen, and OnGUI draws each texture with a matching button on the
 * same rectangle.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {

	public GUITexture mainGUI;
	public Texture[] texMains;
	public Rect[] rects;
	public GUISkin hideSkin;
	public GUISkin defaultSkin;
	public GUIStyle testStyle;
	public AdvertisementManager advertisementManager;

	public virtual void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.runInBackground = true;
		advertisementManager = (AdvertisementManager)GetComponent("AdvertisementManager");
		AdvertisementManager.initializeAndShowAds();
		// The inset begins at minus half the screen, which centres the texture on the object's
		// position instead of extending it from there.
		mainGUI.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);

		//row 1
		rects[0].x = Screen.width * 0.08f;
		// The buttons share one column and are spaced down the screen at 22%, 45% and 68% of its
		// height.
		rects[0].y = Screen.height * 0.22f;

		rects[1].x = Screen.width * 0.08f;
		rects[1].y = Screen.height * 0.45f;

		rects[2].x = Screen.width * 0.08f;
		rects[2].y = Screen.height * 0.68f;
		
	}

	public virtual void OnGUI() {
		GUI.depth = 1;
		GUI.skin = hideSkin;
		// Every rect is drawn relative to this group, so each appears 25 pixels right of and 10
		// pixels below its stored position.
		GUI.BeginGroup(new Rect(25, 10, Screen.width - 25, Screen.height));
		
		//row 1
		
		GUI.DrawTexture(rects[0],  texMains[0], ScaleMode.ScaleToFit);
		// rects and texMains each need at least three entries.
		GUI.DrawTexture(rects[1],  texMains[1], ScaleMode.ScaleToFit);
		GUI.DrawTexture(rects[2],  texMains[2], ScaleMode.ScaleToFit);

		//(button) Play
		if (GUI.Button(rects[0], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			Application.LoadLevel("levelSelection");
		}
		
		if (GUI.Button(rects[1], "", testStyle)){
			AdvertisementManager.hideAndDisable();
			Application.LoadLevel("instructionScreen");
		}
		
		if (GUI.Button(rects[2], "", testStyle)){
			// Opens the platform's store search without changing scene or calling
			// AdvertisementManager.
			Application.OpenURL("market://search?q=pub:Dr+Pee");
		}
		
		if (Input.GetKeyDown("escape")){
			Application.Quit();
		}
		GUI.EndGroup();
	}
}
