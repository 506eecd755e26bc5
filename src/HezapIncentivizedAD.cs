using UnityEngine;

public class HezapIncentivizedAD : MonoBehaviour
{

	string response = "abcd";
	public static int level_number = 0;
	bool is_Videforlevel;

	void Awake ()
	{
		level_number = 0;
	}

	public static HezapIncentivizedAD instance;

	void Start ()
	{
		instance = this;
		Heyzap.HZIncentivizedAd.Fetch ();

		Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState,string adTag) {
			if (adState.Equals("incentivized_result_complete")) {
				// The user has watched the entire video and is entitled to a reward.
				if (is_Videforlevel) {
					// Missions.watch_videoPanel sets unity_video.level_number; it unlocks mission
					// level_number + 1. Any other value unlocks nothing, but the flags below are still cleared.
					switch (unity_video.level_number) {
					case 1:
						PlayerPrefs.SetInt ("Unlockedmissions", 2);
						Missions.instance.close_videoPanel ();
						Missions.instance.refresh_level_locked ();
						break;
					case 2:
						PlayerPrefs.SetInt ("Unlockedmissions", 3);
						Missions.instance.close_videoPanel ();
						Missions.instance.refresh_level_locked ();

						break;
					case 3:
						PlayerPrefs.SetInt ("Unlockedmissions", 4);
						Missions.instance.close_videoPanel ();
						Missions.instance.refresh_level_locked ();
						break;
					}
					level_number = 0;
					is_Videforlevel = false;
				} else
					PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10000);
			}

			// An incomplete view clears the level flag but leaves level_number unchanged.
			if (adState.Equals("incentivized_result_incomplete")) {
				// The user did not watch the entire video and should not be rewarded.

				is_Videforlevel = false;
			}
			response = adState;

		};

		Heyzap.HZIncentivizedAd.SetDisplayListener (listener);

	}


	public void show_RewardedVideo (bool level)
	{
		is_Videforlevel = level;
		// If no ad is available nothing is shown, and is_Videforlevel stays set until the next
		// call.
		if (Heyzap.HZIncentivizedAd.IsAvailable ()) {						
			Heyzap.HZIncentivizedAd.Show ();	
		}
	}

	public void ShowMediationIncentivisedVideoAd ()
	{
		is_Videforlevel = false;
		if (Heyzap.HZIncentivizedAd.IsAvailable ()) {						
			Heyzap.HZIncentivizedAd.Show ();	
		}
	}
}
