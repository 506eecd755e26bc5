/*
 * Checks the ad and in-app purchase flows by loading scenes through Game, sending host commands
 * and searching the captured console output for ad calls, then reading PlayerPrefs and UI text for
 * what a purchase granted. Each test restarts with Game.Start, which begins with empty prefs, so
 * grants never carry from one test to the next.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void MenuAdsShowABannerThenMediationAboutTwentyFramesLaterAndHideWhenDisabled()
    {
        // The banner shows while the menu loads. The interstitial must not appear in the first 15
        // frames but must appear in the next 10, which places it between frame 16 and frame 25.
        Assert.Contains("[ads] ShowBanner", Game.Start("mainmenu"));
        Assert.DoesNotContain("HZInterstitialAd.Show", Game.Do("frames 15"));
        Assert.Contains("[heyzap] HZInterstitialAd.Show", Game.Do("frames 10"));
        string hidden = Game.Do("press MainMenu settings");
        Assert.Contains("[ads] HideBanner", hidden);
        Assert.Contains("[ads] HideHeyzapInterstitial", hidden);
    }

    [Fact]
    public void RemovedAdsShowNothingAndHidingTheMenuEarlyCancelsMediation()
    {
        // Ads Removed is saved as 1 before the scene loads, so neither the banner nor the delayed
        // interstitial appears.
        string enabled = Game.Start("mainmenu", "Ads Removed", 1);
        Assert.DoesNotContain("ShowBanner", enabled);
        Assert.DoesNotContain("HZInterstitialAd.Show", Game.Do("frames 30"));
        // This start clears prefs, so ads are on again. Opening settings at frame 5 must stop the
        // pending interstitial from showing in the 30 frames that follow.
        Game.Start("mainmenu");
        Assert.DoesNotContain("HZInterstitialAd.Show", Game.Do("frames 5", "press MainMenu settings", "frames 30"));
    }

    [Fact]
    public void MediationButtonsReachTheirNetworks()
    {
        Game.Start("splash");
        // The four buttons on the splash scene's Ads object each reach a different call, and all
        // four are checked in one capture.
        string output = Game.Do("press Ads InterstitialAD", "press Ads Mediationbanner", "press Ads HeyzapInterstital", "press Ads unityAd");
        Assert.Contains("[heyzap] HZInterstitialAd.Show", output);
        Assert.Contains("[heyzap] HZBannerAd.ShowWithOptions top", output);
        Assert.Contains("[ads] ShowHeyzapInterstitial", output);
        Assert.Contains("[ads] ShowUnityADS", output);
    }

    [Fact]
    public void AnUnpaidPurchaseIsRefusedAndGrantsNothing()
    {
        Game.Start("mainmenu");
        // No payment is armed, so the purchase is refused. Cash stays at the pref default of 0,
        // and the Cash text shows that value.
        Game.Do("frames 1", "press InappPurchases Purchase cash_50000", "frames 3");
        Assert.Equal(0, Game.Pref("cash"));
        Assert.Equal("0", Game.Text("Cash"));
    }

    [Fact]
    public void APaidPurchaseGrantsItsProduct()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "press Plane inappCash_dialogue");
        // TestOnlyPayNext is called again before every purchase in this test.
        OpenIAB.TestOnlyPayNext();
        Game.Do("press InappPurchases Purchase cash_250000", "frames 3");
        Assert.Equal(250000, Game.Pref("cash"));
        Assert.Equal(1, Game.Pref("Ads Removed"));
        Assert.False(Game.Active("CashDialog"));
        OpenIAB.TestOnlyPayNext();
        Game.Do("press InappPurchases Purchase missiles_5", "frames 3");
        // Prefs start empty, so the missile count kept under the model name Appche reads its
        // default of 4. Adding 5 gives 9, and the slider shows the same value.
        Assert.Equal(9, Game.Pref("Appche"));
        Assert.Equal(9f, Game.Get<UnityEngine.UI.Slider>("MissileSlider").value);
        OpenIAB.TestOnlyPayNext();
        Game.Do("press InappPurchases Purchase speed_booster", "frames 3");
        Assert.Equal(1f, PlayerPrefs.GetFloat("SpeedBoost"));
        // With HeliNum 2 (the value the menu stores for Tiger), the missiles go under Tiger's key:
        // 4 + 3 = 7.
        Game.Start("mainmenu", "HeliNum", 2);
        OpenIAB.TestOnlyPayNext();
        Game.Do("frames 1", "press InappPurchases Purchase missiles_3", "frames 3");
        Assert.Equal(7, Game.Pref("Tiger"));
    }

    [Fact]
    public void ATestPurchaseGrantsTheProductNumberChosenBeforeIt()
    {
        Game.Start("mainmenu");
        // The test mode is a static flag, so the finally clears it even if a step throws.
        InappPurchases.is_inappTest = true;
        try
        {
            Game.Do("frames 1", "press InappPurchases purchase_cash_bundle1_no");
            OpenIAB.TestOnlyPayNext();
            Game.Do("press InappPurchases Purchase cash_50000", "frames 3");
        }
        finally
        {
            InappPurchases.is_inappTest = false;
        }
        // The 150000 comes from the bundle chosen before paying, not from the 50000 in the
        // purchase name.
        Assert.Equal(150000, Game.Pref("cash"));
    }
}
