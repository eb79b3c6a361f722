/*
 * Checks that the splash scene lasts one second and that the first-run preference flags are
 * written only once.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	[Fact]
	public void SplashGoesToMainMenuAfterOneSecond () {
		Run ("wait 0.9");
		Assert.Equal ("Splash", Scene);
		// 0.9 then 0.1 tests both sides of the one-second switch.
		Run ("wait 0.1");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void FirstRunLocksCarsAndLevelsOnceOnly () {
		foreach (string key in new [] { "car2", "car3", "car4", "level2", "level6", "level10", "removeAds" })
			Assert.True (PlayerPrefsX.GetBool (key), key);
		Assert.False (PlayerPrefsX.GetBool ("level1"));
		PlayerPrefsX.SetBool ("car2", false);
		// A second start must not restore the cleared flag.
		Host.Start ();
		Assert.False (PlayerPrefsX.GetBool ("car2"));
	}
}
