// Starts a fresh game in the example host and keeps what it prints.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTest {

	/// <summary>
	/// Console output is captured here so Run can return what its commands printed.
	/// </summary>
	StringWriter output = new StringWriter ();

	/// <summary>
	/// Resets static state that tests share before loading Splash; tests run one at a time, so no
	/// two share it at once.
	/// </summary>
	public GameTest () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Train_Selection.numLevel = 0;
		GameManager.Instance = new GameManager ();
		InAppStore.paid = false;
		Console.SetOut (output);
		Host.Start ();
	}

	/// <summary>
	/// The buffer is cleared first, so only what these lines print is returned.
	/// </summary>
	protected string Run (params string[] lines) {
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines)
			Host.Do (line);
		return output.ToString ();
	}

	protected static string Scene { get { return Host.Scenes [Application.loadedLevel]; } }

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}
}
