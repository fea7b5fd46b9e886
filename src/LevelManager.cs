using UnityEngine;

public class LevelManager : MonoBehaviour {
	/// <summary>
	/// Indexed zero-based by the saved CurrentLevel, which defaults to 0. Only that entry is
	/// activated.
	/// </summary>
	public GameObject[] Levels;
	private int current_level;
	// Use this for initialization
	void Awake ()
	{

		//Checking if first time playing the game
		if (PlayerPrefs.GetInt ("CurrentLevel", 0) == 0) {
			PlayerPrefs.SetInt ("CurrentLevel", 0);
		}
		// getting current level to be played
		current_level = PlayerPrefs.GetInt ("CurrentLevel");
		//Display Levels
		Levels [current_level].SetActive (true);
	}

}
