// Stand-ins for the ad SDKs (AdMob, Heyzap and the project's ad-network helper) and for the
// Android exit-dialog plugin. Nothing is shown or sent: each call is written to the log.
using UnityEngine;

public static class AdMob
{
	public static void showInterstitial() { Debug.Log("AdMob.showInterstitial"); }
}

public static class HeyzapAds
{
	public static void start(string publisherId, int options) { Debug.Log("HeyzapAds.start " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void fetch(string tag) { Debug.Log("HZInterstitialAd.fetch " + tag); }
	public static void show(string tag) { Debug.Log("HZInterstitialAd.show " + tag); }
}

public static class AdNetwork
{
	public static void moreAppsLink() { Debug.Log("AdNetwork.moreAppsLink"); }
	public static void SendFeedbackMail() { Debug.Log("AdNetwork.SendFeedbackMail"); }
}

public static class AdNetworkID_Android
{
	public const string HEYZAP_PUBLISHER_ID = "stand-in-publisher";

	public static void LoadAdNetworks() { Debug.Log("AdNetworkID_Android.LoadAdNetworks"); }
}

namespace com.unity.exitdialog
{
	/// <summary>The Android activity that owns the exit dialog, reached through AndroidJavaClass.</summary>
	public class MainActivity
	{
		static MainActivity current;

		public static MainActivity instance() { return current ?? (current = new MainActivity()); }

		public void CreateExitDialog() { Debug.Log("ExitDialog.CreateExitDialog"); }
		public void ShowExitDialog() { Debug.Log("ExitDialog.ShowExitDialog"); }
	}
}
