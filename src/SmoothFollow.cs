using UnityEngine;

/// <summary>
/// Follow camera: keeps distance behind the target and height above it, looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	public void SetTarget (Transform t)
	{
		target = t;
	}

	public void SetHeight (float d, float h)
	{
		distance = d;
		height = h;
	}

	void LateUpdate ()
	{
		if (!target) {
			return;
		}
		transform.position = target.position - target.forward * distance + new Vector3 (0, height, 0);
		transform.LookAt (target);
	}
}
