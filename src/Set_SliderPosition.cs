/*
 * On release, a positive steering slider sets the found TrackSwitcher to position 0 and a negative
 * one to position 1, while a zero value leaves it as it is. It then sets Speed_Slider to 11 and
 * adds one more after five seconds.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class Set_SliderPosition : MonoBehaviour {

	public TrackSwitcher switcher;

	// Use this for initialization
	void Start () {
		switcher = FindObjectOfType<TrackSwitcher> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void reset_Value(){

		if(gameObject.GetComponent<UnityEngine.UI.Slider>().value > 0){
	
			switcher.desiredPosition = 0;

			switcher.Switch ();

		}else if(gameObject.GetComponent<UnityEngine.UI.Slider>().value < 0){

			switcher.desiredPosition = 1;
			
			switcher.Switch ();

		}
		// Speed_Slider is first forced to 10, so the increment leaves 11 whatever its earlier
		// value was.
		GameObject.Find ("Speed_Slider").GetComponent<UnityEngine.UI.Slider> ().value = 10;

		GameObject.Find ("Speed_Slider").GetComponent<UnityEngine.UI.Slider> ().value ++;

		Invoke ("boost_Speed", 5f);

	}

	public void reset_Slider(){

		gameObject.GetComponent<UnityEngine.UI.Slider> ().value = 0;

	}


	void boost_Speed(){

		GameObject.Find ("Speed_Slider").GetComponent<UnityEngine.UI.Slider> ().value ++;

	}
}
