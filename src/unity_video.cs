/*
 * Plays Unity Ads rewarded videos and, when one finishes, grants a reward chosen by flags set
 * beforehand: a mission unlock, a missile refill, a speed boost, or cash by default. A caller
 * picks one show_RewardedVideo overload, which sets the flags and calls ShowAd. ShowAd plays the
 * ad only if it is ready and starts WaitForAd to freeze game time while it runs. AdCallbackhandler
 * then reads the flags, grants the reward, and clears the state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class unity_video : MonoBehaviour {

    /// <summary>
    /// Reward flags that AdCallbackhandler checks in order: the level flag first, then guided, then
    /// boost.
    /// </summary>
    bool is_Videforlevel = false, is_guidedReward = false, is_boostReward = false;
    /// <summary>
    /// Mission to unlock after the ad; callers set it before showing a level video, and it is reset
    /// to 0 after each finished, failed or skipped ad.
    /// </summary>
    public static int level_number;

    public WeaponLauncher WeaponLauncher_obj;
    public SpeedBooster SpeedBooster_obj;
	void Awake () {
        // Singleton handle for other scripts; the last instance to run Awake replaces any earlier
        // one.
        instance = this;
        level_number = 0;

    }

    public static unity_video instance = null;
   
    public void show_RewardedVideo(bool level)
    {
        // The guided and boost flags are left as they are, but the level flag is checked first, so
        // those flags cannot take over the reward.
        is_Videforlevel = true;
        ShowAd();
    }
    public void show_RewardedVideo()
    {
        // With every flag cleared, a finished ad falls through to the cash reward.
        is_Videforlevel = false;
        is_boostReward = false;
        is_guidedReward = false;
        ShowAd();
    }
    public void show_RewardedVideo_forGuided(bool g_reward)
    {
        is_Videforlevel = false;
        is_boostReward = false;

        // This saved marker is checked again when the ad finishes and is cleared after the reward
        // is given.
        PlayerPrefs.SetInt("Missile", 1);
        PlayerPrefs.Save();
        is_guidedReward = true;
        ShowAd();
    }
    public void show_RewardedVideo_forBoost(bool isBoost)
    {
        is_Videforlevel = false;
        is_guidedReward = false;

        PlayerPrefs.SetInt("Boost", 1);
        PlayerPrefs.Save();
        is_boostReward = true;
        ShowAd();
    }
    public void ShowAd(string zone = "")
    {
        // An empty zone becomes null, so the SDK uses its default placement.
        if (string.Equals(zone, ""))
            zone = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        // If no ad is ready, nothing is shown and no callback runs, so the flags stay as set.
        if (Advertisement.isReady(zone))
        {
            Advertisement.Show(zone, options);
            StartCoroutine(WaitForAd());
        }
    }
    private void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                {
                    level_number = 0;
                    is_Videforlevel = false;
                    is_guidedReward = false;
                    is_boostReward = false;
                    break;
                }
            case ShowResult.Skipped:
                {
                    level_number = 0;
                    is_Videforlevel = false;
                    is_guidedReward = false;
                    is_boostReward = false;
                    break;
                }
            case ShowResult.Finished:
                {
                    if (is_Videforlevel == true)
                    {
                        // Values 1 to 3 unlock mission 2 to 4; any other value unlocks nothing but
                        // is still reset.
                        switch (level_number)
                        {
                            case 1:
                                {
                                    Debug.Log("unlock 2");
                                    PlayerPrefs.SetInt("Unlockedmissions", 2);
                                    PlayerPrefs.Save();
                                    Missions.instance.close_videoPanel();
                                    Missions.instance.refresh_level_locked();

                                    break;
                                }
                            case 2:
                                {
                                    Debug.Log("unlock 3");
                                    PlayerPrefs.SetInt("Unlockedmissions", 3);
                                    PlayerPrefs.Save();
                                    Missions.instance.close_videoPanel();
                                    Missions.instance.refresh_level_locked();

                                    break;
                                }
                            case 3:
                                {
                                    Debug.Log("unlock 4");
                                    PlayerPrefs.SetInt("Unlockedmissions", 4);
                                    PlayerPrefs.Save();
                                    Missions.instance.close_videoPanel();
                                    Missions.instance.refresh_level_locked();

                                    break;
                                }
                        }
                        level_number = 0;
                        is_Videforlevel = false;
                    }
                    else if (is_guidedReward == true)
                    {
                        if (PlayerPrefs.GetInt("Missile") == 1)
                        {
                            // The missile is added whether or not a launcher is assigned; the
                            // slider refresh is sent only if it is.
                            WeaponLauncher._adMissile(1);
                            if (WeaponLauncher_obj)
                            {
                                WeaponLauncher_obj.BroadcastMessage("refill_Missile_slider", SendMessageOptions.DontRequireReceiver);
                            }

                        }
                        PlayerPrefs.SetInt("Missile", 0);
                    }
                    else if (is_boostReward == true)
                    {
                        if (PlayerPrefs.GetInt("Boost") == 1)
                        {
                            if (SpeedBooster_obj)
                            {
                                // The half boost is applied only while a SpeedBooster reference is
                                // assigned.
                                SpeedBooster._halfBoost();
                            }
                        }
                        PlayerPrefs.SetInt("Boost", 0);
                    }
                    else
                    {
                        // GetInt gives 0 for a missing key, so 500 saved cash becomes 10500, and
                        // no cash becomes 10000.
                        PlayerPrefs.SetInt("cash", (PlayerPrefs.GetInt("cash") + 10000));
                    }

                    break;
                }
        }
    }
    IEnumerator WaitForAd()
    {
        // The old scale is kept so a slowed game, for example 0.5, comes back at 0.5 and not at 1.
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;
        // Waiting one frame lets the ad start before isShowing is checked, so the loop does not
        // end at once.
        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }
}
