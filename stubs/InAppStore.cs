// Stand-in for the app store's billing: answers unpaid; only a test's own call sets paid.
using UnityEngine;

public static class InAppStore {

	public static bool paid;

	public static bool Buy (string product) {
		Debug.Log ("InAppStore.Buy " + product + (paid ? ": paid" : ": unpaid"));
		return paid;
	}
}
