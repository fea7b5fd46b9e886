/*
 * Turns two scrollbars into joint motion. Each frame the arm and holder rotate about local x
 * toward one of two poses, picked by which side of 0.5 their scrollbar sits on.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoaderController : MonoBehaviour {
	public Transform Arm;
	public Transform Holder;
	public Scrollbar ArmScroller;
	public Scrollbar HolderScroller;
	
	
	// Use this for initialization
	void Start ()
	{

	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The step is capped at Time.deltaTime*5 degrees, so joints turn at 5 degrees per second.
		// Exactly 0.5 matches neither branch and holds the joint still.
		if(ArmScroller.value < 0.5)
		{
			Quaternion ang1 = Quaternion.Euler(-5,0,0);
			Arm.localRotation = Quaternion.RotateTowards(Arm.localRotation, ang1, Time.deltaTime*5);
		}
		else if(ArmScroller.value > 0.5)
		{
			Quaternion ang2 = Quaternion.Euler(-50,0,0);
			Arm.localRotation = Quaternion.RotateTowards(Arm.localRotation, ang2, Time.deltaTime*5);
			
		}
		if(HolderScroller.value <0.5)
		{
			Quaternion ang  = Quaternion.Euler(35,0,0);
			Holder.localRotation = Quaternion.RotateTowards(Holder.localRotation, ang, Time.deltaTime*5);
		}
		else if(HolderScroller.value >0.5)
		{
			Quaternion ang = Quaternion.Euler(-50,0,0);
			Holder.localRotation = Quaternion.RotateTowards(Holder.localRotation, ang, Time.deltaTime*5);
			
		}
		
	}

	public void Neutral()
	{
		// Centring both scrollbars stops both joints where they are.
		ArmScroller.value =0.5f;
		HolderScroller.value = 0.5f;
	}
}
