// Stand-in for the ad network's manager: says which ad it was asked to show.
using UnityEngine;

public static class AdManager {

	public static void Ads () {
		Debug.Log ("AdManager.Ads");
	}

	public static void VideoAds () {
		Debug.Log ("AdManager.VideoAds");
	}
}
