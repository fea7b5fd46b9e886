using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Level select with lock icons. The unlocked count is stored under "unlevels" and is at least 1
/// after the first start.
/// </summary>
public class LevelSelectionButtonSyle : MonoBehaviour {
	
	public AudioClip sound_touch;
	private RaycastHit hit;

	public GameObject levelLockedDialogue;

	public GameObject[] Locks; 

	public GameObject Backbutton;

	public GameObject loading;

	private int totalLevels = 10;

	private int unlockedLevels;
	private int levelselected = 1;

	private bool IsShowLevelLockDialogue;
    /// <summary>
    /// The interstitial is requested in Awake so the request is made before Start shows it.
    /// </summary>
    private void Awake()
    {

		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);

	}

    // Use this for initialization
    void Start () {
		// The interstitial is shown only when RemoveAds is 0 or unset.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
		{
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}
		//Check if game is being played for the first time
		if (PlayerPrefs.GetInt ("unlevels", 0) == 0) {
			PlayerPrefs.SetInt ("unlevels", 1);
		}

		//getting unlocked levels
		unlockedLevels = PlayerPrefs.GetInt ("unlevels");
		Debug.Log (unlockedLevels);
		Debug.Log (PlayerPrefs.GetInt ("levels") + " unlocked levels");
		LevelLockDisplay ();

		// Sound 1 means muted, the same as in the main menu.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			GetComponent<AudioSource>().mute = true;
		}
	}

	void sound_click ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_touch);
	}

	private void LevelLockDisplay ()
	{
		
		// Hides the first unlockedLevels locks, so Locks needs at least that many entries.
		for (int i = unlockedLevels; i > 0; i--) {
			
			Locks [i-1].SetActive (false);
		}
	}

	IEnumerator WaitForLevel()
	{
		yield return new WaitForSeconds (0.5f);
		// Goes back one build index after 0.5 s, which leaves time for the click sound to play.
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


	//Button Event "Level Click"
	public void levelClick (GameObject obj)
	{
		// Button names must be plain 1-based level numbers, or int.Parse throws FormatException.
		// Clicks on levels above unlockedLevels do nothing and leave the selection as it was.
		int level = int.Parse (obj.name);
		if (level <= unlockedLevels) {
			levelselected = level;


			sound_click ();
			// Stored zero-based. Build index 2 is the level scene.
			PlayerPrefs.SetInt ("CurrentLevel", levelselected - 1);
			loading.SetActive (true);
			SceneManager.LoadScene (2);
		}
	}

	//Button Event "Ok Locked Dialogue"
	public void OkLockedBtn()
	{
		levelLockedDialogue.SetActive (false);
		sound_click ();
	}

	//Lock Display
	public void LockedShow()
	{
		levelLockedDialogue.SetActive (true);

	}


}
