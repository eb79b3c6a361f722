/*
 * Plays whole levels through the host's typed commands: each test walks from Splash to GamePlay,
 * then enters zones, moves sliders and clicks buttons, and checks the printed lines, the shown
 * objects, currency in PlayerPrefs and Time.timeScale. Waits advance scaled time in 0.02-second
 * frames, so a paused game runs frames without moving any timer. In the PlayerPrefsX flags these
 * tests set and read, false marks a level or car open and ads removed.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class DriveTests : GameTest {

	/// <summary>
	/// Looked up among active objects on each use, so it is null once another scene has loaded.
	/// </summary>
	static GamePlay Game { get { return Object.FindObjectOfType<GamePlay> (); } }

	static string Text (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	static float Fill { get { return Find ("Img_P").GetComponent<Image> ().fillAmount; } }

	/// <summary>
	/// Leaves Splash, plays, waits out the three-second loading, picks the second car and asks for
	/// the level; a locked level stays in LevelSelection.
	/// </summary>
	string ToLevel (int level) {
		return Run ("wait 1", "click MainMenu play", "wait 3", "click Train_Selection Next", "click Train_Selection Goto_LeveSelection", "click LevelSelection levelToLoad " + level);
	}

	/// <summary>
	/// line is a regular expression, and the phrases passed in match literally.
	/// </summary>
	static int Count (string printed, string line) {
		return Regex.Matches (printed, line).Count;
	}

	[Fact]
	public void LevelStartsWithItsTimePrefabCarAndObjective () {
		PlayerPrefsX.SetBool ("level3", false);
		string printed = ToLevel (3);
		Assert.True (Game.level_time == 160 && Find ("Level3(Clone)"));
		Assert.Equal ("2", Find ("Engine1").GetComponent<MeshRenderer> ().material.name);
		Assert.Contains ("Analytics Start World_01 Stage_01 Current Level is  3", printed);
		Assert.Contains ("iTween.PunchScale Objective easeType=linear loopType=pingPong time=1.5 x=0.3 y=0.3", printed);
		Run ("click GamePlay GameStart");
		Assert.False (Find ("Objective"));
	}

	[Fact]
	public void PunchScalesOnlyTheAxesItIsSetFor () {
		// Objects made after the load are started on the next frame; the trailing newline checks
		// that no other axis follows.
		new GameObject ("SignX").AddComponent<punchScaleEffect> ().scaleY = 0;
		new GameObject ("SignY").AddComponent<punchScaleEffect> ().scaleX = 0;
		string printed = Run ("wait 0.02");
		Assert.Contains ("PunchScale SignX easeType=linear loopType=pingPong time=1.5 x=0.3\n", printed.Replace ("\r", ""));
		Assert.Contains ("PunchScale SignY easeType=linear loopType=pingPong time=1.5 y=0.3\n", printed.Replace ("\r", ""));
	}

	[Fact]
	public void CountdownFailsTheLevelOnceAtZero () {
		ToLevel (1);
		// A little over one second after the start, level 1's clock, which starts at 100, reads
		// 99.
		Run ("wait 1", "wait 0.02");
		Assert.Equal ("99", Text ("Txt_Time"));
		string printed = Run ("wait 99.5");
		Assert.True (Game.level_time == 0 && Find ("Panel_Level_Failed") && Time.timeScale == 0);
		Assert.Equal (1, Count (printed, "Analytics Fail"));
	}

	[Fact]
	public void PauseStopsTimeAndSpeedChecks () {
		ToLevel (1);
		// With timeScale 0 the three seconds of frames move no timer, so the clock stays at 100
		// and no speed check pays.
		Run ("enter SetSpeedLimit", "slide Speed_Slider 15", "click GamePlay Show_Pause_Panel", "wait 3");
		Assert.True (Find ("Panel_Game_Paused") && Time.timeScale == 0 && Game.level_time == 100 && PlayerPrefs.GetInt ("currency") == 0);
		Run ("click GamePlay Resume", "wait 2");
		Assert.True (!Find ("Panel_Game_Paused") && Game.level_time == 98 && PlayerPrefs.GetInt ("currency") == 1);
	}

	[Fact]
	public void SpeedCheckPaysWithinTheLimitAndFinesOverIt () {
		ToLevel (1);
		// Currency reads 1 after two seconds at 15 under the limit of 20, -1 three seconds into
		// 25, 0 three seconds later, and still 0 after three seconds at 8.
		Run ("enter SetSpeedLimit", "slide Speed_Slider 15", "wait 2");
		Assert.True (Text ("Txt_Speed") == "15" && PlayerPrefs.GetInt ("currency") == 1);
		Run ("slide Speed_Slider 25", "wait 3");
		Assert.Equal (-1, PlayerPrefs.GetInt ("currency"));
		Run ("wait 3");
		Assert.Equal (0, PlayerPrefs.GetInt ("currency"));
		Run ("slide Speed_Slider 8", "wait 3");
		Assert.Equal (0, PlayerPrefs.GetInt ("currency"));
	}

	[Fact]
	public void SpeedLimitZoneSetsTheLimitAndShowsItForFourSeconds () {
		ToLevel (1);
		// The zone is gone after one entry, and the info panel hides between 3.9 and 4.0 seconds.
		Run ("enter SetSpeedLimit", "wait 0.02");
		Assert.True (Game.Speed_Limit == 20 && Text ("Txt_Speed_Limit") == "20" && Text ("Txt_Info") == "New Speed Limit 20");
		Assert.False (Find ("SetSpeedLimit"));
		Run ("wait 3.9");
		Assert.True (Find ("Img_Info"));
		Run ("wait 0.1");
		Assert.False (Find ("Img_Info"));
	}

	[Fact]
	public void CoinPaysThreeAndGoes () {
		ToLevel (1);
		// The first coin, at z 40, pays 3, draws the particles to its position and goes, leaving
		// the one at z 80.
		string printed = Run ("enter Coin");
		Assert.True (PlayerPrefs.GetInt ("currency") == 3 && Find ("Par_Coin").transform.position.z == 40 && Find ("Coin").transform.position.z == 80);
		Assert.Contains ("Par_Coin plays particles", printed);
		Assert.Contains ("Coin_Collection_Sound plays", printed);
	}

	[Fact]
	public void ParkingCompletesTheLevelAndOpensTheNext () {
		ToLevel (1);
		// Completion comes between three and four seconds after parking; the extra second checks
		// that Complete is logged only once.
		Run ("enter Parking_Point", "wait 3");
		Assert.False (Find ("Panel_Level_Completed"));
		string printed = Run ("wait 1");
		Assert.True (Fill >= 0.99f && Find ("Panel_Level_Completed") && Time.timeScale == 0 && !PlayerPrefsX.GetBool ("level2"));
		Assert.Equal (1, Count (printed + Run ("wait 1"), "Analytics Complete"));
		Run ("click GamePlay Replay", "click LevelSelection levelToLoad 2");
		Assert.True (Scene == "GamePlay" && GameManager.Instance.selected_Level == 2);
	}

	[Fact]
	public void StationStopLocksTheTrackForTenSeconds () {
		ToLevel (1);
		// The stop empties the fill and locks the track slider for ten seconds, after which the
		// stop itself is gone.
		Run ("enter Train_Stop", "wait 2");
		Assert.True (Fill == 0 && !Find ("Slider").GetComponent<Slider> ().interactable);
		Assert.Contains ("Slider is locked", Run ("slide Slider 1"));
		Run ("wait 10");
		Assert.True (Find ("Slider").GetComponent<Slider> ().interactable && !Find ("Train_Stop"));
	}

	[Fact]
	public void LeavingAStationEmptiesTheFill () {
		ToLevel (1);
		Run ("enter Train_Stop", "wait 1");
		Assert.True (Fill > 0.4f);
		Run ("exit Train_Stop", "wait 2");
		Assert.True (Fill == 0 && Find ("Slider").GetComponent<Slider> ().interactable);
	}

	[Fact]
	public void DeadEndFailsTheLevelOnce () {
		ToLevel (1);
		// A second dead-end entry must log no second failure.
		string printed = Run ("enter SetSpeedLimit", "enter Ded_Point", "enter Ded_Point");
		Assert.True (Find ("Panel_Level_Failed") && !Find ("Img_Info") && Time.timeScale == 0);
		Assert.Equal (1, Count (printed, "Analytics Fail"));
	}

	[Fact]
	public void CrashPlaysParticlesAndFailsThreeSecondsLater () {
		ToLevel (1);
		Assert.Contains ("Engine1 plays particles", Run ("hit Parking_Point"));
		Assert.True (Find ("Action_Camera").GetComponent<Camera> ().enabled);
		Run ("wait 2.9");
		Assert.False (Find ("Panel_Level_Failed"));
		Assert.Contains ("Analytics Fail", Run ("wait 0.1"));
		Assert.True (Find ("Panel_Level_Failed"));
	}

	[Fact]
	public void TrackSwitchFollowsTheSliderAndBoostsTheSpeed () {
		ToLevel (1);
		// Releasing at 1 switches to position 0 and sets speed to 11, which reads 12 five seconds
		// later; releasing at -1 gives position 1.
		Assert.Contains ("TrackSwitcher.Switch 0", Run ("slide Slider 1", "click Slider reset_Value"));
		Assert.Equal (11, Find ("Speed_Slider").GetComponent<Slider> ().value);
		Run ("wait 5");
		Assert.Equal (12, Find ("Speed_Slider").GetComponent<Slider> ().value);
		Assert.Contains ("TrackSwitcher.Switch 1", Run ("slide Slider -1", "click Slider reset_Value"));
		Run ("click Slider reset_Slider");
		Assert.Equal (0, Find ("Slider").GetComponent<Slider> ().value);
	}

	[Fact]
	public void CameraCyclesThroughItsViews () {
		ToLevel (1);
		SmoothFollow follow = Find ("Main Camera").GetComponent<SmoothFollow> ();
		foreach (string view in new [] { "P2 1 0", "P3 1 0", "P1 10 5", "P1 5 10", "P1 1 0", "P2 1 0" }) {
			Run ("click GamePlay ChangeCamera");
			Assert.Equal (view, follow.target.gameObject.name + " " + follow.distance + " " + follow.height);
		}
	}

	[Fact]
	public void HornDoesNotRestartWhilePlaying () {
		ToLevel (1);
		// The second press comes one frame into the first sound's one-second play, so it must not
		// play again.
		Assert.Equal (1, Count (Run ("click GamePlay PlayHorn", "click GamePlay PlayHorn"), "Train_Sound plays"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void ExitAndReplayShowAVideoAdOnlyWhileAdsAreOn (bool ads) {
		// removeAds true keeps ads on; Replay, back to LevelSelection, and Exit, to MainMenu, show
		// a video ad only then.
		PlayerPrefsX.SetBool ("removeAds", ads);
		ToLevel (1);
		Assert.Equal (ads, Run ("click GamePlay Replay").Contains ("VideoAds"));
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (ads, Run ("click LevelSelection levelToLoad 1", "click GamePlay Exit").Contains ("VideoAds"));
		Assert.Equal ("MainMenu", Scene);
	}
}
