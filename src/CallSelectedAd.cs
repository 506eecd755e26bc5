/*
 * Each time the object is enabled, runs the ad action chosen in the inspector, but only while the
 * "Ads Removed" preference is 0. Each time it is disabled, it hides the banner and both
 * interstitials and clears the AdsManager flag that a delayed Heyzap interstitial depends on. The
 * static showAdmobInterstitial flag is shared by every instance, so once one Call action clears
 * it, later ones skip the AdMob interstitial until something sets it true again.
 */
using UnityEngine;
using System.Collections;

public class CallSelectedAd : MonoBehaviour
{
    public enum PerformThis 
    { 
        CallInterstitial, HideInterstitial, CallMediation, HideMediation, CallBanner, HideBanner, 
        CallInterstitialAndBanner, HideInterstitialAndBanner, CallMeditiationAndBanner, HideMeditiationAndBanner 
    };
    public PerformThis action;
    public static bool showAdmobInterstitial = true;
    int i;
	// Use this for initialization
	void Start () 
    {
        i = 0;
	}

    void OnEnable()
    {
        i = 0;
        // A missing key reads as 0, so ads run unless the key holds a nonzero value.
        if (PlayerPrefs.GetInt("Ads Removed", 0) == 0)
        {
            switch (action)
            {
                case PerformThis.CallInterstitial:
                    if (showAdmobInterstitial)
                        Invoke("callAdmobeInterstitial", 0.1f);
                    showAdmobInterstitial = false;
                    break;
                case PerformThis.HideInterstitial:
                    AdsManager.SharedObject().HideAdmobInterstitial();
                    break;
                case PerformThis.CallMediation:
                    Heyzap.HZInterstitialAd.show();
                    break;
                case PerformThis.HideMediation:
                    break;
                case PerformThis.CallBanner:
                    AdsManager.SharedObject().ShowBanner();
                    break;
                case PerformThis.HideBanner:
                    AdsManager.SharedObject().HideBanner();
                    break;
                case PerformThis.CallInterstitialAndBanner:
                    if (showAdmobInterstitial)
                        Invoke("callAdmobeInterstitial", 0.1f);
                    AdsManager.SharedObject().ShowBanner();
                    showAdmobInterstitial = false;
                    break;
                case PerformThis.HideInterstitialAndBanner:
                    AdsManager.SharedObject().HideAdmobInterstitial();
                    AdsManager.SharedObject().HideBanner();
                    break;
                case PerformThis.CallMeditiationAndBanner:
                    i = 1;
                    // call_med waits about 20 frames and then shows Heyzap only if the flag set
                    // below is still true. The flag is read only after those waits, so setting it
                    // after the start still counts.
                    if (i == 1) StartCoroutine("call_med");
                    AdsManager.SharedObject().showHeyzapInsterstitial = true;
                    AdsManager.SharedObject().ShowBanner();
                    break;
                case PerformThis.HideMeditiationAndBanner:
                    AdsManager.SharedObject().HideBanner();
                    break;
            }
        }
    }

    /// <summary>
    /// Runs whatever the Ads Removed setting is, hiding everything any action could have shown.
    /// </summary>
    void OnDisable()
    {
        i = 0;
        AdsManager.SharedObject().showHeyzapInsterstitial = false;
        AdsManager.SharedObject().HideBanner();
        AdsManager.SharedObject().HideAdmobInterstitial();
        AdsManager.SharedObject().HideHeyzapInterstitial();
    }

    void callAdmobeInterstitial()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }

    IEnumerator call_med()
    {
        // This local shadows the field, which is reset through this.i at the end.
        int i = 0;
        while (i < 20)
        {
            yield return new WaitForSeconds(0);
            i++;
        }
        if (AdsManager.SharedObject().showHeyzapInsterstitial)
        {
            Heyzap.HZInterstitialAd.show();
        }
        this.i = 0;
    }
}
