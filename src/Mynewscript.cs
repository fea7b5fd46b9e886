using UnityEngine;
using UnityEngine.UI;

public class Mynewscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Logs only; no control change happens here.
    /// </summary>
    public void ChangeControl()
    {
        Debug.Log("Shifting sss");
    }
}
