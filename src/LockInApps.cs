/*
 * On first run (no true "isFirstTime"), marks cars 2–4 and levels 2–10 as locked and ads as on by
 * storing true, then sets "isFirstTime" so that later purchases and unlocks are not overwritten.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool ("isFirstTime",false)) {
			PlayerPrefsX.SetBool("car2",true);
			PlayerPrefsX.SetBool("car3",true);
			PlayerPrefsX.SetBool("car4",true);
			PlayerPrefsX.SetBool("level2",true);
			PlayerPrefsX.SetBool("level3",true);
			PlayerPrefsX.SetBool("level4",true);
			PlayerPrefsX.SetBool("level5",true);
			PlayerPrefsX.SetBool("level6",true);
			PlayerPrefsX.SetBool("level7",true);
			PlayerPrefsX.SetBool("level8",true);
			PlayerPrefsX.SetBool("level9",true);
			PlayerPrefsX.SetBool("level10",true);
			PlayerPrefsX.SetBool("removeAds",true);
			PlayerPrefsX.SetBool("isFirstTime",true);
		}

	}
}
