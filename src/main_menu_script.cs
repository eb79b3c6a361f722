/*
 * Main menu with a sound toggle, a banner, link buttons and a remove-ads purchase. Sound is
 * switched through AudioListener.volume, with two indicator objects showing the state. A true
 * "removeAds" flag means ads are still shown. A successful InAppStore.Buy stores false, and
 * CheckForBanner then hides Btn_RemoveAds. Play shows Loading, waits 3 s and loads Train_Selection
 * asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class main_menu_script : MonoBehaviour
{
	public GameObject SoundON;
	public GameObject SoundOFF;
	public GameObject Loading;
	public string rateUS;
	public string moreFun;
	public string privacy_Link;

	public GameObject Dialog_AdsPurchased;
	public GameObject Dialog_AdsNotPurchased;
	public GameObject Buy_Dialog;
	public static main_menu_script instanse;

	void Start ()
	{
		SoundON.SetActive (true);
		SoundOFF.SetActive (false);

		// A volume of 0 left by an earlier mute flips the indicators to the off state.
		if (AudioListener.volume == 0) {
			SoundOFF.SetActive (true);
			SoundON.SetActive (false);
		}

		ConsoliAds.Instance.ShowBanner (0);

		CheckForBanner ();
	}

	public void CheckForBanner()
	{
		if (!PlayerPrefsX.GetBool ("removeAds")) {
			GameObject.Find ("Btn_RemoveAds").SetActive (false);

		}
	}

	public void AdsPurchased()
	{
		Dialog_AdsPurchased.SetActive (true);
	}

	public void AdsNotPurchased()
	{
		Dialog_AdsNotPurchased.SetActive (true);
	}

	public void Close_Dialogs()
	{
		Dialog_AdsPurchased.SetActive (false);
		Dialog_AdsNotPurchased.SetActive (false);
		Buy_Dialog.SetActive (false);
	}

	public void play ()
	{

		if(PlayerPrefsX.GetBool("removeAds")){
			print("Play");
			AdManager.Ads();
		}
		Loading.SetActive (true);

		StartCoroutine (Play_Button ());

		print ("i am playin");

		// GamePlay leaves timeScale at 0 whenever it stops, and the value is global. Resetting it
		// here also lets the scaled 3 s wait in Play_Button run, since it is set before that wait
		// can elapse.
		Time.timeScale = 1;
	}

	IEnumerator Play_Button ()
	{

		yield return new WaitForSeconds (3);

		yield return SceneManager.LoadSceneAsync ("Train_Selection");

	}

	public void RateUS ()
	{
		Application.OpenURL (rateUS);
	}

	public void more ()
	{
		Application.OpenURL (moreFun);
	}

	public void Privacy_Link ()
	{
		Application.OpenURL (privacy_Link);
	}

	public void Exit ()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Pressed from the muted state, it restores full volume; SoundOn does the reverse and mutes.
	/// </summary>
	public void SoundOFfBtn ()
	{
		SoundOFF.SetActive (false);
		SoundON.SetActive (true);
		AudioListener.volume = 1;
	}

	public void SoundOn ()
	{
		SoundOFF.SetActive (true);
		SoundON.SetActive (false);
		AudioListener.volume = 0;
	}

	public void Removeads()
	{
		Buy_Dialog.SetActive (false);

		if (InAppStore.Buy ("removeAds")) {
			PlayerPrefsX.SetBool ("removeAds", false);
			CheckForBanner ();
			AdsPurchased ();
		} else {
			AdsNotPurchased ();
		}
	}

	public void Show_Dialog()
	{

		Buy_Dialog.SetActive (true);

	}

}
