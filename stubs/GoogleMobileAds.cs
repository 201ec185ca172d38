// Stand-in for the ad service's plug-in (GoogleMobileAds.Api): no ad is fetched or drawn. Each call
// prints what it does and keeps whether the ad is loaded, shown or destroyed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public bool loaded, destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("ad: banner loaded");
        }

        public void Destroy()
        {
            if (!destroyed)
            {
                Console.WriteLine("ad: banner destroyed");
            }
            destroyed = true;
        }
    }

    public class InterstitialAd
    {
        public bool loaded, shown, destroyed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("ad: interstitial loaded");
        }

        /// <summary>
        /// An interstitial that was never loaded, or is destroyed, does not show.
        /// </summary>
        public void Show()
        {
            if (loaded && !destroyed)
            {
                shown = true;
                Console.WriteLine("ad: interstitial shown");
            }
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }
}
