// Stand-in for the ConsoliAds banner SDK: says which banner it was asked to show.
using UnityEngine;

public class ConsoliAds {

	public static ConsoliAds Instance = new ConsoliAds ();

	public void ShowBanner (int index) {
		Debug.Log ("ConsoliAds.ShowBanner " + index);
	}
}
