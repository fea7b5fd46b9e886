/*
 * Drives three crane motions from sliders: yaw of the upper part, pitch of the upper bar, and the
 * extending bar sliding in and out. Each motion runs only while its static flag on
 * CraneWrokingToolInput is set. A value above 0.5 moves one way, below 0.5 the other, and exactly
 * 0.5 holds still.
 */
using UnityEngine;
using UnityEngine.UI;
public class Longcraneworking : MonoBehaviour {
	public GameObject CraneUperPart;
	public GameObject CraneUperBar;

	public GameObject craneextendedbaar;

	public GameObject CraneController;
	private bool rotatecrane;
	private bool rotateup;
	private bool craneextend;

	// Use this for initialization
	void Start () {
	
	}
 
	// Update is called once per frame
	void Update () {

		if (CraneWrokingToolInput.rotatecraneflag) {
			Debug.Log("rotation");
			// The slider is looked up by name every frame, so the scene needs an object named
			// CraneUpperRoate with a Slider.
			if(GameObject.Find("CraneUpperRoate").GetComponent<Slider>().value > 0.50f)
			{
				
				CraneUperPart.transform.Rotate(new Vector3(0,Time.deltaTime *10,0));
				
			}
			else if(GameObject.Find("CraneUpperRoate").GetComponent<Slider>().value < 0.50f)
			{
				CraneUperPart.transform.Rotate(new Vector3(0,Time.deltaTime* -10,0));
			}
		}
		if(CraneWrokingToolInput.rotateupflag)
		{
			
			if(GameObject.Find("CraneDipper").GetComponent<Slider>().value > 0.50f)
			{
				// The limit is compared with the quaternion's x component, not an angle in
				// degrees. It is tested before the step, so the last frame can pass it by one
				// 10-degree-per-second step.
				if( CraneUperBar.transform.localRotation.x >= -0.2754253f )
				{
					CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime * -10,0,0));
				}
				
			}
			else if(GameObject.Find("CraneDipper").GetComponent<Slider>().value < 0.50f)
			{
				if(CraneUperBar.transform.localRotation.x <= -0.009537593f )
				{
					CraneUperBar.transform.Rotate(new Vector3(Time.deltaTime * 10,0,0));
				}
				
			}

			
		}
		if(CraneWrokingToolInput.craneextendflag)
		{
			craneextendedbaar.transform.localRotation = Quaternion.Euler(0,355,0);
			if(GameObject.Find("CraneBoom").GetComponent<Slider>().value > 0.50f)
			{
				if(craneextendedbaar.transform.localPosition.z <=6.570358f)
				{
					
					// Moves one local unit per second along z, within the bounds 4.986849 to
					// 6.570358 tested before each step.
					craneextendedbaar.transform.localPosition = new Vector3(craneextendedbaar.transform.localPosition.x,craneextendedbaar.transform.localPosition.y, Time.deltaTime + craneextendedbaar.transform.localPosition.z);
				}
				
			}
			else if(GameObject.Find("CraneBoom").GetComponent<Slider>().value < 0.50f)
			{
				if(craneextendedbaar.transform.localPosition.z >=4.986849f)
				{
					craneextendedbaar.transform.localPosition = new Vector3(craneextendedbaar.transform.localPosition.x,craneextendedbaar.transform.localPosition.y,-1 * Time.deltaTime + craneextendedbaar.transform.localPosition.z);
				}
			}
		}

	}
}
