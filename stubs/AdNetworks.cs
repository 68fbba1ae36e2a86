/*
 * Stand-ins for the other ad and store-page plug-ins the scripts call: Heyzap, Chartboost, the
 * AdMob sample components (GoogleMobileAdsDemoScript, InterstitialAdTest) and RateUsManager. Each
 * only logs what it was asked; a Heyzap interstitial is available once one was fetched.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) => Debug.Log("Heyzap: Start " + publisherId);
	}

	public static class HZInterstitialAd
	{
		static bool fetched;
		/// <summary>
		/// Fetch makes an interstitial available at once here; the Heyzap SDK loads one over the
		/// network and reports it later.
		/// </summary>
		public static void Fetch() { fetched = true; Debug.Log("Heyzap: Fetch interstitial"); }
		public static bool IsAvailable() => fetched;
		public static void Show() => Debug.Log("Heyzap: Show interstitial");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation { name = "Default" };
		public string name;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) => Debug.Log("Chartboost: cache interstitial " + location.name);
		public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: show interstitial " + location.name);
	}
}

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public string position;
		public void Destroy() => Debug.Log("AdMob: destroy banner " + position);
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public BannerView bannerViewLeft = new BannerView { position = "left" };
	public BannerView bannerViewRight = new BannerView { position = "right" };

	public void RequestInterstitial() => Debug.Log("AdMob: request interstitial");
	public void ShowInterstitial() => Debug.Log("AdMob: show interstitial");
	public void ShowBannerAds() => Debug.Log("AdMob: show banners");
	public void DestroyBanner() => Debug.Log("AdMob: destroy banners");
}

public class InterstitialAdTest : MonoBehaviour
{
	public void LoadInterstitial() => Debug.Log("AdMob: load interstitial");
	public void ShowInterstitial() => Debug.Log("AdMob: show interstitial");
}

public static class RateUsManager
{
	public static void ShowRateUsWindows() => Debug.Log("RateUs: show window");
}
