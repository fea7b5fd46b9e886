/*
 * Enables the scene objects for the saved level. A "CurrentLevel" of 0 or 5 enables the first
 * police car and over_parking, and any other value enables gangster_parking.
 */
using UnityEngine;

public class LevelObjsEnable : MonoBehaviour {

	private int current_level;
	//Gangster Parking enamable
	[Space(5f)]
	[Header ("Shooting Levels")]
	public GameObject gangster_parking;

	//Police Chase Setup enamablw
	[Header ("Police Chase")]
	[Space(5f)]
	public GameObject[] police_cars;
	public GameObject over_parking;
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so a first run gets the police chase setup.
		current_level = PlayerPrefs.GetInt("CurrentLevel");

		if(current_level == 0 || current_level == 5)
		{
			Debug.Log("comming in this senario");
			police_cars[0].SetActive(true);
			over_parking.SetActive(true);
		}
		else
		{
			gangster_parking.SetActive(true);
		}


		Debug.Log(current_level);

	}

	void EnableVehicleLevels() {

	}

}
