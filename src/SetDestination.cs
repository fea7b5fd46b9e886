/*
 * Sends a NavMeshAgent after target every frame and spins four tyre transforms about x in step
 * with the agent's speed.
 */
using UnityEngine;

public class SetDestination : MonoBehaviour {

    NavMeshAgent nav;
    public Transform target;
    public Transform[] tyres;

	// Use this for initialization
	void Start () {
	
        nav = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
	
        nav.SetDestination(target.position);
        // Tyres turn 18 degrees per unit of speed each second, so at 5 units a second they turn 90
        // degrees a second.
        tyres[0].transform.Rotate((Time.deltaTime*nav.velocity.magnitude)* 18, 0, 0);
        tyres[1].transform.Rotate((Time.deltaTime * nav.velocity.magnitude) * 18, 0, 0);
        tyres[2].transform.Rotate((Time.deltaTime * nav.velocity.magnitude) * 18, 0, 0);
        tyres[3].transform.Rotate((Time.deltaTime * nav.velocity.magnitude) * 18, 0, 0);

	}
}
