// Stand-in for the EasyMobile ad plug-in: shows no ads, reports what would show.
using UnityEngine;

namespace EasyMobile
{
    public enum BannerAdNetwork
    {
        AdMob
    }

    public enum BannerAdPosition
    {
        Top
    }

    public enum BannerAdSize
    {
        Banner
    }

    public static class AdManager
    {
        public static void ShowBannerAd(BannerAdNetwork network, BannerAdPosition position, BannerAdSize size)
        {
            // Size is ignored here; EasyMobile shows a banner of that size.
            Engine.Report("ad: banner shown (" + network + ", " + position + ")");
        }

        public static void HideBannerAd() => Engine.Report("ad: banner hidden");

        public static void ShowInterstitialAd() => Engine.Report("ad: interstitial shown");
    }
}
