/*
 * Sets up the Heyzap and MoPub ad SDKs. While the RemoveAds pref is 0 it loads and shows a MoPub
 * interstitial and shows the remove-ads button. It keeps a Heyzap rewarded ad fetched for the
 * reward button and reports outcomes in my_text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Heyzap;

public class MyScript : MonoBehaviour {

    public GameObject btn_removeAds;
    public Text my_text;

    void Awake()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            // Awake runs before Start, where this same placement is shown.
            MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        }
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0x1);

        
        HeyzapAds.ShowMediationTestSuite();
    }
	// Use this for initialization
	void Start () {
	
        HZIncentivizedAd.Fetch();

        // The listener writes my_text only for the complete and incomplete result states; other
        // states leave the text as it is.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) {
            if (adState.Equals("incentivized_result_complete"))
            {
                my_text.text = "reward shown";
            }
            if (adState.Equals("incentivized_result_incomplete")){
                my_text.text = "reward not shown";
            }


        };

        HZIncentivizedAd.SetDisplayListener(listener);

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
            btn_removeAds.SetActive(true);
        }
        else
        {
            btn_removeAds.SetActive(false);
        }
	}

    public void btnEvents(string name)
    {

        if (name == "reward")
        {
            if (HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Show();
                // A new ad is fetched right after one is shown, so a later press can find one
                // available.
                HZIncentivizedAd.Fetch();
                my_text.text = "shown";
            }
            else
            {
                HZIncentivizedAd.Fetch();
                my_text.text = "not shown";
            }

        }
         else if (name == "inapp")
        {
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                btn_removeAds.SetActive(false);
            } 
        } 
        
        
    }
	
}
