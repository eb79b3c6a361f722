/*
 * Checks train selection and the level gate: browsing four trains with wrap-around, their prices
 * and locks, buying only with enough coins, and that leaving keeps the car, shows an ad and starts
 * only an open level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest {

	string ToTrains () {
		return Run ("wait 1", "click MainMenu play", "wait 3");
	}

	/// <summary>
	/// Reads none when the price holder is hidden, as for the first car and bought cars.
	/// </summary>
	static string Price { get { return Find ("price") ? Find ("Txt_Price").GetComponent<Text> ().text : "none"; } }

	[Fact]
	public void NextAndBackBrowseTheTrainsWithWrapAround () {
		PlayerPrefs.SetInt ("currency", 42);
		// The screen plays its sound on arrival; the currency label needs one more frame.
		Assert.Contains ("Train_Selection plays", ToTrains ());
		Run ("wait 0.02");
		Assert.Equal ("42", Find ("Txt_Currency").GetComponent<Text> ().text);
		Assert.True (Find ("Train1") && !Find ("Train2") && Price == "none");
		Run ("click Train_Selection Next");
		// Cars 2 to 4 cost 500, 1000 and 1500; Next after car 4 wraps to car 1, and Back from car
		// 1 goes to car 4, so two Backs reach car 3.
		Assert.True (Find ("Train2") && Find ("Lock2") && Price == "500");
		Run ("click Train_Selection Next", "click Train_Selection Next");
		Assert.True (Find ("Train4") && Find ("Lock4") && Price == "1500");
		Run ("click Train_Selection Next");
		Assert.True (Find ("Train1"));
		Run ("click Train_Selection Back", "click Train_Selection Back");
		Assert.True (Find ("Train3") && Find ("Lock3") && Price == "1000");
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWithEnoughCoins () {
		PlayerPrefs.SetInt ("currency", 600);
		ToTrains ();
		// 600 coins buy car 2 for 500, leaving 100, too little for car 3 at 1000, so car 3 stays
		// locked.
		Run ("click Train_Selection Next", "click Train_Selection Buy_Car", "wait 0.02");
		Assert.True (PlayerPrefs.GetInt ("currency") == 100 && !PlayerPrefsX.GetBool ("car2"));
		Assert.True (Find ("Train2") && !Find ("Lock2") && Price == "none");
		Run ("click Train_Selection Next", "click Train_Selection Buy_Car", "wait 0.02");
		Assert.True (PlayerPrefs.GetInt ("currency") == 100 && PlayerPrefsX.GetBool ("car3"));
		Assert.True (Find ("Lock3") && Price == "1000");
	}

	[Fact]
	public void LeavingKeepsTheCarAndShowsAnAd () {
		ToTrains ();
		Assert.Contains ("AdManager.Ads", Run ("click Train_Selection Next", "click Train_Selection Goto_LeveSelection"));
		Assert.True (Scene == "LevelSelection" && GameManager.Instance.selected_Car == 1);
	}

	[Fact]
	public void GotoMainMenuShowsAnAd () {
		ToTrains ();
		Assert.Contains ("AdManager.Ads", Run ("click Train_Selection Goto_MainMenu"));
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void OnlyAnOpenLevelStarts () {
		ToTrains ();
		Run ("click Train_Selection Goto_LeveSelection", "click LevelSelection levelToLoad 2");
		// Level 2 is locked on fresh prefs, so the click stays in LevelSelection and
		// selected_Level keeps 0.
		Assert.True (Scene == "LevelSelection" && GameManager.Instance.selected_Level == 0);
		Run ("click LevelSelection levelToLoad 1");
		Assert.True (Scene == "GamePlay" && GameManager.Instance.selected_Level == 1);
	}
}
