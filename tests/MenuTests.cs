/*
 * Drives the menu with scripted Run commands (clicks on named controls, key presses, waits, pref
 * edits), then checks saved PlayerPrefs, which controls are drawn, scene objects and audio state.
 * Run also returns text, which tests search for calls such as Advertisement.Show or
 * Application.Quit and for a "no control drawn" notice. Commands are chained, so later clicks act
 * on the screen earlier ones opened.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-5: the title, map and weapon screens and the quit dialog.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartWritesTheDefaults()
	{
		// The prefs dump lists entries as name:type=value, so defaults are matched as text.
		string prefs = Run("prefs");
		Assert.Contains("Sound:string=enabled", prefs);
		Assert.Contains("TotalCash:int=0", prefs);
		Assert.Contains("Weapon2Status:int=1", prefs);
		Assert.Contains("CurrentWeapon:int=2", prefs);
	}

	[Fact]
	public void MusicToggleMutesUnmutesAndIsSaved()
	{
		Assert.True(Get<AudioSource>("Menu").isPlaying);
		Run("click musicOn", "wait 0.04");
		Assert.Equal("muted", PlayerPrefs.GetString("Sound"));
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, Get<AudioSource>("Menu").volume);
		Run("click musicOff");
		Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
		Assert.False(AudioListener.pause);
		// Unmuting sets volume back to 0.8, the same level restored when the quit dialog closes.
		Assert.Equal(0.8f, Get<AudioSource>("Menu").volume);
	}

	[Fact]
	public void MusicStaysOffWhenSoundWasSavedMuted()
	{
		Restart("Sound:string=muted");
		Assert.False(Get<AudioSource>("Menu").isPlaying);
		Assert.NotNull(Drawn("musicOff"));
	}

	[Fact]
	public void PlayOpensMapsBackReturnsAndAMapOpensWeapons()
	{
		Run("click texPlay", "wait 0.04");
		Assert.NotNull(Drawn("texMapBG"));
		Assert.False(Find("Background").activeSelf);
		Run("click backBtn", "wait 0.04");
		Assert.NotNull(Drawn("texPlay"));
		Assert.True(Find("Background").activeSelf);
		// The third map button sets mapNum to 3 and replaces the map screen with the weapon
		// screen.
		Run("click texPlay", "click invisible 3", "wait 0.04");
		Assert.Equal(3, Get<MainMenu1>("Menu").mapNum);
		Assert.NotNull(Drawn("startStyle"));
		Assert.Null(Drawn("texMapBG"));
	}

	[Fact]
	public void WeaponScreenCyclesWithWrapAndStartLoadsTheMap()
	{
		// The checks trace 2, then 1 after another right click, then 2 after a left click, so
		// weapon stepping wraps instead of stopping.
		Run("click texPlay", "click invisible 2", "click rightStyle");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentWeapon"));
		Transform cam = Camera.main.transform;
		// A dot product above 0.999 means the camera points almost straight at the M24 Semi model.
		Assert.True(Vector3.Dot(cam.forward, (Find("M24 Semi").transform.position - cam.position).normalized) > 0.999f);
		Run("click rightStyle");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
		Run("click leftStyle");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentWeapon"));
		Assert.NotNull(Drawn("0"));
		Run("click startStyle");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentWeapon"));
	}

	[Fact]
	public void LockedGunUnlocksForHundredCash()
	{
		// Gun 2 is locked and cash set after the weapon screen is open, so the redraw shows the
		// lock image in place of Start.
		Run("click texPlay", "click invisible", "click rightStyle", "prefs Weapon2Status 0", "prefs TotalCash 150", "wait 0.04");
		Assert.NotNull(Drawn("imageLocked"));
		Assert.Null(Drawn("startStyle"));
		// Unlocking costs 100: 150 leaves 50, status becomes 1, and Start is drawn again.
		Run("click unlockStyle", "wait 0.04");
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Status"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCash"));
		Assert.NotNull(Drawn("startStyle"));
		Assert.Equal(20f, Drawn("labelGunName2").rect.y);
	}

	[Fact]
	public void LockedGunStaysLockedWithLessThanHundredCash()
	{
		Run("click texPlay", "click invisible", "click rightStyle", "prefs Weapon2Status 0", "prefs TotalCash 99", "wait 0.04");
		// With 99 cash the unlock button is still drawn and takes the click, yet nothing is spent
		// or unlocked.
		Assert.DoesNotContain("no control drawn", Run("click unlockStyle", "wait 0.04"));
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon2Status"));
		Assert.Equal(99, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void EscapeAsksToQuitNoReturnsYesQuits()
	{
		Assert.True(ads.showUnityAd);
		Run("key Escape");
		Assert.NotNull(Drawn("quitDB"));
		Assert.Equal(0f, Get<AudioSource>("Menu").volume);
		// Once the dialog has been open past a second, an ad is shown and showUnityAd is cleared.
		Assert.Contains("Advertisement.Show", Run("wait 1.1"));
		Assert.False(ads.showUnityAd);
		Run("click texNo");
		Assert.False(MainMenu1.isQuit);
		Assert.Equal(0.8f, Get<AudioSource>("Menu").volume);
		Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
		Run("key Escape");
		Assert.Contains("Application.Quit", Run("click texYes"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ClickOnAControlNotDrawnSaysSoAndChangesNothing()
	{
		// A click on a control that is not on screen is reported and leaves the title screen and
		// level 0 unchanged.
		Assert.Contains("no control drawn as startStyle", Run("click startStyle"));
		Assert.NotNull(Drawn("texPlay"));
		Assert.Equal(0, Application.loadedLevel);
	}
}
