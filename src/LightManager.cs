using UnityEngine;
using System.Collections;

public class LightManager : MonoBehaviour {

	public GameObject red_light;
	public GameObject blue_light;
	// Use this for initialization
	void Start () {
		StartCoroutine ("BlinkLights");
	}

	// Update is called once per frame
	void Update () {
		
	}
	//Blink Lights As in real polic car lights
	private IEnumerator BlinkLights()
	{
		red_light.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		red_light.SetActive (false);
	
		yield return new WaitForSeconds (0.1f);
		red_light.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		red_light.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		blue_light.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		blue_light.SetActive (false);
		// Restarts by name instead of looping, so StopCoroutine("BlinkLights") can stop it.
		StartCoroutine ("BlinkLights");
	}
}
