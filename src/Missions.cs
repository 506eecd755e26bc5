/*
 * Runs the mission select screen: it applies the stored sound setting, hides lock icons for
 * unlocked missions, and passes the matching slider index to the sliderMgr on the object named
 * SliderMgr. Unlockedmissions counts open missions from 1 to 4. A locked mission can instead open
 * a video panel, which records the mission in unity_video.level_number. The check flag lets only
 * one mission start per scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Missions : MonoBehaviour
{
    public bool unLockAllMissions;
	public GameObject panel;
	AsyncOperation asyncvar;
	public Text Loadingtext;
	public Image LoadingBar;
	public GameObject Lock2, Lock3, Lock4;
	public AudioClip click;
	public static Missions instance;
	/// <summary>
	/// Reset to false in Start and set by LoadLevel once a mission is accepted; while true, further
	/// LoadLevel calls do nothing.
	/// </summary>
	public bool check;
	public GameObject video_panel;

	void Awake ()
	{
        

		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0; 
		}
	}

	// Use this for initialization
	void Start ()
	{   
        if (unLockAllMissions)
        {
            PlayerPrefs.SetInt("Unlockedmissions", 4);
        }
        instance = this;
		check = false;
		refresh_level_locked ();
	}

	public void refresh_level_locked ()
	{
		// Only hides locks and never shows them. With the default of 1, or any value outside 2 to
		// 4, all three keep their state from the scene.
		if (PlayerPrefs.GetInt ("Unlockedmissions", 1) == 4) {
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Unlockedmissions",1) == 3) {
			Lock2.SetActive (false);
			Lock3.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Unlockedmissions",1) == 2) {
			Lock2.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Escape closes the video panel and clears level_number when the panel is open; otherwise
		// it goes to slider 8, like back.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
			}

			if (video_panel.activeSelf) {
				video_panel.SetActive (false);
				unity_video.level_number = 0;
			} else {
				GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (8);
			}
		}
	}

	public void show_unity_video(){
		AdsManager.SharedObject ().ShowUnityADS ();
	}

	public void back ()
	{	

		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}

		GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (8);
	}

	public void LoadLevel (string name)
	{
		if (!check) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
			}

			// Mission n opens only when Unlockedmissions is at least n, and ChaseIt always opens;
			// each maps to slider index n + 1. Example: Single Enemy Fast Motion with 3 stored
			// goes to slider 4. A locked or unknown name does nothing and leaves check false, so
			// another tap is still accepted.
			if (name == "ChaseIt Two Enemies" && PlayerPrefs.GetInt("Unlockedmissions",0)>=2) {
				panel.SetActive (false);
				check = true;
				GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (3);
			} else if (name == "ChaseIt Single Enemy Fast Motion" && PlayerPrefs.GetInt("Unlockedmissions",0)>=3) {
				panel.SetActive (false);
				check = true;
				GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (4);
			} else if (name == "ChaseIt Two Enemies Level 4" && PlayerPrefs.GetInt("Unlockedmissions",0)>=4) {
				panel.SetActive (false);
				check = true;
				GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (5);
			} else if (name == "ChaseIt") {
				panel.SetActive (false);
				check = true;
				GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (2);
			}
		}
			
	}

	IEnumerator Load ()
	{
		
		yield return asyncvar;
	}

	public void watch_videoPanel(string locked_LevelName){
		// Only the next locked mission gets the video: mission 2 when at most 1 is stored, mission
		// 3 at exactly 2, mission 4 at exactly 3. Each sets level_number to one less than the
		// mission number. Anything else clears level_number to 0 and leaves the panel as it was.
		// Example: with 2 stored, tapping mission 4 clears it and shows nothing.
		if (locked_LevelName == "ChaseIt Two Enemies" && PlayerPrefs.GetInt("Unlockedmissions",0)<=1) {
			unity_video.level_number = 1;
			video_panel.SetActive (true);
		} else if (locked_LevelName == "ChaseIt Single Enemy Fast Motion" && PlayerPrefs.GetInt("Unlockedmissions",0)==2) {
			unity_video.level_number = 2;
			video_panel.SetActive (true);
		} else if (locked_LevelName == "ChaseIt Two Enemies Level 4" && PlayerPrefs.GetInt("Unlockedmissions",0)==3) {
			unity_video.level_number = 3;
			video_panel.SetActive (true);
		}

		 else {
			unity_video.level_number = 0;
		}
	}
	/// <summary>
	/// Clearing level_number on close keeps a dismissed panel from leaving a mission marked for the
	/// video.
	/// </summary>
	public void close_videoPanel(){
		video_panel.SetActive (false);
		unity_video.level_number = 0;
	}

	void OnGUI ()
	{
	}
}
