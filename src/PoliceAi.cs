/*
 * Keeps a police officer facing target. When a 15-unit ray from 0.5 above its pivot hits a
 * gangster-tagged object, it deals one hit to its PlayerHealth or UserPlayerHealth and plays the
 * attack. Every 2 s checkRange switches target to a gangster within 1 unit.
 */
using UnityEngine;

public class PoliceAi : MonoBehaviour {

    bool is_in_range, is_aiming, is_once;
    Animator anim;
    public Transform target;
    public AudioSource a_s;
    public AudioClip a_c;
    RaycastHit hit;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        InvokeRepeating("checkRange", 2f, 2f);
	}

    void attack()
    {
        anim.SetBool("Attack1", true);
        // notAttack clears is_once 0.9 s later, so with the 0.1 s delay a target takes at most one
        // hit per second.
        Invoke("notAttack", 0.9f);
    }

    void notAttack()
    {
        anim.SetBool("Attack1", false);
        is_once = false;
        a_s.PlayOneShot(a_c);
    }
	
	// Update is called once per frame
	void Update () {

        transform.LookAt(target);

        if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.forward, out hit, 15))
        {
            if (hit.collider.CompareTag("gangster") && !is_once)
            {
                Invoke("attack", 0.1f);
                is_once = true;
                if (hit.transform.gameObject.GetComponent<PlayerHealth>())
                {
                    hit.transform.gameObject.GetComponent<PlayerHealth>().hitted();
                }
                else if (hit.transform.gameObject.GetComponent<UserPlayerHealth>())
                {
                    hit.transform.gameObject.GetComponent<UserPlayerHealth>().hitted();
                }
                
            }
        }
	}

    void checkRange()
    {
        // The first collider tagged gangster in the 1-unit sphere wins; with none, target stays as
        // it was.
        Collider[] coll = Physics.OverlapSphere(transform.position, 1);
        foreach(Collider C in coll)
        {
            if (C.CompareTag("gangster"))
            {
                Debug.Log("checking range");
                target = C.gameObject.transform;
                break;
            }
        }
    }
}
