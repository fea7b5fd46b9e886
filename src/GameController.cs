using UnityEngine;

/// <summary>
/// Ends the level. 2 means won: the level-complete screen shows and the next level unlocks in both
/// level selects ("unlevels" and "levels"), ten levels at most. Any other value shows level failed.
/// </summary>
public class GameController : MonoBehaviour {

	// While set, the main menu skips its start ad; the level selects clear it.
	public static bool FromReturn;

	public GameObject levelComplete;
	public GameObject levelFailed;
	private int totalLevels = 10;

	public void GameOverMessage (int status)
	{
		if (status == 2) {
			levelComplete.SetActive (true);
			// CurrentLevel is zero-based, so the next level's 1-based number is CurrentLevel + 2.
			int next = Mathf.Min (PlayerPrefs.GetInt ("CurrentLevel") + 2, totalLevels);
			if (next > PlayerPrefs.GetInt ("unlevels")) {
				PlayerPrefs.SetInt ("unlevels", next);
			}
			if (next > PlayerPrefs.GetInt ("levels")) {
				PlayerPrefs.SetInt ("levels", next);
			}
			PlayerPrefs.Save ();
		} else {
			levelFailed.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			MoPubAds.showAd (MoPubAds._interstitialOnGameOverId);
		}
	}
}
