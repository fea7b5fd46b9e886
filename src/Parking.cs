/*
 * Casts a ray down each frame to see whether the vehicle has stopped over a tagged marker. On a
 * parking marker below 5.5 speed it brakes and freezes the car, then moves play to the on-foot
 * gang scene: camera, minimap, controls and actors. On an overparking marker it sends game over
 * code 2. Reset lifts and straightens the car and hides its button for a second.
 */
using UnityEngine;
using System.Collections;

public class Parking : MonoBehaviour {

    RaycastHit hit;
    Rigidbody rg;
    public GameObject gangster, gang_members;
    public GameObject fadeObject;
    public SmoothFollow sf;
    public bl_MiniMap map_script;
    public GameObject vehicle_controls, player_controls, police_officers, reverse_cam, gangs, resetBtn;
    public VehiclesInput vi;
	// Use this for initialization
	void Start () {
        // Starts with the brake released.
        vi.BrakeEnded();
	    rg =  GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
	
        if (Physics.Raycast(transform.position, -transform.up, out hit))
        {
            if (hit.collider.CompareTag("parking"))
            {
                // Below 5.5 the car counts as parked; faster passes over the marker do nothing.
                if (rg.velocity.magnitude < 5.5f)
                {
                    vi.BrakePressed();
                    // Hiding the marker keeps this branch from running again, since later rays no
                    // longer hit it.
                    hit.collider.gameObject.SetActive(false);
                    hit.collider.transform.parent.gameObject.GetComponent<bl_MiniMapItem>().enabled = false;
                    // Kinematic stops physics from moving the parked car.
                    rg.isKinematic = true;
                    fadeObject.SetActive(true);
                    gangster.SetActive(true);
                    gang_members.SetActive(true);
                    sf.SetTarget(gangster.transform.GetChild(0));

                    sf.SetHeight(3f,0.8f);
                    vehicle_controls.SetActive(false);
                    player_controls.SetActive(true);
                    police_officers.SetActive(true);
                    reverse_cam.SetActive(false);
                    map_script.ChangeTarget(gangster);
                    gangs.SetActive(true);

                    Destroy(GameObject.Find("Item[Button](Clone)"));
                }
            }
            if (hit.collider.CompareTag("overparking"))
            {
                if (rg.velocity.magnitude < 5.5f)
                {
                    GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
                    hit.collider.gameObject.SetActive(false);
                }
            }

        }
	}

    public void Reset()
    {
        // Raises the car 1.5 units, moves it 1.3 along world z and clears its rotation.
        transform.position = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z + 1.3f);
        transform.rotation = Quaternion.Euler(Vector3.zero);
        StartCoroutine(resetBtnHide());
        
    }
	void gameOver()
    {
        GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
    }

    IEnumerator resetBtnHide()
    {
        resetBtn.SetActive(false);
        yield return new WaitForSeconds(1f);
        resetBtn.SetActive(true);
        
    }
}
