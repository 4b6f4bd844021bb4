// Stand-in for the ad and offer services: Tapjoy (TapjoyUnity.Tapjoy), Chartboost
// (chartboostControl), AdMob (AdmobAdControl) and the rewarded-video service behind UnityADManager
// (UnityEngine.Advertisements). Each prints what it shows; the video is reported watched to its end.
using System;
using UnityEngine;

#pragma warning disable CS0067
namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OffersResponseHandler();
		public delegate void OffersResponseFailureHandler(string error);
		public static event OffersResponseHandler OnOffersResponse;
		public static event OffersResponseFailureHandler OnOffersResponseFailure;

		public static void ShowOffers()
		{
			Debug.Log("Tapjoy: offer wall shown");
			OnOffersResponse?.Invoke();
		}
	}
}

public static class chartboostControl
{
	public static void ShowChartboostAds() { Debug.Log("Chartboost: interstitial shown"); }
}

public static class AdmobAdControl
{
	public static void createBanner(TextAnchor position) { Debug.Log("AdMob: banner at " + position); }
	public static void showAdmobInterstitials() { Debug.Log("AdMob: interstitial shown"); }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		public static void Show(string zoneId, ShowOptions options = null)
		{
			Debug.Log("Video ad shown" + (zoneId == null ? "" : " in zone " + zoneId) + ", watched to the end");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
