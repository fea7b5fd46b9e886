/*
 * Checks the two level-select scenes against stored PlayerPrefs. The lock grid reads unlevels,
 * shows locks, ads and sound, and loads a level by the clicked object's name. The picture carousel
 * reads levels, steps with arrows, and loads by the select button or by a tap on a picture. Scene
 * loads are checked by build index after a frame or a timed run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : EngineTest
{
	LevelSelectionButtonSyle LayLockSelect ()
	{
		LevelSelectionButtonSyle s = Add<LevelSelectionButtonSyle> ("LevelSelection");
		s.gameObject.AddComponent<AudioSource> ();
		// All ten locks start shown, so the start decides which to hide.
		s.Locks = Ten (i => Obj ("Lock"));
		s.loading = Obj ("Loading", false);
		s.levelLockedDialogue = Obj ("Locked");
		EngineHost.Frame ();
		return s;
	}

	[Fact]
	public void FirstStartUnlocksLevelOneAndItsButtonLoadsTheLevel ()
	{
		LevelSelectionButtonSyle s = LayLockSelect ();
		Assert.Equal (1, PlayerPrefs.GetInt ("unlevels"));
		Assert.False (s.Locks [0].activeSelf);
		Assert.True (s.Locks [1].activeSelf);
		Assert.Equal (new [] { MoPubAds._interstitialOnSelectionId }, MoPubAds.shown);
		// The clicked object's name is the level number: level 1 is stored as CurrentLevel 0, and
		// its scene, build index 2, loads on the next frame.
		s.levelClick (Obj ("1"));
		Assert.True (s.loading.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentLevel", -1));
		EngineHost.Frame ();
		Assert.Equal (2, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void LockedLevelStaysClosedOkClosesTheDialogAndBackReturns ()
	{
		// Starting in scene 1 makes it visible that a locked click loads nothing.
		SceneManager.LoadScene (1);
		EngineHost.Frame ();
		LevelSelectionButtonSyle s = LayLockSelect ();
		s.levelClick (Obj ("2"));
		EngineHost.Frame ();
		Assert.False (s.loading.activeSelf);
		Assert.Equal (-1, PlayerPrefs.GetInt ("CurrentLevel", -1));
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
		s.OkLockedBtn ();
		Assert.False (s.levelLockedDialogue.activeSelf);

		GameController.FromReturn = true;
		s.BackBtnClick ();
		Assert.False (GameController.FromReturn);
		// Back waits before loading: the menu scene 0 comes between 0.4 and 0.6 s after the click.
		EngineHost.Run (0.4f);
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
		EngineHost.Run (0.2f);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);

		// Select after only a locked click plays level 1.
		s.SelectBtnClick ();
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentLevel", -1));
	}

	[Fact]
	public void StoredPurchaseSoundAndUnlocksAreFollowed ()
	{
		PlayerPrefs.SetInt ("RemoveAds", 1);
		PlayerPrefs.SetInt ("Sound", 1);
		// Three unlocked levels open locks 0 to 2 and keep lock 3; Sound stored as 1 mutes the
		// page.
		PlayerPrefs.SetInt ("unlevels", 3);
		LevelSelectionButtonSyle s = LayLockSelect ();
		Assert.Empty (MoPubAds.shown);
		Assert.True (s.GetComponent<AudioSource> ().mute);
		Assert.False (s.Locks [2].activeSelf);
		Assert.True (s.Locks [3].activeSelf);
		s.levelClick (Obj ("3"));
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
	}

	Camera cam;

	LevelSelectionSceneScript LayPictureSelect ()
	{
		cam = Add<Camera> ("Camera");
		// Pictures stand 3 apart at x = 3i, z 10, each with a collider, so a tap at a picture's
		// screen point can reach it.
		cam.tag = "MainCamera";
		LevelSelectionSceneScript s = Add<LevelSelectionSceneScript> ("LevelSelection");
		s.gameObject.AddComponent<AudioSource> ();
		s.leftArrow = Obj ("Left");
		s.rightArrow = Obj ("Right");
		s.selectBtn = Obj ("Select");
		s.lock_img = Obj ("Lock", false);
		s.levelObj = Add<Image> ("Picture").gameObject;
		s.levels_img = Ten (i => new Sprite ());
		s.level_value = Add<Text> ("Number");
		s.LevelPictures = Ten (i => Obj ("Picture" + i));
		for (int i = 0; i < 10; i++) {
			s.LevelPictures [i].transform.position = V (i * 3, 0, 10);
			s.LevelPictures [i].AddComponent<Collider> ();
		}
		s.Locks = Ten (i => Obj ("Lock", false));
		s.loading = Obj ("Loading", false);
		EngineHost.Frame ();
		return s;
	}

	[Fact]
	public void ArrowsStepTheLevelAndSelectLoadsAnUnlockedOne ()
	{
		// levels 2 unlocks the first two pictures, indices 0 and 1, so the third is locked.
		PlayerPrefs.SetInt ("levels", 2);
		LevelSelectionSceneScript s = LayPictureSelect ();
		Assert.False (s.leftArrow.activeSelf);
		Assert.False (s.Locks [1].activeSelf);
		Assert.True (s.Locks [2].activeSelf);
		s.RightArrowClick ();
		Assert.Same (s.levels_img [1], s.levelObj.GetComponent<Image> ().sprite);
		Assert.Equal ("2", s.level_value.text);
		Assert.True (s.selectBtn.activeSelf);
		s.RightArrowClick ();
		Assert.True (s.lock_img.activeSelf);
		Assert.False (s.selectBtn.activeSelf);
		s.LeftArrowClick ();
		Assert.False (s.lock_img.activeSelf);
		s.SelectBtnClick ();
		EngineHost.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (2, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void ArrowsHideAtTheEndsAndOnlyUnlockedPicturesOpen ()
	{
		PlayerPrefs.SetInt ("levels", 2);
		LevelSelectionSceneScript s = LayPictureSelect ();
		// Nine steps right reach the tenth and last level.
		for (int i = 0; i < 9; i++)
			s.RightArrowClick ();
		EngineHost.Frame ();
		Assert.False (s.rightArrow.activeSelf);
		Assert.True (s.leftArrow.activeSelf);

		EngineHost.Tap (cam.WorldToScreenPoint (s.LevelPictures [2].transform.position));
		EngineHost.Frame ();
		Assert.False (s.loading.activeSelf);
		EngineHost.Tap (cam.WorldToScreenPoint (s.LevelPictures [1].transform.position));
		EngineHost.Frame ();
		// A tapped picture stores its 1-based number under level, not CurrentLevel, hides the
		// banner and loads scene 3 rather than 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
		Assert.True (MoPubAds.bannerHidden);
		Assert.Equal (3, SceneManager.GetActiveScene ().buildIndex);
	}
}
