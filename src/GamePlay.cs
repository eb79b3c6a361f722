/*
 * Runs one level. Awake sets a countdown from the selected level and spawns that level's prefab,
 * and Start finds the engine, colours it for the chosen car, and starts the countdown and the
 * repeating speed check. The shared gamestop flag is turned into Time.timeScale by Update every
 * frame, so pausing, completing and failing (set here and by Train) all freeze play by setting it.
 * Speed and currency come from the PlayerPrefs keys "trainspeed" and "currency", which Train also
 * writes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public GameObject[] Levels;

	public GameObject Main_Camera;

	public GameObject Player_Train;

	public GameObject Panel_Game_Paused, Panel_Level_Completed, Panel_Level_Failed;
	public GameObject Txt_Time, Txt_Speed, Txt_Currency;
	public Text Txt_Speed_Limit;
	public GameObject Img_Info;
	public Text Txt_Info;

	public static int adsCounter=0;

	private int changeCamCounter=1;
	private bool timefailcheck;

	public int Speed_Limit = 10;
	public float level_time;
	public bool gamestop=true;

	void Awake() {
		// A selected_Level outside 1–10 leaves level_time at its Inspector value.
		switch (GameManager.Instance.selected_Level) {
		case 1:
			level_time = 100;
			break;
		case 2:
			level_time = 200;
			break;
		case 3:
			level_time = 160;
			break;
		case 4:
			level_time = 170;
			break;
		case 5:
			level_time = 180;
			break;
		case 6:
			level_time = 210;
			break;
		case 7:
			level_time = 220;
			break;
		case 8:
			level_time = 210;
			break;
		case 9:
			level_time = 200;
			break;
		case 10:
			level_time = 220;
			break;
		}

		// Levels is indexed from zero, so level 1 spawns Levels[0]; selected_Level must lie
		// between 1 and Levels.Length.
		Instantiate (Levels [GameManager.Instance.selected_Level - 1]);
	}

	// Use this for initialization
	void Start () {

		// The find runs in Start, after Awake has instantiated the level that holds "Engine1".
		Player_Train = GameObject.Find ("Engine1");
	
		// gamestop starts true, so nothing runs until this point.
		gamestop = false;

		StartCoroutine (Time_Effect ());

		Train_Eng ();

		// The first check comes after 2 s, and Speed_Check then re-invokes itself every 3 s.
		Invoke ("Speed_Check",2f);

		GoogleGameAnalyticsAM.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start , "World_01" , "Stage_01" , "Current Level is  " + GameManager.Instance.selected_Level ,0);
	}

	/// <summary>
	/// Each pass waits one second, subtracts one and starts a new copy of itself. WaitForSeconds
	/// uses scaled time, so the countdown halts while gamestop holds timeScale at 0. Level 1 starts
	/// at 100 and fails after about 100 unpaused seconds.
	/// </summary>
	IEnumerator Time_Effect(){

		yield return new WaitForSeconds (1f);

		level_time = level_time - 1;

		if (level_time <=0) {
			
			Panel_Level_Failed.SetActive (true);

			// timefailcheck keeps the fail event to one log per level.
			if (!timefailcheck) {

				GoogleGameAnalyticsAM.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, "World_01", "Stage_01", "Current Level is  " + GameManager.Instance.selected_Level, 0);

				timefailcheck = true;
			
			}
		
			gamestop = true;

			// Ending here stops the chain, so the countdown never goes past the failure.
			yield break;

		}

		StartCoroutine (Time_Effect());


	}
	
	// Update is called once per frame
	void Update () {

		Txt_Time.GetComponent<Text> ().text = "" + level_time;

		Txt_Currency.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("currency");

		if(gamestop){

			Time.timeScale = 0;

		}else{
			
			Time.timeScale = 1;

		}
		Txt_Speed_Limit.text = "" + Speed_Limit;

		Txt_Info.text = "New Speed Limit " + Speed_Limit;

		Txt_Speed.GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("trainspeed");

	}

	/// <summary>
	/// Nothing happens at speeds of 10 or less. Otherwise a speed within the limit earns 1, and a
	/// speed over it costs 2, or resets a negative balance to 0. With a limit of 20, speed 15 gives
	/// +1. At speed 25, currency 1 becomes -1 and then 0 on the next check.
	/// </summary>
	public void Speed_Check(){

		if (PlayerPrefs.GetInt ("trainspeed") > 10) {
			
			if (PlayerPrefs.GetInt ("trainspeed") <= Speed_Limit) {

				PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") + 1);

			}
			if (PlayerPrefs.GetInt ("trainspeed") > Speed_Limit) {

				if (PlayerPrefs.GetInt ("currency") < 0) {

					PlayerPrefs.SetInt ("currency", 0);

				} else {

					PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") - 2);
				}
			}
		}
		Invoke ("Speed_Check", 3f);

	}

	public void Show_Pause_Panel(){

		Panel_Game_Paused.SetActive (true);

		gamestop = true;
	
	}

	public void Resume(){
		
		Panel_Game_Paused.SetActive (false);
		gamestop = false;

	}

	/// <summary>
	/// A true "removeAds" flag means ads are still on, so the video ad plays only before the
	/// purchase.
	/// </summary>
	public void Exit(){
		if(PlayerPrefsX.GetBool("removeAds")){
			AdManager.VideoAds();
		}

		gamestop = false;

		Application.LoadLevel ("MainMenu");
	}

	public void Replay(){
		if(PlayerPrefsX.GetBool("removeAds")){
			AdManager.VideoAds();
		}

		gamestop = false;

		Application.LoadLevel ("LevelSelection");
	
	}

	/// <summary>
	/// The counter cycles 0→1→2→3→4→0 and starts at 1, so the first press targets P2. Steps 0–2
	/// give close views of P1, P2 and P3, and steps 3 and 4 give pulled-back views of P1.
	/// </summary>
	public void ChangeCamera()
	{

		if (changeCamCounter == 0)
		{
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = GameObject.Find("P1").transform;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 1f;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 0f;
			changeCamCounter = 1;
		}
		else if (changeCamCounter == 1)
		{

			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = GameObject.Find("P2").transform;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 1f;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 0f;
			changeCamCounter = 2;

		}
		else if (changeCamCounter == 2)
		{

			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = GameObject.Find("P3").transform;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 1f;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 0f;
			changeCamCounter = 3;

		}
		else if (changeCamCounter == 3)
		{

			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = GameObject.Find("P1").transform;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 10f;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 5f;
			changeCamCounter = 4;
		}
		else if (changeCamCounter == 4)
		{

			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = GameObject.Find("P1").transform;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 5f;
			Main_Camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 10f;
			changeCamCounter = 0;
		}
		print(changeCamCounter);
	}

	public void GameStart(){

		gamestop = false;

		GameObject.Find ("Objective").SetActive (false);
	
	}

	/// <summary>
	/// selected_Car values 0–3 load the Resources materials "1"–"4"; any other value keeps the
	/// engine's material.
	/// </summary>
	void Train_Eng(){
	
		switch(GameManager.Instance.selected_Car){

		case 0:

			print ("Train 1");

			Player_Train.GetComponent<MeshRenderer>().material = Resources.Load<Material> ("1");

			break;

		case 1:

			print ("Train 2");

			Player_Train.GetComponent<MeshRenderer>().material = Resources.Load<Material> ("2");

			break;

		case 2:
			print ("Train 3");

			Player_Train.GetComponent<MeshRenderer>().material = Resources.Load<Material> ("3");

			break;

		case 3:

			print ("Train 4");

			Player_Train.GetComponent<MeshRenderer>().material = Resources.Load<Material> ("4");

			break;

		}

	}

	/// <summary>
	/// The horn is started only when it is silent, so repeated presses don't restart it.
	/// </summary>
	public void PlayHorn(){

		if (!GameObject.Find("Train_Sound").GetComponent<AudioSource>().isPlaying) {

			GameObject.Find("Train_Sound").GetComponent<AudioSource>().Play();

		}

	}


}
