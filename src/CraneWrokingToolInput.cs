using UnityEngine;

/// <summary>
/// The long crane's buttons: each sets its flag while held and clears it when released.
/// Longcraneworking reads the flags.
/// </summary>
public class CraneWrokingToolInput : MonoBehaviour {

	public static bool rotatecraneflag;
	public static bool rotateupflag;
	public static bool craneextendflag;

	public void RotateCrane (bool on)
	{
		rotatecraneflag = on;
	}

	public void RotateUp (bool on)
	{
		rotateupflag = on;
	}

	public void CraneExtend (bool on)
	{
		craneextendflag = on;
	}
}
