/*
 * Sits on the engine. Each frame it copies Speed_Slider into "trainspeed", and it reacts to
 * trigger names. Parking and station points fill the Img_P gauge through Fill_Effect, Ded_Point
 * fails the level, SetSpeedLimit objects change GamePlay's limit, and coins add 3 currency.
 * Completion and failure both show a GamePlay panel and set its gamestop. Failchk, compchk and
 * Failchk1 each keep one analytics event to a single log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Train : MonoBehaviour {

	bool Failchk, compchk , Failchk1;

	public bool Parking = false;
	public bool train_Stop = false;

	public ParticleSystem par;

	GameObject other_gm;

	// Use this for initialization
	void Start () {
	
		
	
	}
	
	// Update is called once per frame
	void Update () {
		// GamePlay's Speed_Check and speed text read this key, so they lag the slider by at most a
		// frame.
		PlayerPrefs.SetInt ("trainspeed", (int) GameObject.Find ("Speed_Slider").GetComponent<Slider> ().value);
	}

	void OnTriggerEnter(Collider other){
	
		if (other.gameObject.name.Equals ("Parking_Point")) {
		
			Parking = true;

			StartCoroutine (Fill_Effect ());
		}

		if (other.gameObject.name.Equals ("Train_Stop")) {

			// The stop is kept so that train_Move can hide it once the wait ends.
			other_gm = other.gameObject;

			train_Stop = true;

			StartCoroutine (Fill_Effect ());
		}

		if (other.gameObject.name.Equals ("Ded_Point")) {

			FindObjectOfType<GamePlay> ().Img_Info.SetActive (false);

			GameObject.Find("GamePlay").GetComponent<GamePlay>().Panel_Level_Failed.SetActive(true);

			GameObject.Find("GamePlay").GetComponent<GamePlay>().gamestop = true;

			if (!Failchk) {

				GoogleGameAnalyticsAM.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, "World_01", "Stage_01", "Current Level is  " + GameManager.Instance.selected_Level, 0);

				Failchk = true;
			}
		
		}


		// SetSpeed copies this trigger's target_Speed into GamePlay. The notice hides after 4 s,
		// and the trigger is destroyed so it fires only once.
		if (other.gameObject.name.Equals ("SetSpeedLimit")) {

			other.gameObject.GetComponent<SetSpeedLimit> ().SetSpeed ();

			FindObjectOfType<GamePlay> ().Img_Info.SetActive (true);

			StartCoroutine (UpdateSpeedLimit());

			Destroy (other.gameObject);

		}
		if (other.gameObject.tag.Equals ("Coin")) {
		
			// The single shared coin particle is moved to each coin before playing.
			GameObject.Find ("Par_Coin").transform.position = other.gameObject.transform.position;

			GameObject.Find ("Par_Coin").GetComponent<ParticleSystem> ().Play ();

			GameObject.Find ("Coin_Collection_Sound").GetComponent<AudioSource> ().Play ();

			PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") + 3);

			Destroy (other.gameObject);
		}
	}

	/// <summary>
	/// Clearing Parking or train_Stop makes Fill_Effect stop queuing new steps. Leaving a station
	/// also empties the gauge.
	/// </summary>
	void OnTriggerExit(Collider other){
	
		if(other.gameObject.name.Equals("Parking_Point")){

			Parking = false;
		}

		if (other.gameObject.name.Equals ("Train_Stop")) {

			train_Stop = false;

			GameObject.Find ("Img_P").GetComponent<Image> ().fillAmount = 0;
		}
	}


	/// <summary>
	/// A solid collision with Parking_Point, unlike entering its trigger, counts as a crash and
	/// fails the level 3 s later.
	/// </summary>
	void OnCollisionEnter(Collision other){
	
		if (other.gameObject.name.Equals ("Parking_Point")) {

			par.Play ();

			GameObject.Find ("Action_Camera").GetComponent<Camera> ().enabled = true;

			Invoke ("Level_Faild", 3f);

		}


		
	}

	/// <summary>
	/// Each step adds to the fill, waits 0.01 s, and then either finishes or starts another copy.
	/// Parking adds 0.005, so it needs about 198 steps to reach 0.99. A station adds 0.01 and needs
	/// about 99 steps. Each wait lasts at least one frame.
	/// </summary>
	IEnumerator Fill_Effect(){

		if (Parking) {

			GameObject.Find ("Img_P").GetComponent<Image> ().fillAmount += 0.005f;

			yield return new WaitForSeconds (0.01f);

			if (GameObject.Find ("Img_P").GetComponent<Image> ().fillAmount >= 0.99f) {

				FindObjectOfType<GamePlay> ().Img_Info.SetActive (false);

				GameObject.Find("GamePlay").GetComponent<GamePlay>().Panel_Level_Completed.SetActive(true);

				// Storing false unlocks the next level, because levelToLoad refuses levels whose
				// flag is true.
				PlayerPrefsX.SetBool("level"+(GameManager.Instance.selected_Level+1),false);

				GameObject.Find("GamePlay").GetComponent<GamePlay>().gamestop = true;

				if (!compchk) {

					GoogleGameAnalyticsAM.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, "World_01", "Stage_01", "Current Level is  " + GameManager.Instance.selected_Level, 0);

					compchk = true;
				}

			
			}else{

				StartCoroutine(Fill_Effect());

			}
		}

		if (train_Stop) {

			GameObject.Find ("Img_P").GetComponent<Image> ().fillAmount += 0.01f;

			yield return new WaitForSeconds (0.01f);

			if (GameObject.Find ("Img_P").GetComponent<Image> ().fillAmount >= 0.99f) {

				// A filled station gauge locks "Slider" for 10 s. train_Move then re-enables it
				// and hides that stop.
				GameObject.Find ("Slider").GetComponent<Slider> ().interactable = false;

				GameObject.Find("Img_P").GetComponent<Image>().fillAmount = 0;

				Invoke("train_Move",10f);

			} else {

				StartCoroutine (Fill_Effect ());

			}
		}
	}

	void train_Move(){

		GameObject.Find ("Slider").GetComponent<Slider> ().interactable = true;

		other_gm.SetActive (false);

	}

	IEnumerator UpdateSpeedLimit(){

		yield return new WaitForSeconds (4f);

		FindObjectOfType<GamePlay> ().Img_Info.SetActive (false);
	
	}

	/// <summary>
	/// Failchk1 is separate from Failchk, so a crash and a Ded_Point can each log once.
	/// </summary>
	public void Level_Faild(){

		if (!Failchk1) {

			GoogleGameAnalyticsAM.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Fail, "World_01", "Stage_01", "Current Level is  " + GameManager.Instance.selected_Level, 0);

			Failchk1 = true;

		}

		FindObjectOfType<GamePlay>().Panel_Level_Failed.SetActive(true);

		FindObjectOfType<GamePlay> ().gamestop = true;

	}
}
