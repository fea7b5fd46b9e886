using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : EngineTest
{
	MyScript LayAds ()
	{
		MyScript ads = Add<MyScript> ("Ads");
		// Made inactive so that the later assertion shows the start of MyScript turning it on when
		// no purchase is stored.
		ads.btn_removeAds = Obj ("RemoveAds", false);
		ads.my_text = Add<Text> ();
		return ads;
	}

	[Fact]
	public void AdsShowRewardIsWatchedAndPurchaseHidesTheButtons ()
	{
		MyScript ads = LayAds ();
		MyAdsRemove remover = Add<MyAdsRemove> ();
		remover.btn_removead = Obj ("RemoveAdsButton");
		EngineHost.Frame ();
		Assert.Equal (new [] { MoPubAds._interstitialOnSelectionId }, MoPubAds.shown);
		Assert.True (ads.btn_removeAds.activeSelf);
		Assert.True (remover.btn_removead.activeSelf);
		ads.btnEvents ("reward");
		Assert.Equal ("shown", ads.my_text.text);
		HZIncentivizedAd.Show ();
		Assert.Equal ("reward shown", ads.my_text.text);
		ads.btnEvents ("inapp");
		Assert.False (ads.btn_removeAds.activeSelf);

		PlayerPrefs.SetInt ("RemoveAds", 1);
		EngineHost.Frame ();
		Assert.False (remover.btn_removead.activeSelf);
		Add<Mynewscript> ().ChangeControl ();
		Assert.Contains ("Shifting sss", EngineHost.Log);
	}

	[Fact]
	public void RewardNotReadyIsFetchedAndRemovedAdsShowNone ()
	{
		// Spends the ready reward ad before the scripts exist, so the reward click finds none and
		// a new one has to be fetched.
		HZIncentivizedAd.SetDisplayListener (null);
		HZIncentivizedAd.Show ();
		MyScript ads = LayAds ();
		ads.btnEvents ("reward");
		Assert.Equal ("not shown", ads.my_text.text);
		Assert.True (HZIncentivizedAd.IsAvailable ());

		PlayerPrefs.SetInt ("RemoveAds", 1);
		ads.btn_removeAds.SetActive (true);
		EngineHost.Frame ();
		Assert.Empty (MoPubAds.shown);
		Assert.False (ads.btn_removeAds.activeSelf);
	}
}
