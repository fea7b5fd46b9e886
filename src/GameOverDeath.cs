/*
 * Checks whether every listed PlayerHealth is dead, first 5 s after start and then every 2.5 s.
 * When all are dead it ends the game on levels 1 and 4, or shows player_stand on other levels
 * above 1.
 */
using UnityEngine;

public class GameOverDeath : MonoBehaviour {

    public PlayerHealth[] health;
    int currentLevel;
    public GameObject player_stand;

	// Use this for initialization
	void Start () {
	
        currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        InvokeRepeating("CheckAllDead", 5, 2.5f);
	}

    void CheckAllDead()
    {
        // Starts at 1 and adds one per living member, so 1 means none is alive; an empty array
        // also counts as all dead.
        int i = 1;
        foreach (PlayerHealth P in health)
        {
            if (!P.isDead)
            {
                i += 1;
            }
        }

        if (i == 1)
        {
            Debug.Log("game over");
            if (currentLevel == 1 || currentLevel == 4)
            {
                GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
                CancelInvoke("CheckAllDead");
            }
            else if(currentLevel > 1)
            {
                player_stand.SetActive(true);
            }
        }
    }
}
