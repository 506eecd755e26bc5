/*
 * Plays the splash and main menu scenes through Game. The tests press menu buttons and keys, then
 * read which objects are active, the sprites, PlayerPrefs, static fields and the loaded scene. The
 * helicopter carousel stores its choice as HeliNum and MenuHeliName, which the hangar and upgrade
 * scenes load with.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashPicksTheMenuShowsAnInterstitialThenLoadsIt()
    {
        Game.Start("splash");
        // levelIndex is static, so it is reset first to show that the splash scene sets it to 1.
        sliderMgr.levelIndex = 0;
        string start = Game.Do("wait 2.1");
        Assert.Contains("[heyzap] Start", start);
        Assert.Contains("[ads] Initialize", start);
        Assert.Equal(1, sliderMgr.levelIndex);
        // The interstitial is shown within the next 4 seconds.
        Assert.Contains("[ads] ShowAdmobInterstitial", Game.Do("wait 4"));
        Game.Do("wait 2.1");
        Assert.Equal("splash", Game.Scene);
        // At 8.2 seconds the scene is still splash, but the loading text and slider have moved on.
        Assert.NotEqual("Loading.", Game.Text("LoadingText"));
        Assert.True(Game.Get<Slider>("LoadingSlider").value > 0);
        Game.Do("wait 1");
        // By 9.2 seconds the menu has loaded, with the loading screen hidden and time running.
        Assert.Equal("mainmenu", Game.Scene);
        Assert.False(Game.Active("LoadingScreen"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextSkipsLockedHelicoptersAndTheMenuRemembersTheChoice()
    {
        Game.Start("mainmenu", "Havocstat", 1);
        // Havocstat 1 unlocks havoc, so Next goes from Gunship to havoc.
        Game.Do("frames 1", "press MainMenu Next");
        Assert.True(Game.Active("havoc"));
        Assert.False(Game.Active("Gunship"));
        // Reloading the menu shows the helicopter that was last selected.
        Game.Do("load mainmenu", "frames 1");
        Assert.True(Game.Active("havoc"));
        Game.Do("press MainMenu Previous");
        Assert.True(Game.Active("Gunship"));
    }

    [Fact]
    public void CarouselWrapsBothWaysOnceUnlockAllHelisOpensThem()
    {
        Game.Start("mainmenu");
        Game.Get<MainMenuController>("MainMenu").unlockAllHelis = true;
        // With every helicopter unlocked, Previous from the first one wraps to the last one,
        // mi17showcase.
        Game.Do("frames 1", "press MainMenu Previous");
        Assert.True(Game.Active("mi17showcase"));
        // Two presses of Next wrap past the end to Gunship and then to Tiger.
        Game.Do("press MainMenu Next", "press MainMenu Next");
        Assert.True(Game.Active("Tiger"));
        // Unlocking all also saves Mi17stat as 1.
        Assert.Equal(1, Game.Pref("Mi17stat"));
    }

    [Fact]
    public void PlayStoresTheShownHelicopterHidesTheMenuAndOpensTheHangar()
    {
        Game.Start("mainmenu", "tigerstat", 1);
        Game.Do("frames 1", "press MainMenu Next", "press MainMenu play");
        // Play saves Tiger as HeliNum 2 and hides the menu, and the hangar loads after 2 seconds
        // with Tiger shown.
        Assert.Equal(2, Game.Pref("HeliNum"));
        Assert.False(Game.Active("Menu"));
        Game.Do("wait 2");
        Assert.Equal("store2", Game.Scene);
        Assert.True(Game.Active("Tiger"));
    }

    [Fact]
    public void StoreKeepsTheMenuWhileTheHangarLoads()
    {
        Game.Start("mainmenu", "MenuHeliName", "havoc");
        Game.Do("frames 1", "press MainMenu Store");
        // Store saves havoc as HeliNum 4 but keeps the menu visible.
        Assert.Equal(4, Game.Pref("HeliNum"));
        Assert.True(Game.Active("Menu"));
        Game.Do("wait 2");
        Assert.Equal("store2", Game.Scene);
    }

    [Fact]
    public void UpgradeRemembersTheMenuAndOpensTheUpgradeScene()
    {
        Game.Start("mainmenu", "MenuHeliName", "mi17showcase");
        Game.Do("frames 1", "press MainMenu Upgrade", "wait 1");
        // mi17showcase is saved as HeliNum 5, and PreviousScene records the menu before the
        // upgrade scene loads.
        Assert.Equal(5, Game.Pref("HeliNum"));
        Assert.Equal("MainMenu", MainMenuController.PreviousScene);
        Assert.Equal("upgradescene", Game.Scene);
    }

    [Fact]
    public void SettingsToggleSoundAndCalibrationAndAwakeAppliesThem()
    {
        Game.Start("mainmenu");
        Game.Do("press MainMenu settings");
        Assert.True(Game.Active("Settings"));
        Assert.False(Game.Active("Menu"));
        Game.Do("press MainMenu sound", "press MainMenu Calliberation");
        // The sound pref defaults to 1, so reading 0 shows that the toggle saved it as off and
        // muted the listener.
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, Game.Pref("manualcalib"));
        // After a reload, both buttons show the saved off state.
        Game.Do("load mainmenu");
        Assert.Equal("sound_off", Game.Sprite("Sound"));
        Assert.Equal("sound_off", Game.Sprite("Calliberation"));
        Game.Do("press MainMenu sound", "press MainMenu back");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("sound_on", Game.Sprite("Sound"));
        Assert.True(Game.Active("Menu"));
    }

    [Fact]
    public void EscapeClosesDialogsInOrderThenTogglesTheQuitDialog()
    {
        Game.Start("mainmenu");
        // With three panels open, the first Escape closes only Settings.
        Game.Do("frames 1", "press MainMenu settings", "press MainMenu ShowVideoDialog", "press MainMenu inappCashDialogue", "key Escape");
        Assert.False(Game.Active("Settings"));
        Assert.True(Game.Active("VideoDialog"));
        // Two more presses close the video and cash dialogs.
        Game.Do("key Escape", "key Escape");
        Assert.False(Game.Active("CashDialog"));
        // A fourth press opens the quit dialog, and Dissmissquit closes it so that Escape can open
        // it again.
        Game.Do("key Escape");
        Assert.True(Game.Active("QuitDialog"));
        Game.Do("press MainMenu Dissmissquit", "key Escape");
        Assert.True(Game.Active("QuitDialog"));
        Game.Do("press MainMenu QuitApp");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndShareHandsThemOn()
    {
        Game.Start("mainmenu");
        string output = Game.Do("press MainMenu more", "press MainMenu facebook", "press MainMenu Rate", "press MainMenu share");
        // Three buttons open https addresses, and share passes on the game title with the store
        // address.
        Assert.Equal(3, Regex.Matches(output, "OpenURL https://").Count);
        Assert.Contains("[share] Gunship Dogfight Conflict https://play.google.com/", output);
    }

    [Fact]
    public void MenuDialogsOpenAndCloseAndTheCashIsShown()
    {
        Game.Start("mainmenu", "cash", 1234);
        // The video button shows a Unity ad, and the saved cash of 1234 appears in the Cash text.
        Assert.Contains("[ads] ShowUnityADS", Game.Do("frames 1", "press MainMenu show_video"));
        Assert.Equal("1234", Game.Text("Cash"));
        Game.Do("press MainMenu ShowVideoDialog");
        Assert.True(Game.Active("VideoDialog"));
        Game.Do("press MainMenu CloseVideoDialog", "press MainMenu inappCashDialogue");
        Assert.False(Game.Active("VideoDialog"));
        Assert.True(Game.Active("CashDialog"));
        // The cash dialog replaces the menu until it is closed.
        Assert.False(Game.Active("Menu"));
        Game.Do("press MainMenu close_inappCashDialogue");
        Assert.True(Game.Active("Menu"));
    }
}
