using UnityEngine;

/// <summary>
/// Blinks the light on for DipperDelay seconds, then off for about as long, and repeats. For
/// example, 0.5 gives on from 0 to 0.5 s and off from 0.5 to 1.0 s.
/// </summary>
public class Lights : MonoBehaviour {
	public GameObject light;
	private float current;

	public float DipperDelay;

	private float lastOnTime;
	private float temp2;
	// Use this for initialization
	void Start () {
		current = Time.time;
		lastOnTime = 1.5f;

	}
	
	// Update is called once per frame
	void Update () {
		if (current+ DipperDelay > Time.time)
		{
			light.SetActive(true);
			// lastOnTime holds the last lit frame's time, so the off phase is timed from when the
			// light went out.
			lastOnTime = Time.time;
		}
		else if(current < Time.time)
		{
			if(lastOnTime + DipperDelay > Time.time)
			{
				light.SetActive(false);
			}
			else
			{
				current = Time.time;

			}
			

		}
	}
}
