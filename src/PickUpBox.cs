/*
 * Lets a container attach to a crane hook trigger. When it touches a land trigger, it settles
 * there and reports game over code 2 a second later.
 */
using UnityEngine;

public class PickUpBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("hook"))
        {
            Debug.Log("picking the container");
            transform.GetComponent<Rigidbody>().isKinematic = true;
            // The box follows the second child of the hook's parent, held at a fixed offset, with
            // physics off so it doesn't fall.
            transform.parent = other.transform.parent.GetChild(1);
            transform.localPosition = new Vector3(-15, -30f, 26);
            transform.localRotation = Quaternion.identity;
            
        }
        if (other.CompareTag("land"))
        {
            transform.parent = other.transform;
            transform.localPosition = new Vector3(-13.7f, 14.4f, -1.4f);
            transform.localRotation = Quaternion.identity;
            Invoke("GameOver", 1f);
        }
    }
    void GameOver()
    {
        GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
    }
}
