// Stand-ins for the ad services, which can't be had here: Unity Ads, Chartboost, the Google Mobile Ads
// demo script and Heyzap. Each call prints one line saying what was asked; no network, no ad is shown.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) => Debug.Log("Unity Ads: initialize " + gameId + ", test mode " + testMode);
        public static void Show() => Debug.Log("Unity Ads: show");
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { HomeScreen }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: show interstitial at " + location);
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int flags) => Debug.Log("Heyzap: start " + publisherId);
    }

    public static class HZVideoAd
    {
        /// <summary>No ad is ever loaded here.</summary>
        public static bool IsAvailable() => false;
        public static void Show() => Debug.Log("Heyzap: show video ad");
    }

    public static class HZInterstitialAd
    {
        public static void Show() => Debug.Log("Heyzap: show interstitial");
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void RequestBanner() => Debug.Log("Google Mobile Ads: request banner");
    public void RequestInterstitial() => Debug.Log("Google Mobile Ads: request interstitial");
    public void ShowInterstitial() => Debug.Log("Google Mobile Ads: show interstitial");
}
