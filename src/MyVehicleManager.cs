/*
 * Picks the vehicle for the saved level and points the follow, reverse and free cameras, plus one
 * interior camera, at it.
 */
using UnityEngine;

public class MyVehicleManager : MonoBehaviour {



    public GameObject[] Vehicles;
    public GameObject[] FreeCamTargets;
    public GameObject[] reverse_targets;
    public Camera[] inside_cams;
    public SmoothFollow sf;
    public SmoothFollow reversefollow;
    public SmoothFollowOld free_follow;

    GameObject CameraObj;
    int current_level;

	// Use this for initialization
	void Start () {

        current_level = PlayerPrefs.GetInt("CurrentLevel");

        // Levels 0, 1, 4, 5, 8 and 9 use the first vehicle, and 3 and 7 use the second; any other
        // level activates none and leaves the cameras untouched.
        if (current_level == 0 || current_level == 1 || current_level == 4 || current_level == 5 || current_level == 8 || current_level == 9)
        {
            Vehicles[0].SetActive(true);
            sf.SetTarget(Vehicles[0].transform);
            reversefollow.SetTarget(reverse_targets[0].transform);
            free_follow.SetTarget(FreeCamTargets[0].transform);
            inside_cams[0].enabled = true;
        }
        else if (current_level == 3 || current_level == 7)
        {
            Vehicles[1].SetActive(true);
            Vehicles[1].GetComponent<CarController>().enabled = true;
            sf.SetTarget(Vehicles[1].transform);
            sf.SetHeight(24f,9.6f);
            reversefollow.SetTarget(reverse_targets[1].transform);
            // For the second vehicle the free camera follows the vehicle itself rather than a
            // FreeCamTargets entry, and the main follow camera is raised.
            free_follow.SetTarget(Vehicles[1].transform);
            inside_cams[1].enabled = true;
        }

	}
}
