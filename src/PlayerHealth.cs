/*
 * Tracks hits on a character. At zero health it plays the death once, removes its AI and untags it
 * so AI rays stop targeting it. It also destroys the object named by str, and isDead is read by
 * GameOverDeath.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

    Animator anim;
    /// <summary>
    /// Each hitted call takes one point, so 10 hits kill.
    /// </summary>
    public int health_status = 10;
    public bool isDead = false;
    bool once;
    public AudioSource a_s;
    public AudioClip death_sound;
    public string str;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (health_status <= 0 && !once)
        {
            once = true;
            Death();
        }
    }

    public void hitted()
    {
        health_status--;
    }

    void Death()
    {
        isDead = true;
        anim.SetBool("Attack1", false);
        anim.SetBool("Combat", false);
        anim.SetBool("IsDie", true);
        a_s.PlayOneShot(death_sound);
        if (GetComponent<GangsterAi>())
        {
            Destroy(GetComponent<GangsterAi>());
            Destroy(GetComponent<NavMeshAgent>());
        }
        if (GetComponent<PoliceAi>())
        {
            Destroy(GetComponent<PoliceAi>());
        }
        // Setting the tag through the collider changes the GameObject's tag, which GangsterAi and
        // PoliceAi compare before dealing a hit.
        GetComponent<CapsuleCollider>().tag = "Untagged";
        Destroy(GameObject.Find(str));
        Invoke("DeathFalse", 0.2f);
    }

    void DeathFalse()
    {
        anim.SetBool("IsDie", false);
    }
}
