using UnityEngine;

/// <summary>
/// Turns this object to face AirPlane every frame.
/// </summary>
public class PlaneAimation : MonoBehaviour {

    public GameObject AirPlane;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(AirPlane.transform.position);
	}
}
