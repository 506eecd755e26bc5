/*
 * Drives the mission select scene and the reward videos through Game. The ad command sets the
 * result of the next video, and the videos change Unlockedmissions, cash, missiles and boost. The
 * mission list shows one lock per mission above the saved Unlockedmissions count, and only the
 * next locked mission can be bought with a video.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MissionTests
{
    [Fact]
    public void LocksFollowProgressAndOnlyAnUnlockedMissionStartsOnce()
    {
        Game.Start("missions", "Unlockedmissions", 3);
        // With Unlockedmissions 3, Lock2 and Lock3 are hidden and Lock4 is shown. A locked mission
        // opens Panel instead of loading.
        Game.Do("frames 1", "press Missions LoadLevel \"ChaseIt Two Enemies Level 4\"");
        Assert.False(Game.Active("Lock2"));
        Assert.False(Game.Active("Lock3"));
        Assert.True(Game.Active("Lock4"));
        Assert.True(Game.Active("Panel"));
        // Two unlocked missions are pressed in a row, and the first one loads.
        Game.Do("press Missions LoadLevel \"ChaseIt Single Enemy Fast Motion\"", "press Missions LoadLevel ChaseIt", "wait 2");
        Assert.Equal("ChaseIt Single Enemy Fast Motion", Game.Scene);
    }

    [Fact]
    public void AFreshSaveStartsNoLockedMissionAndEscapeOpensTheHangar()
    {
        Game.Start("missions");
        // On a fresh save the second mission is locked, so it opens Panel without a loading
        // screen.
        Game.Do("frames 1", "press Missions LoadLevel \"ChaseIt Two Enemies\"");
        Assert.True(Game.Active("Panel"));
        Assert.False(Game.Active("LoadingScreen"));
        Game.Do("key Escape", "wait 2");
        Assert.Equal("store2", Game.Scene);
    }

    [Fact]
    public void UnityVideoUnlocksOnlyTheNextLockedMission()
    {
        Game.Start("missions", "Unlockedmissions", 3);
        // An already unlocked mission offers no video.
        Game.Do("frames 1", "press Missions watch_videoPanel \"ChaseIt Single Enemy Fast Motion\"");
        Assert.False(Game.Active("VideoPanel"));
        // The next locked mission opens the video panel, and a finished video raises progress from
        // 3 to 4 and hides Lock4.
        Game.Do("press Missions watch_videoPanel \"ChaseIt Two Enemies Level 4\"");
        Assert.True(Game.Active("VideoPanel"));
        Game.Do("press UnityVideo show_RewardedVideo true", "frames 2");
        Assert.Equal(4, Game.Pref("Unlockedmissions"));
        Assert.False(Game.Active("VideoPanel"));
        Assert.False(Game.Active("Lock4"));
    }

    [Fact]
    public void EscapeClosesTheVideoPanelAndDropsThePendingUnlock()
    {
        Game.Start("missions", "Unlockedmissions", 1);
        // Escape closes the panel and stays in the scene.
        Game.Do("frames 1", "press Missions watch_videoPanel \"ChaseIt Two Enemies\"", "key Escape");
        Assert.False(Game.Active("VideoPanel"));
        Assert.Equal("missions", Game.Scene);
        // The video after Escape no longer unlocks anything, so progress stays at 1.
        Game.Do("press UnityVideo show_RewardedVideo true", "frames 2");
        Assert.Equal(1, Game.Pref("Unlockedmissions"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void ASkippedOrFailedVideoGrantsNothing(ShowResult result)
    {
        Game.Start("missions", "Unlockedmissions", 1);
        // The ad command makes the next video skip or fail.
        Game.Do("ad " + result, "frames 1", "press Missions watch_videoPanel \"ChaseIt Two Enemies\"", "press UnityVideo show_RewardedVideo true", "frames 2");
        Assert.Equal(1, Game.Pref("Unlockedmissions"));
        // A video that is not finished leaves progress at 1, level_number at 0 and the panel open.
        Assert.Equal(0, unity_video.level_number);
        Assert.True(Game.Active("VideoPanel"));
    }

    [Theory]
    [InlineData("ChaseIt Two Enemies", 1, "Lock2")]
    [InlineData("ChaseIt Single Enemy Fast Motion", 2, "Lock3")]
    [InlineData("ChaseIt Two Enemies Level 4", 3, "Lock4")]
    public void HeyzapVideoUnlocksTheOfferedMission(string mission, int unlocked, string theLock)
    {
        Game.Start("missions", "Unlockedmissions", unlocked);
        // For each offered mission, a finished video adds one to progress and removes that
        // mission's lock.
        Game.Do("frames 1", "press Missions watch_videoPanel \"" + mission + "\"", "press HeyzapVideo show_RewardedVideo true");
        Assert.Equal(unlocked + 1, Game.Pref("Unlockedmissions"));
        Assert.False(Game.Active("VideoPanel"));
        Assert.False(Game.Active(theLock));
    }

    [Fact]
    public void HeyzapVideoPaysCashOutsideAnUnlockAndNothingWhenIncomplete()
    {
        Game.Start("missions", "Unlockedmissions", 2);
        // A video played outside an unlock pays 10000 cash.
        Game.Do("frames 1", "press HeyzapVideo ShowMediationIncentivisedVideoAd");
        Assert.Equal(10000, Game.Pref("cash"));
        // With the result set to skipped, both calls grant neither progress nor cash.
        Game.Do("ad Skipped", "press Missions watch_videoPanel \"ChaseIt Single Enemy Fast Motion\"", "press HeyzapVideo show_RewardedVideo true",
            "press HeyzapVideo show_RewardedVideo false");
        Assert.Equal(2, Game.Pref("Unlockedmissions"));
        Assert.Equal(10000, Game.Pref("cash"));
    }

    [Fact]
    public void UnityVideoRewardsCashMissileAndBoostWhileGameTimeStandsStill()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "press UnityVideo show_RewardedVideo");
        // Game time stops while the video plays and runs again two frames later, and the video
        // pays 10000 cash.
        Assert.Equal(0f, Time.timeScale);
        Game.Do("frames 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(10000, Game.Pref("cash"));
        Game.Do("press UnityVideo show_RewardedVideo_forGuided true", "frames 2");
        // The missile reward adds 1 to the default 4 under Appche, giving 5, and the slider shows
        // it.
        Assert.Equal(5, Game.Pref("Appche"));
        Assert.Equal(5f, Game.Get<UnityEngine.UI.Slider>("MissileSlider").value);
        Game.Do("press UnityVideo show_RewardedVideo_forBoost true", "frames 2");
        // The boost reward saves SpeedBoost as 0.5.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("SpeedBoost"));
    }
}
