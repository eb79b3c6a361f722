// The example host: lays out each scene as the Unity editor would, runs the frames and turns typed lines into presses, drags and contacts.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	public static readonly string[] Scenes = { "Splash", "MainMenu", "Train_Selection", "LevelSelection", "GamePlay" };

	/// <summary>
	/// Reads commands until input ends or until Application.Quit sets Engine.quit; the quit check
	/// comes first, so no line is read after a quit.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>
	/// Engine.Start sets the next scene to index 0, so the first entry of Scenes, Splash, is laid
	/// out, woken and started here.
	/// </summary>
	public static void Start () {
		Engine.Start (Scenes, Layout);
	}

	/// <summary>
	/// Handles one typed command; show, wait and unreadable lines run no extra frame, while each
	/// accepted click, slide, enter, exit or hit is followed by exactly one.
	/// </summary>
	public static void Do (string line) {
		// RemoveEmptyEntries lets extra spaces between words pass.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float number = 0;
		// Parsing uses the invariant culture, so a number needs a dot as decimal point; for "slide
		// Speed_Slider 15" number becomes 15.
		bool numbered = w.Length > 1 && float.TryParse (w [w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (w.Length == 1 && w [0] == "show") {
			Show ();
			return;
		}
		if (w.Length == 2 && w [0] == "wait" && numbered) {
			// Waiting runs whole 0.02-second frames: "wait 1" runs 50 and "wait 3" runs 150, so
			// times are only as fine as one frame, and with timeScale 0 the frames run but scaled
			// time stands still.
			for (int i = 0; i < Math.Round (number / 0.02f); i++)
				Engine.Frame (0.02f);
			return;
		}
		// The second word must name an active object; one that is inactive, or under an inactive
		// parent, is not found, and the command stops here without a frame.
		GameObject target = w.Length > 1 ? GameObject.Find (w [1]) : null;
		if (w.Length > 1 && !target) {
			Console.WriteLine ("no active object " + w [1]);
			return;
		}
		// Contacts go to whichever active object is named Engine1, as if that train had touched
		// the target.
		bool contact = w.Length == 2 && (w [0] == "enter" || w [0] == "exit" || w [0] == "hit");
		GameObject train = contact ? GameObject.Find ("Engine1") : null;
		// slider is null for an object without a Slider, which makes a slide on it unreadable.
		Slider slider = target ? target.GetComponent<Slider> () : null;
		if (contact && !train) {
			Console.WriteLine ("no train in this scene");
			return;
		}
		// A fourth word is sent as a float, and Engine.Call converts it to the receiving
		// parameter's type, so "click LevelSelection levelToLoad 3" reaches an int parameter as 3;
		// a fourth word that is not a number falls through to cannot read.
		if ((w.Length == 3 || w.Length == 4 && numbered) && w [0] == "click")
			target.SendMessage (w [2], w.Length == 4 ? (object) number : null);
		else if (w.Length == 3 && w [0] == "slide" && numbered && slider) {
			// A slider that is not interactable keeps its value; the refusal is printed, and a
			// frame still runs after it.
			if (slider.interactable)
				slider.value = number;
			else
				Console.WriteLine (w [1] + " is locked");
		} else if (w.Length == 2 && w [0] == "enter")
			train.SendMessage ("OnTriggerEnter", target.GetComponent<Collider> ());
		else if (w.Length == 2 && w [0] == "exit")
			train.SendMessage ("OnTriggerExit", target.GetComponent<Collider> ());
		else if (w.Length == 2 && w [0] == "hit")
			train.SendMessage ("OnCollisionEnter", new Collision { gameObject = target });
		else {
			// Reached by unknown verbs, wrong word counts, a slide on an object without a Slider
			// and a click whose fourth word is not a number; no frame runs.
			Console.WriteLine ("cannot read: " + line);
			return;
		}
		// This frame lets Update, the Start of newly active scripts, due Invokes and coroutines
		// and any requested scene load react before the next command.
		Engine.Frame (0.02f);
	}

	/// <summary>
	/// Prints the scene, then every active object, adding its text, image fill, slider value and a
	/// locked mark where it has those components.
	/// </summary>
	static void Show () {
		Console.WriteLine ("scene " + Scenes [Application.loadedLevel]);
		foreach (GameObject g in Engine.Active ()) {
			Text text = g.GetComponent<Text> ();
			Image image = g.GetComponent<Image> ();
			Slider slider = g.GetComponent<Slider> ();
			Console.WriteLine (g.name + (text ? ": " + text.text : "") + (image ? " fill " + image.fillAmount : "") + (slider ? " value " + slider.value + (slider.interactable ? "" : " locked") : ""));
		}
	}

	/// <summary>
	/// A new object starts as a root; a parent moves it under that parent, and creating it inactive
	/// hides it and its children from Find, Awake and Start.
	/// </summary>
	static GameObject Add (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject (name);
		if (parent)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	static Text Label (string name, GameObject parent = null) {
		return Add (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// Level pieces get a Collider so enter and exit have one to pass; without one the message
	/// would carry null and look for a method with no parameter.
	/// </summary>
	static GameObject Part (string name, GameObject level) {
		GameObject g = Add (name, level);
		g.AddComponent<Collider> ();
		return g;
	}

	/// <summary>
	/// Builds each scene's objects and fills script fields as the inspector would; Load calls it
	/// after clearing the old scene and before Awake and Start.
	/// </summary>
	static void Layout (string scene) {
		GameObject root = Add (scene);
		switch (scene) {
		case "Splash":
			root.AddComponent<Splash> ();
			root.AddComponent<LockInApps> ();
			break;
		case "MainMenu":
			// Loading and the three dialogs start inactive; the link fields hold plain page names,
			// which OpenURL prints.
			main_menu_script menu = root.AddComponent<main_menu_script> ();
			menu.SoundON = Add ("SoundON", root);
			menu.SoundOFF = Add ("SoundOFF", root);
			menu.Loading = Add ("Loading", root, false);
			menu.Dialog_AdsPurchased = Add ("Dialog_AdsPurchased", root, false);
			menu.Dialog_AdsNotPurchased = Add ("Dialog_AdsNotPurchased", root, false);
			menu.Buy_Dialog = Add ("Buy_Dialog", root, false);
			Add ("Btn_RemoveAds", root);
			menu.rateUS = "rate-us-page";
			menu.moreFun = "more-games-page";
			menu.privacy_Link = "privacy-policy-page";
			break;
		case "Train_Selection":
			Train_Selection selection = root.AddComponent<Train_Selection> ();
			root.AddComponent<AudioSource> ();
			Label ("Txt_Currency");
			// Txt_Price sits under price, so hiding price also hides the label.
			Label ("Txt_Price", Add ("price"));
			selection.Levels = Add ("Levels");
			// Train1 to Train4 go under Levels, and every car but the first carries a LockN child.
			for (int i = 1; i <= 4; i++) {
				GameObject car = Add ("Train" + i, selection.Levels);
				if (i > 1)
					Add ("Lock" + i, car);
			}
			break;
		case "LevelSelection":
			// The disabled component still gets Awake but never Start or Update; SendMessage does
			// not check enabled, so clicks on LevelSelection still reach its methods.
			root.AddComponent<Train_Selection> ().enabled = false;
			break;
		case "GamePlay":
			GamePlay game = root.AddComponent<GamePlay> ();
			game.Main_Camera = Add ("Main Camera");
			game.Main_Camera.AddComponent<Camera> ();
			game.Main_Camera.AddComponent<UnityStandardAssets.Utility.SmoothFollow> ();
			Add ("Action_Camera").AddComponent<Camera> ().enabled = false;
			game.Txt_Time = Label ("Txt_Time").gameObject;
			game.Txt_Speed = Label ("Txt_Speed").gameObject;
			game.Txt_Currency = Label ("Txt_Currency").gameObject;
			game.Txt_Speed_Limit = Label ("Txt_Speed_Limit");
			game.Img_Info = Add ("Img_Info", null, false);
			game.Txt_Info = Label ("Txt_Info", game.Img_Info);
			game.Panel_Game_Paused = Add ("Panel_Game_Paused", null, false);
			game.Panel_Level_Completed = Add ("Panel_Level_Completed", null, false);
			game.Panel_Level_Failed = Add ("Panel_Level_Failed", null, false);
			Add ("Objective").AddComponent<punchScaleEffect> ();
			Add ("Img_P").AddComponent<Image> ();
			GameObject slider = Add ("Slider");
			slider.AddComponent<Slider> ();
			slider.AddComponent<Set_SliderPosition> ();
			Add ("Speed_Slider").AddComponent<Slider> ();
			Add ("Par_Coin").AddComponent<ParticleSystem> ();
			Add ("Coin_Collection_Sound").AddComponent<AudioSource> ();
			Add ("Train_Sound").AddComponent<AudioSource> ();
			// The ten levels sit under an inactive parent, so neither Find nor Awake reaches them;
			// Instantiate makes an active root copy such as Level3(Clone).
			GameObject prefabs = Add ("Levels", null, false);
			game.Levels = new GameObject [10];
			for (int i = 0; i < 10; i++) {
				GameObject level = game.Levels [i] = Add ("Level" + (i + 1), prefabs);
				GameObject engine = Part ("Engine1", level);
				engine.AddComponent<MeshRenderer> ();
				// par points at the engine's own ParticleSystem, and Instantiate remaps such
				// references, so a copied Train plays its copy's particles.
				engine.AddComponent<Train> ().par = engine.AddComponent<ParticleSystem> ();
				Part ("Parking_Point", level);
				Part ("Train_Stop", level);
				Part ("Ded_Point", level);
				for (int j = 1; j <= 2; j++) {
					// Two coins sit at z 40 and 80 under one name, so Find returns the first one
					// still active.
					GameObject coin = Part ("Coin", level);
					coin.tag = "Coin";
					coin.transform.position = new Vector3 (0, 0, 40 * j);
				}
				Part ("SetSpeedLimit", level).AddComponent<SetSpeedLimit> ().target_Speed = 20;
				Add ("P1", level);
				Add ("P2", level);
				Add ("P3", level);
				Add ("Track_Switch", level).AddComponent<ZenFulcrum.Track.TrackSwitcher> ();
			}
			break;
		}
	}
}
