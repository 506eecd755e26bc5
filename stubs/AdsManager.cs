// Stand-in for the ad mediation plug-in's AdsManager: no ad is shown; each call prints one line "[ads] <call>".
using UnityEngine;

public class AdsManager
{
    static AdsManager shared;

    public string admobBannerID;
    public string admobIntertitialID;
    public string UnityAdsId;
    public bool showBannerAtTop;
    public bool showHeyzapInsterstitial;

    public static AdsManager SharedObject()
    {
        if (shared == null)
            shared = new AdsManager();
        return shared;
    }

    void Call(string call)
    {
        Debug.Log("[ads] " + call);
    }

    public void Initialize() { Call("Initialize"); }
    public void ShowBanner() { Call("ShowBanner"); }
    public void HideBanner() { Call("HideBanner"); }
    public void ShowAdmobInterstitial() { Call("ShowAdmobInterstitial"); }
    public void HideAdmobInterstitial() { Call("HideAdmobInterstitial"); }
    public void ShowHeyzapInterstitial() { Call("ShowHeyzapInterstitial"); }
    public void HideHeyzapInterstitial() { Call("HideHeyzapInterstitial"); }
    public void ShowChartboostInterstitial() { Call("ShowChartboostInterstitial"); }
    public void ShowLeadboltInterstitial() { Call("ShowLeadboltInterstitial"); }
    public void ShowLeadboltVideoAd() { Call("ShowLeadboltVideoAd"); }
    public void ShowUnityADS() { Call("ShowUnityADS"); }
}
