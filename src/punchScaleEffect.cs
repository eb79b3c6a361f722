/*
 * On Start, begins a looping ping-pong iTween punch scale along x, y or both, depending on which
 * amounts are positive; if neither is, nothing animates.
 */
using UnityEngine;

public class punchScaleEffect : MonoBehaviour {

	public float scaleX = 0.3f;
	public float scaleY = 0.3f;
	/// <summary>
	/// time is passed to iTween as the duration of each punch.
	/// </summary>
	public float time = 1.5f;

	// Use this for initialization
	void Start () {

		if(scaleX > 0 && scaleY <= 0)
		{
			iTween.PunchScale(gameObject,iTween.Hash("x", scaleX, "easeType", iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong,"time", time));
		}
		
		else if(scaleY > 0 && scaleX <= 0)
		{
			iTween.PunchScale(gameObject,iTween.Hash("y", scaleY, "easeType", iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong,"time", time));
			
		}
		
		else if(scaleY > 0 && scaleX > 0)
		{
			iTween.PunchScale(gameObject,iTween.Hash("x", scaleX,"y", scaleY, "easeType", iTween.EaseType.linear,"loopType", iTween.LoopType.pingPong,
			                                         "time", time));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
