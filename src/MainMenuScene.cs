/*
 * Runs the main menu. It requests and shows interstitial ads unless the "RemoveAds" preference is
 * set, raycasts mouse clicks onto the Play, Feedback and More Apps objects, and handles the UI
 * button events for rating, exit and sound. The isDisable flag is set while the rate-us dialog is
 * open and blocks the raycast clicks until NoRateClick clears it. Sound state lives in the "Sound"
 * preference, 0 for on and 1 for muted, and is mirrored in the sound field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour
{

	public GameObject backGroundImage;
	public GameObject PlayButton;
	public GameObject FeedBack;
	public GameObject MoreApps;

	RaycastHit hit;
	public AudioClip Click;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	public GameObject rateUsDialoge;
	public Sprite on_sound;
	public Sprite off_sound;

	public Image sound_btn;
	public GameObject exitScreen;

	int sound;
	bool isDisable;


	/// <summary>
	/// Requests every interstitial, the reward video and the banner here, before Start or any
	/// button tries to show one.
	/// </summary>
	private void Awake ()
	{
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd (MoPubAds._interstitialOnPauseRestart);
		MoPubAds.loadAd (MoPubAds._interstitialOnPauseReturn);
		MoPubAds.loadAd (MoPubAds._interstitialOnGameOverId);

		MoPubAds.loadAd (MoPubAds._interstitialOnExit);

		//Initialize ad video to aid caching the asset for later
		MoPubAds.initializeRewardVideo (MoPubAds._VideoOnRewardId);

		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
			
	}
	// Use this for initialization
	void Start ()
	{
		MoPubAds.showLogs (true);
		// Restores normal game speed on entering the menu, in case timeScale was left at another
		// value.
		Time.timeScale = 1.0f;

		//show banner if not purchased remove ads
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {

			// The start interstitial is skipped when GameController.FromReturn is true.
			if (!GameController.FromReturn) {
				
				MoPubAds.showAd (MoPubAds._interstitialOnStartId);

			}
		} 
		else 
		{
			
			MoPubAds.hideBanner ();


		}

		isDisable = false;
		// Runs before the first Update, since it may set isDisable to block raycast clicks.
		ShowDailoge ();
		// The exit dialog bridge is created only on Android. Elsewhere exitClassObject stays null,
		// and Update skips the Escape handling.
		if (Application.platform == RuntimePlatform.Android) {
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");

		}
		sound = PlayerPrefs.GetInt ("Sound");
		Debug.Log (sound);
		CheckSound ();
		AGameUtils.initAnalytics ();

	}
	//check Daliog to show 
	void ShowDailoge()
	{
		// As an integer, only a stored value of 2 passes both tests. The dialog then opens and the
		// value goes back to 0, so it shows again only once the value is 2 once more.
		if(PlayerPrefs.GetInt("rateus") > 1 && PlayerPrefs.GetInt("rateus") <3 )
		{
			rateUsDialoge.SetActive(true);
			PlayerPrefs.SetInt("rateus", 0);
		isDisable = true;
		}
		else if(PlayerPrefs.GetInt("rateus") == 2)
		{
			PlayerPrefs.SetInt("rateus", 0);
		}
	}
	//on app quit
	void OnApplicationQuit()
	{
		
		     
	}
	
	void LikeUS ()
	{
		
		
	}

	// Update is called once per frame
	void Update ()
	{
		//For back button troggler
		if (Input.GetKeyDown (KeyCode.Escape) && exitClassObject != null) {
			exitClassObject.Call ("ShowExitDialog");
		}
		//Ray casting to get objects hovered over
		Ray ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
		// The ray uses a Camera on this same object. A click counts only when it lands on one of
		// the three menu objects and no dialog has set isDisable.
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
			if (hit.collider.gameObject == PlayButton &&!isDisable) {
				GetComponent<AudioSource> ().PlayOneShot (Click);
				SceneManager.LoadScene (1);
			}

			if (hit.collider.gameObject == FeedBack &&!isDisable) {
				
				GetComponent<AudioSource> ().PlayOneShot (Click);
				AGameUtils.SendFeedbackMail ();


				AndroidJavaClass activity = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
				activity.CallStatic<AndroidJavaObject> ("instance");

				
			}
			if (hit.collider.gameObject == MoreApps &&!isDisable) {
				GetComponent<AudioSource> ().PlayOneShot (Click);
				AGameUtils.moreAppsLink ();
			}
		}
	}

	//Button Event "Play Button Click"
	public void PlayBtnClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex + 1);
	}


	//Button Event "FeedBack Button Click"
	public void FeedBackClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		
		AGameUtils.SendFeedbackMail ();
		GetComponent<AudioSource> ().PlayOneShot (Click);

		AndroidJavaClass activity = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		activity.CallStatic<AndroidJavaObject> ("instance");

	}

	//Button Event "More Apps Button Click"
	public void MoreAppsClick ()
	{

		GetComponent<AudioSource> ().PlayOneShot (Click);
		AGameUtils.moreAppsLink ();
	}

	//Button Event "Yes Rate Click"
	public void YesRateClick ()
	{

		AGameUtils.rateUsLink ();

		GetComponent<AudioSource> ().PlayOneShot (Click);
	}

	//Button Event "No Rate Click"
	public void NoRateClick ()
	{
		rateUsDialoge.SetActive (false);

		GetComponent<AudioSource> ().PlayOneShot (Click);

		isDisable = false;

	}

	//Button Event "Exit Button Click"
	public void ExitClick ()
	{
		// The exit interstitial shows only while RemoveAds is 0 or unset.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			MoPubAds.showAd (MoPubAds._interstitialOnExit);
		}
		exitScreen.SetActive (true);


		GetComponent<AudioSource> ().PlayOneShot (Click);
	}

	//Button Event "Yes Exit Click"
	public void YesExitClick ()
	{
		Application.Quit ();

		GetComponent<AudioSource> ().PlayOneShot (Click);
	}

	//Button Event "No Exit Click"
	public void NoExitClick ()
	{
		exitScreen.SetActive (false);
		GetComponent<AudioSource> ().PlayOneShot (Click);
	}
	//Button Event "Sound On Off Click"
	public void SoundClick ()
	{
		// Flips between on (0) and muted (1), writing the preference and the cached field together
		// so the next click toggles back.
		if (sound == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
			sound = 1;
			sound_btn.GetComponent<Image>().sprite = off_sound;
			GetComponent<AudioSource> ().mute = true;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			sound = 0;
			sound_btn.GetComponent<Image>().sprite = on_sound;
			GetComponent<AudioSource> ().mute = false;
		}
	}
	//Function to check Sound
	void CheckSound ()
	{
		// Reads the preference rather than the field. A missing key gives 0, so sound starts on.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			sound_btn.GetComponent<Image>().sprite = on_sound;
			GetComponent<AudioSource> ().mute = false;
		} else {
			sound_btn.GetComponent<Image>().sprite = off_sound;
			GetComponent<AudioSource> ().mute = true;
		}
	}
}
