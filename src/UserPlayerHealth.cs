using UnityEngine;

/// <summary>
/// The player's health; each hit removes 1 of 10, and at 0 the level is lost.
/// </summary>
public class UserPlayerHealth : MonoBehaviour {

	public int health_status = 10;

	public void hitted ()
	{
		health_status--;
		if (health_status == 0) {
			GameObject.Find ("_GameManager").GetComponent<GameController> ().GameOverMessage (1);
		}
	}
}
