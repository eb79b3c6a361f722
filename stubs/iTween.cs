// Stand-in for the iTween tweening package: says which punch it was asked to play.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween {

	public enum EaseType { linear }

	public enum LoopType { pingPong }

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>
	/// This only logs the call, whereas iTween animates the scale.
	/// </summary>
	public static void PunchScale (GameObject target, Hashtable args) {
		Debug.Log ("iTween.PunchScale " + target.name + string.Concat (args.Keys.Cast<string> ().OrderBy (k => k).Select (k => " " + k + "=" + args [k])));
	}
}
