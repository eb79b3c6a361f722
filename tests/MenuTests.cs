/*
 * Checks the main menu through the host: banner and sound state on start, the ad and the
 * three-second loading before Train_Selection, muting, links, quitting, and the remove-ads
 * purchase with the store answering unpaid or paid.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void MenuStartShowsBannerSoundStateAndHidesRemoveAdsOnceRemoved () {
		// wait 1 leaves Splash; on fresh prefs the menu shows banner 0, sound on and the
		// remove-ads button.
		Assert.Contains ("ConsoliAds.ShowBanner 0", Run ("wait 1"));
		Assert.True (Find ("SoundON") && !Find ("SoundOFF") && Find ("Btn_RemoveAds"));
		PlayerPrefsX.SetBool ("removeAds", false);
		AudioListener.volume = 0;
		// Coming back with volume 0 and ads removed shows the muted state and hides the button.
		Run ("click MainMenu play", "wait 3", "click Train_Selection Goto_MainMenu");
		Assert.True (!Find ("SoundON") && Find ("SoundOFF") && !Find ("Btn_RemoveAds"));
	}

	[Fact]
	public void PlayShowsAdAndLoadingThenTrainSelectionAfterThreeSeconds () {
		Run ("wait 1");
		// Play must reset a timeScale of 0 to 1.
		Time.timeScale = 0;
		Assert.Contains ("AdManager.Ads", Run ("click MainMenu play"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Find ("Loading"));
		// Loading takes three seconds of scaled time: still MainMenu at 2.9, Train_Selection at
		// 3.0.
		Run ("wait 2.9");
		Assert.Equal ("MainMenu", Scene);
		Run ("wait 0.1");
		Assert.Equal ("Train_Selection", Scene);
	}

	[Fact]
	public void NoAdsWhileAdsAreRemoved () {
		PlayerPrefsX.SetBool ("removeAds", false);
		Assert.DoesNotContain ("AdManager", Run ("wait 1", "click MainMenu play", "wait 3", "click Train_Selection Goto_MainMenu", "click MainMenu play", "wait 3", "click Train_Selection Goto_LeveSelection"));
	}

	[Fact]
	public void SoundButtonsMuteAndUnmute () {
		Run ("wait 1", "click MainMenu SoundOn");
		Assert.True (AudioListener.volume == 0 && Find ("SoundOFF") && !Find ("SoundON"));
		Run ("click MainMenu SoundOFfBtn");
		Assert.True (AudioListener.volume == 1 && !Find ("SoundOFF") && Find ("SoundON"));
	}

	[Fact]
	public void LinksOpenTheirAddressesAndExitQuits () {
		string printed = Run ("wait 1", "click MainMenu RateUS", "click MainMenu more", "click MainMenu Privacy_Link");
		Assert.Contains ("OpenURL rate-us-page\nOpenURL more-games-page\nOpenURL privacy-policy-page", printed.Replace ("\r", ""));
		Run ("click MainMenu Exit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RemoveAdsAsksTheStore () {
		Run ("wait 1", "click MainMenu Show_Dialog");
		Assert.True (Find ("Buy_Dialog"));
		// Unpaid, the not-purchased dialog shows and the flag stays true; paid, the purchased
		// dialog shows, the flag turns false and Btn_RemoveAds hides.
		Assert.Contains ("InAppStore.Buy removeAds: unpaid", Run ("click MainMenu Removeads"));
		Assert.True (!Find ("Buy_Dialog") && Find ("Dialog_AdsNotPurchased") && PlayerPrefsX.GetBool ("removeAds"));
		Run ("click MainMenu Close_Dialogs");
		Assert.False (Find ("Dialog_AdsNotPurchased"));
		InAppStore.paid = true;
		Run ("click MainMenu Show_Dialog", "click MainMenu Removeads");
		Assert.True (Find ("Dialog_AdsPurchased") && !Find ("Btn_RemoveAds") && !PlayerPrefsX.GetBool ("removeAds"));
		Run ("click MainMenu Close_Dialogs");
		Assert.False (Find ("Dialog_AdsPurchased") || Find ("Dialog_AdsNotPurchased") || Find ("Buy_Dialog"));
	}
}
