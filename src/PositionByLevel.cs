/*
 * On start, moves this object to the position and rotation of the positions entry that matches the
 * saved level index.
 */
using UnityEngine;

public class PositionByLevel : MonoBehaviour {

	public Transform[] positions;
    int current_level;
	void Start () {

        current_level = PlayerPrefs.GetInt("CurrentLevel");
        gameObject.transform.position = positions[current_level].position;
        gameObject.transform.rotation = positions[current_level].rotation;
	}

}
