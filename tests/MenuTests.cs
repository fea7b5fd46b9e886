/*
 * Exercises the main-menu components by building them in code and driving them through the
 * EngineHost test engine. LayMenu and LayNewMenu wire a menu's fields and run one frame so that
 * its start logic reads PlayerPrefs, so each test sets its prefs before calling them. TapOn turns
 * a world position into a screen tap, letting a test reach buttons through their colliders. The
 * tests then inspect the ad list, sprites, mute state, prefs, scene index and EngineHost.Log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	MainMenuScene menu;
	Camera cam;

	void LayMenu ()
	{
		// The MainCamera tag and the AudioSource go on the same object as the menu, since the
		// sound tests read the mute flag from the menu's own AudioSource.
		cam = Add<Camera> ("MenuCamera");
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<AudioSource> ();
		menu = cam.gameObject.AddComponent<MainMenuScene> ();
		menu.PlayButton = Obj ("Play");
		menu.FeedBack = Obj ("Feedback");
		// Both buttons sit at z = 10, in front of the camera, so WorldToScreenPoint gives a point
		// inside the view, and their colliders let the tap hit them.
		menu.FeedBack.transform.position = V (-3, 0, 10);
		menu.PlayButton.transform.position = V (0, 0, 10);
		menu.PlayButton.AddComponent<Collider> ();
		menu.FeedBack.AddComponent<Collider> ();
		menu.sound_btn = Add<Image> ("Sound");
		menu.on_sound = new Sprite ();
		menu.off_sound = new Sprite ();
		menu.exitScreen = Obj ("Exit", false);
		menu.rateUsDialoge = Obj ("Rate", false);
		// This first frame runs the menu's start-up code: the ad, sound sprite and rate dialog
		// checks below depend on it.
		EngineHost.Frame ();
	}

	void TapOn (GameObject g)
	{
		// The frame after the tap lets the menu handle the press before the test asserts.
		EngineHost.Tap (cam.WorldToScreenPoint (g.transform.position));
		EngineHost.Frame ();
	}

	[Fact]
	public void MenuShowsStartAdAndTapOnPlayLoadsTheLevelSelect ()
	{
		LayMenu ();
		// On a fresh start with no prefs set, exactly one interstitial is recorded and the sound
		// sprite is the "on" one.
		Assert.Equal (new [] { MoPubAds._interstitialOnStartId }, MoPubAds.shown);
		Assert.Same (menu.on_sound, menu.sound_btn.sprite);
		TapOn (menu.PlayButton);
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void RemovedAdsOrReturningSkipsTheStartAd ()
	{
		// RemoveAds = 1 suppresses the start ad and hides the banner.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		LayMenu ();
		Assert.Empty (MoPubAds.shown);
		Assert.True (MoPubAds.bannerHidden);

		// Reset clears the engine between the two halves, so only FromReturn differs in the second
		// layout: there is still no ad, but the banner stays visible.
		EngineHost.Reset ();
		GameController.FromReturn = true;
		LayMenu ();
		Assert.Empty (MoPubAds.shown);
		Assert.False (MoPubAds.bannerHidden);
	}

	[Fact]
	public void SoundButtonFlipsTheStoredSoundSpriteAndMute ()
	{
		// A stored Sound value of 1 means muted with the "off" sprite, and each SoundClick flips
		// the pref, the mute flag and the sprite together.
		PlayerPrefs.SetInt ("Sound", 1);
		LayMenu ();
		AudioSource audio = menu.GetComponent<AudioSource> ();
		Assert.True (audio.mute);
		Assert.Same (menu.off_sound, menu.sound_btn.sprite);
		menu.SoundClick ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.False (audio.mute);
		Assert.Same (menu.on_sound, menu.sound_btn.sprite);
		menu.SoundClick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (audio.mute);
	}

	[Fact]
	public void RateDialogBlocksTapsUntilNo ()
	{
		// A stored rateus of 2 opens the dialog and resets the count to 0.
		PlayerPrefs.SetInt ("rateus", 2);
		LayMenu ();
		Assert.True (menu.rateUsDialoge.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("rateus"));
		TapOn (menu.PlayButton);
		// While the dialog is open the tap is ignored and scene 0 stays active.
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		menu.NoRateClick ();
		Assert.False (menu.rateUsDialoge.activeSelf);
		TapOn (menu.PlayButton);
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void ExitFeedbackMoreAppsRateAndEscapeReachTheirActions ()
	{
		LayMenu ();
		menu.ExitClick ();
		Assert.True (menu.exitScreen.activeSelf);
		Assert.Contains (MoPubAds._interstitialOnExit, MoPubAds.shown);
		menu.NoExitClick ();
		Assert.False (menu.exitScreen.activeSelf);
		Assert.False (EngineHost.QuitAsked);
		menu.YesExitClick ();
		Assert.True (EngineHost.QuitAsked);

		// The four actions and the Escape press only write to EngineHost.Log, so their entries are
		// checked together after one frame. Escape produces the exit-dialog call.
		TapOn (menu.FeedBack);
		menu.MoreAppsClick ();
		menu.YesRateClick ();
		EngineHost.Press (KeyCode.Escape);
		EngineHost.Frame ();
		Assert.Contains ("open feedback mail", EngineHost.Log);
		Assert.Contains ("com.oas.emailcompose.EmailActivity.instance", EngineHost.Log);
		Assert.Contains ("open more apps", EngineHost.Log);
		Assert.Contains ("open rate us", EngineHost.Log);
		Assert.Contains ("com.unity.exitdialog.MainActivity.ShowExitDialog", EngineHost.Log);
		menu.PlayBtnClick ();
		EngineHost.Frame ();
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	/// <summary>
	/// The newer menu needs no camera. Its buttons are real Button components, so the tests can
	/// read interactable.
	/// </summary>
	NewMainMenu LayNewMenu ()
	{
		NewMainMenu m = Add<NewMainMenu> ("Menu");
		m.rateUsDialoge = Obj ("Rate", false);
		m.Play = Add<Button> ("Play").gameObject;
		m.Feedback = Add<Button> ("Feedback").gameObject;
		m.moreApps = Add<Button> ("MoreApps").gameObject;
		EngineHost.Frame ();
		return m;
	}

	[Fact]
	public void RatePromptLocksButtonsUntilLikedAndPlayLoadsLevelOne ()
	{
		PlayerPrefs.SetInt ("rateus", 2);
		NewMainMenu m = LayNewMenu ();
		Assert.True (m.rateUsDialoge.activeSelf);
		// While the prompt is open, Play is locked.
		Assert.False (m.Play.GetComponent<Button> ().interactable);
		m.LikeUS ();
		// LikeUS stores 3, which stops the prompt coming back (see the rateus = 3 case below),
		// whereas Dissmiss stores 0.
		Assert.Equal (3, PlayerPrefs.GetInt ("rateus"));
		Assert.False (m.rateUsDialoge.activeSelf);
		Assert.True (m.moreApps.GetComponent<Button> ().interactable);
		m.PlayButton ();
		EngineHost.Frame ();
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void RatePromptShowsOnlyAtTwoAndDismissUnlocks ()
	{
		// Only a count of exactly 2 brings up the prompt, and 3 leaves it closed.
		PlayerPrefs.SetInt ("rateus", 3);
		Assert.False (LayNewMenu ().rateUsDialoge.activeSelf);

		PlayerPrefs.SetInt ("rateus", 2);
		NewMainMenu m = LayNewMenu ();
		m.Dissmiss ();
		Assert.False (m.rateUsDialoge.activeSelf);
		Assert.True (m.Feedback.GetComponent<Button> ().interactable);
		Assert.Equal (0, PlayerPrefs.GetInt ("rateus"));
		m.FeedBack ();
		Assert.Contains ("com.oas.emailcompose.EmailActivity.instance", EngineHost.Log);
	}

	[Fact]
	public void ButtonsShowTheirHighlightWhileThePointerStays ()
	{
		// Each Stay call shows the second sprite of a pair and Exit puts back the first. For the
		// level buttons, index 9 is the tenth entry of the arrays that Ten builds.
		MenuButtonEvents menuEvents = Add<MenuButtonEvents> ();
		menuEvents.playBtn = Add<Image> ("Play").gameObject;
		menuEvents.playSprite = new Sprite ();
		menuEvents.playSprite2 = new Sprite ();
		menuEvents.PlayClickStay ();
		Assert.Same (menuEvents.playSprite2, menuEvents.playBtn.GetComponent<Image> ().sprite);
		menuEvents.PlayClickExit ();
		Assert.Same (menuEvents.playSprite, menuEvents.playBtn.GetComponent<Image> ().sprite);

		LevelButtonEvents levelEvents = Add<LevelButtonEvents> ();
		levelEvents.levels = Ten (i => Add<Image> ().gameObject);
		levelEvents.btnSprite = Ten (i => new Sprite ());
		levelEvents.btnSprite2 = Ten (i => new Sprite ());
		levelEvents.level_TenClickStay ();
		Assert.Same (levelEvents.btnSprite2 [9], levelEvents.levels [9].GetComponent<Image> ().sprite);
		levelEvents.level_TenClickExit ();
		Assert.Same (levelEvents.btnSprite [9], levelEvents.levels [9].GetComponent<Image> ().sprite);
	}
}
