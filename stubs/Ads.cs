// Stand-ins for the ad and analytics packages that the game calls: MoPub (MoPubAds), Heyzap
// (Heyzap.HeyzapAds, Heyzap.HZIncentivizedAd) and the publisher's game utilities (AGameUtils).
// No ad network is reached: each call is logged, and what was shown is kept.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _interstitialOnStartId = "interstitial-start";
	public static string _interstitialOnSelectionId = "interstitial-selection";
	public static string _interstitialOnPauseRestart = "interstitial-pause-restart";
	public static string _interstitialOnPauseReturn = "interstitial-pause-return";
	public static string _interstitialOnGameOverId = "interstitial-game-over";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _VideoOnRewardId = "video-reward";
	public static string _bannerAdUnitId = "banner";

	public static readonly List<string> shown = new List<string> ();
	public static bool bannerHidden;

	public static void loadAd (string adUnitId) { Debug.Log ("MoPub load " + adUnitId); }
	public static void initializeRewardVideo (string adUnitId) { Debug.Log ("MoPub reward video " + adUnitId); }
	public static void initBanner (string adUnitId, MoPubAdPosition position) { bannerHidden = false; Debug.Log ("MoPub banner " + adUnitId); }
	public static void hideBanner () { bannerHidden = true; Debug.Log ("MoPub banner hidden"); }
	public static void showLogs (bool show) { }

	public static void showAd (string adUnitId)
	{
		shown.Add (adUnitId);
		Debug.Log ("MoPub show " + adUnitId);
	}
}

public static class AGameUtils
{
	public static void initAnalytics () { Debug.Log ("analytics started"); }
	public static void SendFeedbackMail () { Debug.Log ("open feedback mail"); }
	public static void moreAppsLink () { Debug.Log ("open more apps"); }
	public static void rateUsLink () { Debug.Log ("open rate us"); }
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start (string publisherId, int options) { Debug.Log ("Heyzap started"); }
		public static void ShowMediationTestSuite () { Debug.Log ("Heyzap test suite"); }
	}

	// Fetch readies one rewarded video; Show uses it and tells the listener it was watched.
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);

		static AdDisplayListener listener;
		static bool ready;

		public static void Fetch () { ready = true; }
		public static bool IsAvailable () { return ready; }
		public static void SetDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show ()
		{
			if (!ready)
				return;
			ready = false;
			listener?.Invoke ("incentivized_result_complete", null);
		}
	}
}
