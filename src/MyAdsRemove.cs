using UnityEngine;

/// <summary>
/// Hides the remove-ads button every frame once RemoveAds is stored as 1.
/// </summary>
public class MyAdsRemove : MonoBehaviour {

    public GameObject btn_removead;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // A missing key reads as 0, so the button stays visible until purchase is recorded.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            btn_removead.SetActive(false);
        }
	
	}

    public void removeAdsBtnClick()
    { }
}
