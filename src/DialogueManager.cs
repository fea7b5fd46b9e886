/*
 * Shows the current level's objective in a panel on start, freezing game time until the OK button
 * hides the panel and restores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour {
    
    public string[] ObjectiveText;
    public Text obj_textBox;
    public GameObject objective_screen;
    int current_level;
	// Use this for initialization
	void Start () {
	    
        current_level = PlayerPrefs.GetInt("CurrentLevel");
        // ObjectiveText is indexed by the saved level, so it needs an entry for each level index.
        showDialogue(ObjectiveText[current_level]);

	}

    public void OkBtnClick()
    {
        objective_screen.SetActive(false);
        Time.timeScale = 1;
    }

    public void showDialogue(string objective)
    {
        obj_textBox.text = objective;
        objective_screen.SetActive(true);
        Time.timeScale = 0;
    }
}
