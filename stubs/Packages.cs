// Stand-ins for the minimap package (bl_MiniMap, bl_MiniMapItem) and the vehicle package
// (CarController, VehiclesInput) that the game's scripts call: they hold what the calls set.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject Target;

	public void ChangeTarget (GameObject newTarget)
	{
		Target = newTarget;
	}
}

public class bl_MiniMapItem : MonoBehaviour
{
}

public class CarController : MonoBehaviour
{
}

public class VehiclesInput : MonoBehaviour
{
	public bool brake;

	public void BrakePressed () { brake = true; }
	public void BrakeEnded () { brake = false; }
}
