/*
 * Counts bullet collisions and, on the second one, swaps the body and gun for a ragdoll, then
 * sends game over code 2 to the GameController two seconds later.
 */
using UnityEngine;

public class GangsterDie : MonoBehaviour {

    public GameObject ragdoll, body, gun;
    int total_hits;
    bool isOver;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (total_hits >= 2 && !isOver)
        {
            ragdoll.SetActive(true);
            body.SetActive(false);
            gun.SetActive(false);
            // isOver makes the swap and the delayed message happen only once.
            isOver = true;
            Invoke("gameOverMessage", 2f);
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.CompareTag("bullet"))
        {
            total_hits++;
        }
    }
	void gameOverMessage()
    {
        GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
    }
}
