using UnityEngine;

public class SetSpeedLimit : MonoBehaviour {

	public int target_Speed;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Applies target_Speed to the first GamePlay found. Train calls this on entering the trigger.
	/// </summary>
	public void SetSpeed(){

		FindObjectOfType<GamePlay> ().Speed_Limit = target_Speed;

	}




}
