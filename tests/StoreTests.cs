/*
 * xUnit tests drive the store scenes through the Game helper: each test starts a scene with prefs
 * given as name/value pairs, runs scripted commands (frames, presses, keys, waits, clicks, loads),
 * then checks texts, sprites, active objects, prefs and the current scene. They cover the hangar
 * store "store2", its rate prompt after a level, and the older "store".
 */
using Xunit;

public class StoreTests
{
    [Fact]
    public void HangarShowsTheChosenHelicopterAndChangeHeliItsStats()
    {
        // With HeliNum 3 the Cobra must be shown, and its life text must come from CobraHP.
        Game.Start("store2", "HeliNum", 3, "CobraHP", 900);
        Game.Do("frames 1");
        Assert.True(Game.Active("Cobra"));
        Assert.Equal("Life = 900", Game.Text("Life"));
        Assert.Equal("Missiles = 9", Game.Text("Missiles"));
        // An unowned helicopter shows its price and a "buy" Enter sprite, and Upgrade is hidden.
        Game.Do("press Hangar ChangeHeli Tiger");
        Assert.Equal("Price: 220000$", Game.Text("Price"));
        Assert.Equal("buy", Game.Sprite("Enter"));
        Assert.False(Game.Active("Upgrade"));
        Game.Do("press Hangar ChangeHeli Prototype");
        Assert.True(Game.Active("ComingSoon"));
        Assert.False(Game.Active("Enter"));
    }

    [Fact]
    public void BuyingNeedsMoreCashThanThePriceAndEnterThenOpensMissions()
    {
        // Cash equal to the 220000 price is refused; 220001 succeeds and leaves 1, so buying needs
        // strictly more cash than the price.
        Game.Start("store2", "cash", 220000);
        Game.Do("frames 1", "press Hangar ChangeHeli Tiger", "press Hangar enter");
        Assert.Equal("You dont have enough money", Game.Text("Message"));
        Assert.Equal(0, Game.Pref("tigerstat"));
        UnityEngine.PlayerPrefs.SetInt("cash", 220001);
        Game.Do("press Hangar enter");
        Assert.Equal(1, Game.Pref("tigerstat"));
        Assert.Equal(1, Game.Pref("cash"));
        Assert.Equal("play", Game.Sprite("Enter"));
        // The purchase message must be cleared after about three seconds.
        Game.Do("wait 3.1");
        Assert.Equal("", Game.Text("Message"));
        // Entering with the owned Tiger stores HeliNum 2 and loads the missions scene after a
        // delay.
        Game.Do("press Hangar enter", "wait 2");
        Assert.Equal(2, Game.Pref("HeliNum"));
        Assert.Equal("missions", Game.Scene);
    }

    [Fact]
    public void HangarEscapeClosesADialogFirstThenGoesBackToTheMenu()
    {
        Game.Start("store2");
        // The first Escape only closes the open dialog, with no loading screen; the second goes
        // back to the menu.
        Game.Do("frames 1", "press Hangar ShowVideoDialog", "key Escape");
        Assert.False(Game.Active("VideoDialog"));
        Assert.False(Game.Active("LoadingScreen"));
        Game.Do("key Escape", "wait 2");
        Assert.Equal("mainmenu", Game.Scene);
    }

    [Fact]
    public void HangarRatePromptOnceARunAfterALevelUntilRatedAndVideoAndUpgradeButtons()
    {
        Game.Start("ChaseIt");
        // RateShown is static and outlives scene loads, so it is reset here to let the prompt
        // appear in this run.
        StoreController2.RateShown = false;
        Game.Do("frames 1", "press Plane Menu", "wait 3");
        Assert.True(Game.Active("RateUs"));
        Game.Do("press Hangar DissmisRate");
        Assert.False(Game.Active("RateUs"));
        string output = Game.Do("load store2", "frames 1");
        Assert.False(Game.Active("RateUs"));
        output += Game.Do("press Hangar rate", "press Hangar ShowVideoAd", "press Hangar unity_video_ad");
        Assert.Contains("[apptracker] loadModuleToCache video", output);
        Assert.Contains("OpenURL https://play.google.com/", output);
        Assert.Contains("[ads] ShowLeadboltVideoAd", output);
        Assert.Contains("[ads] ShowUnityADS", output);
        Assert.Equal(1, Game.Pref("Rated"));
        // Even with RateShown reset, the stored Rated pref must keep the prompt hidden.
        StoreController2.RateShown = false;
        Game.Do("load store2", "frames 1");
        Assert.False(Game.Active("RateUs"));
        Game.Do("press Hangar Upgrde", "frames 1");
        Assert.Equal("store2", MainMenuController.PreviousScene);
        Assert.Equal("upgradescene", Game.Scene);
    }

    [Fact]
    public void OlderStoreSellsByNameAboveThePriceAndBackReturnsToTheMenu()
    {
        Game.Start("store", "cash", 300000);
        Game.Do("frames 1");
        Assert.Equal("300000 $", Game.Text("Cash"));
        Assert.Equal("Price: 400000$", Game.Text("Price"));
        Game.Do("press Store ChangeHeli Cobra", "press Store BuyHeli");
        // Cobra at 300000 is refused with exactly 300000 cash; Tiger then sells, leaving 300000 −
        // 220000 = 80000.
        Assert.Equal("Price: 300000$", Game.Text("Price"));
        Assert.Equal("You dont have enough money", Game.Text("Message"));
        Game.Do("press Store ChangeHeli Tiger", "press Store BuyHeli");
        Assert.Equal(1, Game.Pref("tigerstat"));
        Assert.Equal("80000 $", Game.Text("Cash"));
        // The click at screen point 300,980 must go back to the main menu.
        Game.Do("click 300 980");
        Assert.Equal("mainmenu", Game.Scene);
    }
}
