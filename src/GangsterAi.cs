/*
 * Drives an armed enemy that walks its NavMeshAgent towards target and, when shoot_target is
 * within 18 units, faces it and casts a ray for police-tagged objects. A hit deals one point of
 * PlayerHealth damage and half a second later starts attack, which stops the agent and plays the
 * shot. notAttack clears the flags 2 s after that, so hits come at most once per cycle.
 */
using UnityEngine;

public class GangsterAi : MonoBehaviour {

    Animator anim;
    NavMeshAgent nav_agent;
    bool sattack_once;
    public Transform target, shoot_target;
    RaycastHit hit;
    int health_status = 10;
    /// <summary>
    /// is_once blocks further hits until notAttack clears it; is_attack keeps the walk animation
    /// off for that time.
    /// </summary>
    bool is_once, is_attack;
    public AudioSource a_s;
    public AudioClip a_c;

	// Use this for initialization
	void Start () {

        anim = GetComponent<Animator>();
        nav_agent = GetComponent<NavMeshAgent>();

        anim.SetBool("Rifle", true);
        Invoke("attack", 2f);
	}

    void attack()
    {
        a_s.PlayOneShot(a_c);
        nav_agent.Stop();
        StopWalk();
        anim.SetBool("Rifle", true);
        anim.SetBool("Attack1", true);
        Invoke("notAttack", 2f);
    }

    void notAttack()
    {
        anim.SetBool("Attack1", false);
        is_once = false;
        is_attack = false;
    }

    public void SelfDie()
    {
        anim.SetBool("IsDie", true);
    }

	
	// Update is called once per frame
	void Update () {
        if (Vector3.Distance(transform.position, shoot_target.transform.position) < 18f)
        {
            transform.LookAt(shoot_target);

            // The ray starts 0.5 units above the pivot and follows the facing just set by LookAt.
            if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.forward * 18f, out hit))
            {
                Debug.DrawRay(new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.forward * 18f);

                if (hit.collider.CompareTag("police") && !is_once)
                {
                    is_once = true;
                    hit.transform.gameObject.GetComponent<PlayerHealth>().hitted();
                    Invoke("attack", 0.5f);
                    is_attack = true;
                }
            }
        }
        

        if (nav_agent)
        {
            nav_agent.SetDestination(target.position);
        }
        
        // Walking resumes only while at least 1 unit of path remains and no attack is running;
        // otherwise the walk animation is stopped.
        if (nav_agent.remainingDistance >= 1 && !is_attack)
        {
            
            anim.SetBool("Walking", true);
            anim.SetFloat("AxisY", 2.5f);
            nav_agent.Resume();
        }
        else
        {
            anim.SetBool("Walking", false);
            anim.SetFloat("AxisY", 0f);
        }


    }

    void StopWalk()
    {
        anim.SetBool("Walking", false);
        anim.SetFloat("AxisY", 0f);
    }
}
