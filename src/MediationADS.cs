using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Public methods serve as button handlers. Heyzap ones call the Heyzap SDK directly, and the rest
/// go through the shared AdsManager.
/// </summary>
public class MediationADS : MonoBehaviour
    {

	/// <summary>
	/// Only Start uses this field. The handlers fetch AdsManager.SharedObject() again on each call.
	/// </summary>
	AdsManager manager;


    void Start() {
        // Intialize Heyzap
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);


        //intialize The Add Values
        manager = AdsManager.SharedObject();
        // Set every ID and the banner position before Initialize below, so any new value belongs
        // above that call.
        manager.admobBannerID = "YOUR_ADMOB_BANNER_ID"; //admob banner ID.
        manager.showBannerAtTop = true;
        manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";// interstitial ID of admob
		manager.UnityAdsId = "YOUR_UNITY_ADS_ID";//unity ads ID
		manager.Initialize();       // intialize The adds according to above values
	
    }

   /// <summary>
   /// Opens the Heyzap test screen for checking the mediated networks.
   /// </summary>
   public void MediationAD()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }


    // Call this method to show the interstitial ad using Heyzap mediation.
   
    public void InterstitialAD()
    {
        Heyzap.HZInterstitialAd.Show();
    }
   

    public void Mediationbanner()
    {
        // Show a banner at the top 
        Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions
        {
            Position = Heyzap.HZBannerShowOptions.POSITION_TOP
        });
    }

    public void HideMediationbanner()
    {
        Heyzap.HZBannerAd.Hide();
    }


    public void AdmobInterstital()
    {
		
        AdsManager.SharedObject().ShowAdmobInterstitial();  // display admob interstitial ad add
    }

    public void HideAdmobInterstitial()
    {
        AdsManager.SharedObject().HideAdmobInterstitial(); // Hide admob insterstitial ad
    }


    public void Admobbanner()
    {
        AdsManager.SharedObject().ShowBanner();// display admob banner add
    }

    public void HideAdmobbanner()
    {
        AdsManager.SharedObject().HideBanner(); // Hide admob banner
    }


    public void ChartboostInterstital()
    {
		
        AdsManager.SharedObject().ShowChartboostInterstitial();//display chartboost interstitial ad
    }

    public void LeadboltInterstital()
    {
		
        AdsManager.SharedObject().ShowLeadboltInterstitial(); //display leadbolt interstitial ad
    }

    public void HeyzapInterstital()
    {
		
		AdsManager.SharedObject().ShowHeyzapInterstitial();//display heyzap interstitial ad
    }

    public void unityAd()
    {
		
        AdsManager.SharedObject().ShowUnityADS(); //display unity ad scene.
    }
}
