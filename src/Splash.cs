using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine (Goto_MainMenu ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Waits 1 s of scaled time before loading MainMenu.
	/// </summary>
	IEnumerator Goto_MainMenu(){

		yield return new WaitForSeconds (1);

		Application.LoadLevel ("MainMenu");

	}

}
