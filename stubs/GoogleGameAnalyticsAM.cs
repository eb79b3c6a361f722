// Stand-in for the GameAnalytics SDK and its Google wrapper: says which progression event it was asked to log.
using UnityEngine;

namespace GameAnalyticsSDK {

	public enum GAProgressionStatus { Start, Complete, Fail }
}

public static class GoogleGameAnalyticsAM {

	public static void LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus status, string world, string stage, string level, int score) {
		Debug.Log ("Analytics " + status + " " + world + " " + stage + " " + level + " " + score);
	}
}
