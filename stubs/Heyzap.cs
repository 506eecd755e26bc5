// Stand-in for the Heyzap ad SDK: no ad is shown; each call prints one line "[heyzap] <call>". A rewarded
// video is available once fetched and reports itself watched to the end only while Engine.adResult is Finished.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options) { Debug.Log("[heyzap] Start"); }
        public static void ShowMediationTestSuite() { Debug.Log("[heyzap] ShowMediationTestSuite"); }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        static bool fetched;

        public static void Fetch() { fetched = true; }
        public static bool IsAvailable() { return fetched; }
        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Show()
        {
            Debug.Log("[heyzap] HZIncentivizedAd.Show");
            if (listener != null)
                listener(Engine.adResult == UnityEngine.Advertisements.ShowResult.Finished ? "incentivized_result_complete" : "incentivized_result_incomplete", "");
        }
    }

    public static class HZInterstitialAd
    {
        public static void show() { Show(); }
        public static void Show() { Debug.Log("[heyzap] HZInterstitialAd.Show"); }
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) { Debug.Log("[heyzap] HZBannerAd.ShowWithOptions " + options.Position); }
        public static void Hide() { Debug.Log("[heyzap] HZBannerAd.Hide"); }
    }
}
