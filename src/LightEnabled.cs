using UnityEngine;

public class LightEnabled : MonoBehaviour {
	

	public Light[] reverseLight;
	
	
	private float startTime;
	// Use this for initialization
	void Start () {
		
		
		startTime = Time.time;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	/// <summary>
	/// Called only when this script is on a camera. For 6 s after Start, every reverse light is
	/// forced off before each render.
	/// </summary>
	void OnPreRender()
	{
		DisableTheLigh();
	}
	void DisableTheLigh()
	{
		if(startTime + 6.0f > Time.time)
		{
			foreach (Light tempLight in reverseLight) 
			{
				tempLight.enabled = false;
			}
		}
	}
}
