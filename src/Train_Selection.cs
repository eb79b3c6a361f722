/*
 * Car selection screen. The static numLevel (0–3) outlives scene reloads, so Next, Back and
 * Buy_Car change state and reload this scene, and Start then shows the matching child of Levels
 * and its price. Car flags car2–car4 stay true while locked. Goto_LeveSelection passes numLevel on
 * as selected_Car.
 */
using UnityEngine;
using UnityEngine.UI;

public class Train_Selection : MonoBehaviour {

	public static int numLevel = 0;

	public GameObject Levels;

	// Use this for initialization
	void Start () {
	
		// Car 0 is free, so its price panel is hidden. Cars 1–3 show 500, 1000 and 1500, which
		// match Buy_Car.
		if (numLevel==0) {

			GameObject.Find("price").SetActive(false);

		}

		if (numLevel==1) {
		
			GameObject.Find ("Txt_Price").GetComponent<Text> ().text ="500"; 
		}

		if (numLevel==2) {

			GameObject.Find ("Txt_Price").GetComponent<Text> ().text ="1000"; 
		}

		if (numLevel==3) {

			GameObject.Find ("Txt_Price").GetComponent<Text> ().text ="1500"; 
		}

		Set_Scene ();

		if (PlayerPrefsX.GetBool ("sound", true)) {
			gameObject.GetComponent<AudioSource> ().Play ();
		}

	}

	void Update(){

		GameObject.Find ("Txt_Currency").GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("currency");

		// GameObject.Find skips inactive objects, so the check stops SetActive being called on
		// null once the price is hidden.
		if (numLevel==1 && (!PlayerPrefsX.GetBool ("car2", true)) && GameObject.Find("price")) {

			GameObject.Find("price").SetActive(false);

		}

		if (numLevel==2 && (!PlayerPrefsX.GetBool ("car3", true)) && GameObject.Find("price")) {

			GameObject.Find("price").SetActive(false);

		}

		if (numLevel==3 && (!PlayerPrefsX.GetBool ("car4", true)) && GameObject.Find("price")) {

			GameObject.Find("price").SetActive(false);

		}


	}


	/// <summary>
	/// A true flag means locked, so the call returns. A key that was never stored reads false, so
	/// that level loads.
	/// </summary>
	public void levelToLoad(int level){
		if (PlayerPrefsX.GetBool ("level" + level)) {
			return;
		}
		GameManager.Instance.selected_Level = level;

		Debug.Log (GameManager.Instance.selected_Level);

		Application.LoadLevel ("GamePlay");
	}

	/// <summary>
	/// Hides the Lock object of every bought car, then activates only child numLevel, so Levels
	/// needs at least four children.
	/// </summary>
	void Set_Scene(){

		if (!PlayerPrefsX.GetBool ("car2", true)) {

			lockCheck (2);

		}

		if (!PlayerPrefsX.GetBool ("car3", true)) {

			lockCheck (3);

		}

		if (!PlayerPrefsX.GetBool ("car4", true)) {

			lockCheck (4);

		}

		for(int i=0; i<Levels.transform.childCount ; i++){

			Levels.transform.GetChild(i).gameObject.SetActive(false);

		}

		Levels.transform.GetChild(numLevel).gameObject.SetActive(true);

	}


	void lockCheck(int i){

		GameObject.Find ("Lock" + i).SetActive (false);


	}

	/// <summary>
	/// Next wraps 3→0 and Back wraps 0→3, keeping numLevel a valid child index.
	/// </summary>
	public void Next(){

		numLevel++;

		if(numLevel>=4){

			numLevel = 0;

		}

		Application.LoadLevel (Application.loadedLevel);

	}

	public void Back(){

		numLevel--;

		if(numLevel<0){

			numLevel = 3;

		}

		Application.LoadLevel (Application.loadedLevel);
	}

	public void Goto_MainMenu(){	
		if(PlayerPrefsX.GetBool("removeAds")){
			AdManager.Ads();
		}
		Application.LoadLevel ("MainMenu");

	}

	/// <summary>
	/// A car is bought only when the currency covers its price; for example, 1200 at numLevel 2
	/// leaves 200. The reload refreshes locks and the price panel.
	/// </summary>
	public void Buy_Car(){


		if (numLevel==1 && PlayerPrefs.GetInt ("currency") >= 500) {

			PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") - 500);

			PlayerPrefsX.SetBool ("car2", false);

			Application.LoadLevel (Application.loadedLevel);

		}

		if (numLevel==2 && PlayerPrefs.GetInt ("currency") >= 1000) {

			PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") - 1000);

			PlayerPrefsX.SetBool ("car3", false);

			Application.LoadLevel (Application.loadedLevel);
			
		}

		if (numLevel==3 && PlayerPrefs.GetInt ("currency") >= 1500) {

			PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") - 1500);

			PlayerPrefsX.SetBool ("car4", false);

			Application.LoadLevel (Application.loadedLevel);
		}
	}





	public void Goto_LeveSelection(){
		if(PlayerPrefsX.GetBool("removeAds")){
			AdManager.Ads();
		}
		GameManager.Instance.selected_Car = numLevel;

		Application.LoadLevel ("LevelSelection");
	}

}
