using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Levels are chosen by tapping 3D level pictures through a raycast, or by stepping with the
/// arrows. The unlocked count is stored under "levels" and is at least 1.
/// </summary>
public class LevelSelectionSceneScript : MonoBehaviour {
	public AudioClip sound_touch;
	private RaycastHit hit;
	public GameObject[] LevelPictures;

	public GameObject levelLockedDialogue;

	public GameObject[] Locks; 

	public GameObject Backbutton;

	public GameObject loading;

	private int totalLevels = 10;

	private int unlockedLevels;

	private bool IsShowLevelLockDialogue;

	public GameObject lock_img;
	public Sprite[] levels_img;
	public Sprite[] level_number;
	public Text level_value;
	public GameObject levelnum_obj;
	public GameObject levelObj;
	private int levelselected = 1;



	//buttons
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject selectBtn;

	private int selectedLevel = 1;
    private void Awake()
    {
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
	}

    // Use this for initialization
    void Start () {
		//Showing InterstialAd on Selection Scene
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);



		//Check if game is being played for the first time
		if (PlayerPrefs.GetInt ("levels", 0) == 0) {
			PlayerPrefs.SetInt ("levels", 1);
		}

		//getting unlocked levels
		unlockedLevels = PlayerPrefs.GetInt ("levels");
		Debug.Log (unlockedLevels);
		LevelLockDisplay (unlockedLevels);
	}
		

	// Update is called once per frame
	void Update () {
		// levelselected is 1-based and kept in 1 to 10 by hiding the left arrow at 1 and the right
		// arrow at 10.
		if (levelselected > 1) {
			leftArrow.SetActive (true);
		} else {
			leftArrow.SetActive (false);
		}

		if (levelselected > 9) {
			rightArrow.SetActive (false);
		} 
		else {
			rightArrow.SetActive (true);
		}

		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray, out hit)) {
				// Only hits on LevelPictures count. Index i is zero-based, so picture i is level
				// i+1.
				for (int i = 0; i < LevelPictures.Length; i++) {
					if (hit.collider.gameObject == LevelPictures [i].gameObject
						&& !IsShowLevelLockDialogue) {
						CheckLevelLocked (i);
					} 
				}
			}
		}
	}

	public void sound_click ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_touch);
	}

	public void CheckLevelLocked(int levelIndex)
	{
		Debug.Log(unlockedLevels);
        GetComponent<AudioSource>().PlayOneShot(sound_touch);
        // levelIndex is zero-based, so with 3 unlocked levels, pictures 0 to 2 open.
        if (levelIndex < unlockedLevels)
		{
            // Saves the 1-based level number under "level". Picture 0 loads build index 2 and
            // picture 1 loads index 3, so scene order must follow picture order.
            PlayerPrefs.SetInt("level", levelIndex + 1);
			PlayerPrefs.Save();
			loading.SetActive (true);
			MoPubAds.hideBanner ();
			SceneManager.LoadScene(levelIndex + 2);
		}
	}

	public void LevelLockDisplay(int unlockedCount) {
		// Shows the locks from index unlockedCount to the end. Locks below it keep their state from
		// the scene.
		for (int i = unlockedCount; i < Locks.Length; i++) {

			Locks [i].SetActive (true);
		}
	}

	IEnumerator WaitForLevel()
	{
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex - 1);
	}
	//Button Event "Back Button Click"
	public void  BackBtnClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_touch);

		StartCoroutine (WaitForLevel ());

		GameController.FromReturn = false;

	}

	//Button Event "Play Button Click"
	public void SelectBtnClick ()
	{
		loading.SetActive (true);
		SceneManager.LoadScene (2);

		PlayerPrefs.SetInt ("CurrentLevel", levelselected - 1);

		sound_click ();
	}

	//right arow Event button Click
	public void RightArrowClick()
	{
		levelselected++;

		// levels_img is indexed levelselected-1, so it needs ten sprites for levels 1 to 10.
		levelObj.GetComponent<Image> ().sprite = levels_img [levelselected-1];
		level_value.text = levelselected.ToString();
		CheckLockLevel ();
	}
	//left Arrow event Click
	public void LeftArrowClick()
	{
		levelselected--;

		levelObj.GetComponent<Image> ().sprite = levels_img [levelselected-1];
		level_value.text = levelselected.ToString();

		CheckLockLevel ();
	}
	//Check Level Locked
	public void CheckLockLevel()
	{
		// A level above the unlocked count shows the lock and hides the select button, so it
		// cannot be started.
		if (unlockedLevels < levelselected) {
			lock_img.SetActive (true);
			selectBtn.SetActive (false);
		} else {
			lock_img.SetActive (false);
			selectBtn.SetActive (true);
		}
	}

}
