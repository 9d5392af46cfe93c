// A plain stand-in for the game's ad service, which cross-promotes the maker's other games. It
// shows no ad: it keeps whether a banner is shown and where, and prints each change.
using UnityEngine;

public class AdvertisementManager : MonoBehaviour {

	static string banner;

	public static void initializeAndShowAds() {
		Show("shown");
	}

	public static void initializeAndShowAdsTopRight() {
		Show("shown top right");
	}

	public static void hideAndDisable() {
		Show("hidden");
	}

	// The engine stand-in's own: a new run starts with no banner.
	internal static void Reset() {
		banner = "hidden";
	}

	static void Show(string state) {
		if (banner != state)
			System.Console.WriteLine("Ads: banner " + state);
		banner = state;
	}
}
