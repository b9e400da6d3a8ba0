// Stand-ins for the six ad SDKs (admob, Vungle, Unity Ads, Heyzap, AppLovin, StartApp). No ad server
// can be reached here, so no ad is ever ready or available; starting, loading and showing print one
// line each, and banners are kept by name.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public class Admob
    {
        private static readonly Admob instance = new Admob();
        private readonly Dictionary<string, AdPosition> banners = new Dictionary<string, AdPosition>();

        public static Admob Instance() => instance;

        public void initAdmob(string bannerID, string fullID) => Engine.Print("ad admob init");
        public void loadInterstitial() => Engine.Print("ad admob load interstitial");
        public bool isInterstitialReady() => false;
        public void showInterstitial() => Engine.Print("ad admob show interstitial");

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            banners[instanceName] = position;
            Engine.Print($"ad admob banner {instanceName} {size.width}x{size.height} at {position}");
        }

        public void removeBanner(string instanceName)
        {
            if (banners.Remove(instanceName))
                Engine.Print($"ad admob banner {instanceName} removed");
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int width, height;

        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public enum AdPosition { TOP_CENTER, MIDDLE_LEFT, BOTTOM_RIGHT }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) => Engine.Print("ad unity init");
        /// <summary>
        /// This stub always returns false, while Unity Ads reports true once an ad has loaded.
        /// </summary>
        public static bool IsReady() => false;
        public static void Show() => Engine.Print("ad unity show");
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int flags) => Engine.Print("ad heyzap start");
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => Engine.Print("ad heyzap fetch interstitial");
        public static bool IsAvailable() => false;
        public static void Show() => Engine.Print("ad heyzap show interstitial");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() => Engine.Print("ad startapp init");
        public static void loadAd() => Engine.Print("ad startapp load");
        public static void showSplash() => Engine.Print("ad startapp splash");
        public static void showAd() => Engine.Print("ad startapp show");
    }
}

public static class Vungle
{
    public static void init(string appId, string[] placements) => Engine.Print("ad vungle init");
    public static void loadAd(string placementId) => Engine.Print("ad vungle load " + placementId);
    public static bool isAdvertAvailable(string placementId) => false;
    public static void playAd(string placementId) => Engine.Print("ad vungle play " + placementId);
}

public static class AppLovin
{
    public static void InitializeSdk() => Engine.Print("ad applovin init");
    /// <summary>
    /// This stub ignores the key, while the AppLovin SDK keeps it for initialization.
    /// </summary>
    public static void SetSdkKey(string key) { }
    public static void PreloadInterstitial() => Engine.Print("ad applovin preload interstitial");
    public static bool HasPreloadedInterstitial() => false;
    public static void ShowInterstitial() => Engine.Print("ad applovin show interstitial");
}
