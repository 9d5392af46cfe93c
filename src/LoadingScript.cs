/*
 * Acts as a relay scene: on Start it reads the scene name stored under "LevelToLoad" and loads it
 * straight away. If the key is missing, it stays on this screen, where escape quits.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScript : MonoBehaviour {

	public AdvertisementManager advertisementManager;
	public GUITexture mainGUI;

	public virtual void Start() {
		mainGUI.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.runInBackground = true;
		advertisementManager = (AdvertisementManager)GetComponent("AdvertisementManager");
		AdvertisementManager.hideAndDisable();
		// GetString returns an empty string when the key is absent, so the log still prints.
		Debug.Log("Loading Level" + PlayerPrefs.GetString("LevelToLoad"));

		// Without this check, a missing key would pass an empty scene name to LoadLevel.
		if (PlayerPrefs.HasKey("LevelToLoad")) {
			Application.LoadLevel(PlayerPrefs.GetString("LevelToLoad"));
		}
	}

	public virtual void Update() {
		if (Input.GetKeyDown("escape")) {
			Application.Quit();
		}
	}
}
