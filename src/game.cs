using UnityEngine;

[System.Serializable]
public class game : MonoBehaviour {
	
	private bool restartLevel = false;
	private bool nextLevel = false;
	private bool setTimer = false;
	private bool runTimer = true;
	private float timer = 0.0f;
	public float timerDelay = 0.0f;
	
	public float timeLeft = 0.0f;
	
	private int min;
	private int sec;
	
	public GUISkin skin;
	
	private bool outOfTime = false;
	private bool crashed = false;
	private bool cargoLost = false;
	
	private GameObject trailerObject;
	private GameObject carObject;

	[HideInInspector]
	public bool carParked = false;	
	[HideInInspector]
	public bool trailerParked = false;	
	
	private Car carScript;		// reference to the car script
	private bool isTrailer;		// is there a trailer?
	
	[HideInInspector]
	public bool connected = false;
	
	private bool help = false;
	public Texture2D connectedTex;
	public Texture2D disConnectedTex;
	
	// Button / graphics positions
	public Texture playTexture;
	/// <summary>
	/// Start positions, set in Awake, lie beyond the screen edge, so the buttons stay hidden until
	/// Update moves them on after timerDelay.
	/// </summary>
	public float playTextureX;
	public float playTextureY;
	
	public Texture moreTexture;
	public float moreTextureX = 5;
	public float moreTextureY;
	
	public Texture mainTexture;
	public float mainTextureX;
	public float mainTextureY = 10;
	
	public Texture nextTexture;
	public float nextTextureX;
	public float nextTextureY;
	
	public Texture retryTexture;
	public float retryTextureX;
	public float retryTextureY;
	
	public AdvertisementManager advertisementManager; // Code added or our Ad Manager. Used for cross promoting our other games.
	
	public int timerX = 300;
	
	/// <summary>
	/// This needs an object tagged "car" that carries a Car component. Otherwise GetComponent is
	/// called on null.
	/// </summary>
	public void Awake() {
		// Get the car script
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
		
		// The screen can't be read in field initializers, so the start positions are set here
		playTextureX = Screen.width + 200;
		playTextureY = Screen.height - 100;
		moreTextureY = Screen.height - 100;
		mainTextureX = Screen.width + 200;
		nextTextureX = Screen.width * 2;
		nextTextureY = Screen.height * 2;
		retryTextureX = Screen.width * 2;
		retryTextureY = Screen.height * 2;
	}
	
	// Use this for initialization
	public void Start () {
		// Keeps the screen awake during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.runInBackground = true;
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
		
		// Start AdvertisementManger - Code added for our Ad Manager. Used for cross promoting our other other Games.
		advertisementManager = (AdvertisementManager)GetComponent("AdvertisementManager"); 
		AdvertisementManager.initializeAndShowAdsTopRight();
		
		// Parking the trailer is only required when a "trailer"-tagged object exists at Start.
		if(trailer)
			isTrailer = true;
	}
	
	public void Update() {
		// Minutes and seconds are taken before this frame's countdown, so the display lags one
		// frame. Example: 125.7 gives 2 and 5, shown as "02:05".
		min = (int)(timeLeft/60);
		sec = (int)(timeLeft%60);
		
		if(runTimer == true)
			if(timeLeft > 0)
				timeLeft -= Time.deltaTime;
			else {
				// OutOfTime clears runTimer, so this branch fires only once per level.
				timeLeft = 0;
				OutOfTime();
			}
		
		if(setTimer == true) {
			// Once any end state sets setTimer, the buttons appear after timerDelay seconds. The
			// timer then restarts and reapplies the same layout every delay.
			if(timer < timerDelay)
				timer += Time.deltaTime;
			else {
				timer = 0;
		
				// NextLevel clears restartLevel, so a cleared level shows Next here instead of
				// Retry.
				if(restartLevel == true) {
					playTextureX = Screen.width * .75f;
					playTextureY = Screen.height * .75f;
					retryTextureX = Screen.width * .5f;
					retryTextureY = Screen.height * .75f;
					mainTextureX = Screen.width * .25f;
					mainTextureY = Screen.height * .75f;
					moreTextureX = Screen.width * .01f;
					moreTextureY = Screen.height * .75f;
				} else if(nextLevel == true) {
					playTextureX = Screen.width * .75f;
					playTextureY = Screen.height * .75f;
					nextTextureX = Screen.width * .5f;
					nextTextureY = Screen.height * .75f;
					mainTextureX = Screen.width * .25f;
					mainTextureY = Screen.height * .75f;
					moreTextureX = Screen.width * .01f;
					moreTextureY = Screen.height * .75f;
				}
			}
		}
		
		// Make sure car is parked and trailer is parked if needed
		// If it's not a trailer, just make sure car is parked
		if(isTrailer == true) {
			// This runs every frame while parked, so NextLevel and carScript.Clear repeat each
			// frame.
			if(carParked == true && trailerParked == true)
				NextLevel();
		} else {
			if(carParked == true)
				NextLevel();
		}	
		
		// Reload Scene
		if(Input.GetKeyDown(KeyCode.R))
			RestartLevel();	
		
		if(Input.GetKeyUp(KeyCode.F1)) {
			if(help == true)
			   help = false;
			else
				help = true;
		}	
		
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}	
	
	public void OutOfTime() {
		outOfTime = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		carScript.OutOfTime();
	}
	
	public void CargoLost() {
		cargoLost = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	
	public void Crashed() {
		crashed = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	
	public void NextLevel() {
		restartLevel = false;
		nextLevel = true;
		setTimer = true;
		runTimer = false;
		carScript.Clear();
	}
	
	public void RestartLevel() {
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void LoadNewLevel() {
		
		int totalLevels;
		int currentLevel;
		
		totalLevels = Application.levelCount;
		currentLevel = Application.loadedLevel;
		// Scene indices run from 0 to levelCount - 1. With 5 scenes, index 4 wraps back to 0.
		totalLevels--;
		
		if(currentLevel < totalLevels)
			Application.LoadLevel(currentLevel + 1);
		else
			Application.LoadLevel(0);
	}
	
	public void OnGUI() {
		
		GUI.skin = skin;
		GUIStyle but = GUI.skin.label;
		
		string str = FormatTime();
		
		// More Games Link
		if(GUI.Button (new Rect(playTextureX, playTextureY, 285, 100), playTexture, but)) {
			// Link back to the app store
			Application.OpenURL ("market://search?q=pub:Example+Studio");
		}
		
		// Back to Main Menu
		if(GUI.Button (new Rect(mainTextureX, mainTextureY, 285, 105), mainTexture, but)) {
			// Ads are hidden before the scene changes.
			AdvertisementManager.hideAndDisable();
			Application.LoadLevel("mainMenu");			
		}
		// Load Next Level
		if(GUI.Button (new Rect(nextTextureX, nextTextureY, 285, 105), nextTexture, but)) {
			AdvertisementManager.hideAndDisable();
			LoadNewLevel();
		}
		
		// Retry
		if(GUI.Button (new Rect(retryTextureX, retryTextureY, 285, 105), retryTexture, but)) {
			AdvertisementManager.hideAndDisable();
			RestartLevel();
		}
		
		GUI.Label(new Rect(-620, 0, 200, 30), str, "time");
		
		// Setup levels... this could most likely be done much better
		if(carParked == false)
			GUI.Label(new Rect(160, 10, 356f/3f, 116f/3f), "", "cnpark");
		else
			GUI.Label(new Rect(160, 10, 356f/3f, 116f/3f), "", "cpark");
		
		// The trailer status label sits at x 272 when connected and at x 300 otherwise.
		if(isTrailer) {
			if(connected) {
				if(trailerParked == false)
					GUI.Label(new Rect(272, 30, 434f/3f, 58f/3f), "", "tnpark");
				else
					GUI.Label(new Rect(272, 30, 434f/3f, 58f/3f), "", "tpark");
			} else {
				if(trailerParked == false)
					GUI.Label(new Rect(300, 30, 434f/3f, 58f/3f), "", "tnpark");
				else
					GUI.Label(new Rect(300, 30, 434f/3f, 58f/3f), "", "tpark");
			}
		}	
		
		if(connected)
			GameObject.Find("Connect Pad").GetComponent<GUITexture>().texture = connectedTex;
		else
			GameObject.Find("Connect Pad").GetComponent<GUITexture>().texture = disConnectedTex;
		

		// Only one failure message is shown, with crashed first, then out of time, then cargo
		// lost. The clear message is drawn independently.
		if(crashed)
			GUI.Label(new Rect((Screen.width - 438)/2, (Screen.height - 65)/2, 438, 65), "", "crashed");
		else if(outOfTime)
			GUI.Label(new Rect((Screen.width - 624)/2, (Screen.height - 65)/2, 624, 65), "", "outoftime");
		else if(cargoLost)
			GUI.Label(new Rect((Screen.width - 576)/2, (Screen.height - 65)/2, 576, 65), "", "cargolost");		
		
		if(nextLevel)
			GUI.Label(new Rect((Screen.width - 454)/2, (Screen.height - 94)/2, 454, 94), "", "clear");
	}
	
	public string FormatTime() {
		string s = null;
		
		// Values are padded to two digits, so 3 and 7 give "03:07". 100 minutes or more prints
		// three digits.
		if(min < 10) s = "0" + min + ":";
		else s = min + ":";
		
		if(sec < 10) s = s + "0" + sec;
		else s = s + sec;
		
		return s;
	}
	
}
