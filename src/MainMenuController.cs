/*
 * Drives the main menu scene. Awake restores the sound and calibration toggles from PlayerPrefs,
 * and Start shows the helicopter remembered under MenuHeliName. After that, the class answers UI
 * button calls and the Escape key. One showcase object is active at a time and currentheli points
 * at it. Next and Previous step only through the helicopters whose stat key is 1, fall back to the
 * Gunship one, and save the choice to MenuHeliName. play, Store and Upgrade turn the current
 * helicopter into a HeliNum from 1 to 5 before handing off to the slider manager or the upgrade
 * scene, and each dialog method swaps a panel with Menu.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenuController : MonoBehaviour
{

	public bool showAds;
	public bool unlockAllHelis;
	/// <summary>
	/// Set to one of the five showcase objects in every branch of Start. Its GameObject name, not
	/// the field it came from, is what play, Store, Next, Previous and Upgrade compare. Those
	/// branches only match if the objects are named Gunship, Tiger, Cobra, havoc and mi17showcase.
	/// </summary>
	private GameObject currentheli;
	public GameObject Appache, Tiger, Cobra, Havoc, Mi17;
	public Text dollars;

	//Dialauges
	public GameObject quitdialog, Videodialog, Menu, SettingDialauge, inappCashDialauge;
	/// <summary>
	/// Mirrors whether quitdialog is showing so Escape can toggle it; Dissmissquit clears it when
	/// the dialog is closed by its button, keeping the two in step.
	/// </summary>
	private bool Quit;
	public Button soundButton;
	public Button calliberationButton;
	public Sprite S_on;
	public Sprite S_off;
	/// <summary>
	/// Static, so the value Upgrade writes here survives the scene load it starts.
	/// </summary>
	public static string PreviousScene;
    public GameObject PreviousButton,nextButton;

	public AudioClip click;

	/// <summary>
	/// Assigned in Start rather than Awake, so it is still unset while other objects run their own
	/// Awake.
	/// </summary>
	public static MainMenuController instance;

	public void show_video(){
		AdsManager.SharedObject ().ShowUnityADS ();
	}

	void Awake ()
	{
		// manualcalib defaults to 0, and 0 is shown with S_on; Calliberation keeps the same
		// pairing when it flips the key.
		if (PlayerPrefs.GetInt ("manualcalib") == 0) {
			calliberationButton.image.sprite = S_on;
		} else {
			calliberationButton.image.sprite = S_off;
		}
		// sound defaults to 1, meaning on, and a stored value other than 0 or 1 matches neither
		// branch. Both branches expect a main camera with an AudioListener. The on branch also
		// expects an object named Background Music with an AudioSource; otherwise Find returns
		// null and the call throws.
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			Camera.main.GetComponent<AudioListener> ().enabled = true;
			GameObject.Find ("Background Music").GetComponent<AudioSource> ().enabled = true;
			soundButton.image.sprite = S_on;
			AudioListener.volume = 1;
		} else if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			Camera.main.GetComponent<AudioListener> ().enabled = true;
			soundButton.image.sprite = S_off;
			AudioListener.volume = 0;
		}

		if (PlayerPrefs.GetInt ("tigerstat", 0) != 1 && PlayerPrefs.GetInt ("Cobrastat", 0) != 1
		    && PlayerPrefs.GetInt ("Havocstat", 0) != 1 && PlayerPrefs.GetInt ("Mi17stat", 0) == 1) {
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Static fields keep their values across scene loads, so this shared flag is cleared each
		// time the menu starts.
		SimpleRotation.shouldStop = false;
		instance = this;
		
		// When ticked in the Inspector, writes all four unlock keys to PlayerPrefs, so they stay
		// set even after the flag is cleared again.
		if (unlockAllHelis) {
			PlayerPrefs.SetInt ("tigerstat", 1);
			PlayerPrefs.SetInt ("Cobrastat", 1);
			PlayerPrefs.SetInt ("Havocstat", 1);
			PlayerPrefs.SetInt ("Mi17stat", 1);
		}
		Quit = false;
		// Each test rereads MenuHeliName and only the default differs; a default matters only when
		// the key is absent, and then the first test picks Gunship. Example: a stored Cobra fails
		// the Gunship and Tiger tests and matches the third. A stored mi17showcase, as Next and
		// Previous write it, falls through to Mi17.
		if (PlayerPrefs.GetString ("MenuHeliName", "Gunship") == "Gunship") {
			currentheli = Appache;
			Appache.SetActive (true);
		} else if (PlayerPrefs.GetString ("MenuHeliName", "Tiger") == "Tiger") {
			currentheli = Tiger;
			Tiger.SetActive (true);
		} else if (PlayerPrefs.GetString ("MenuHeliName", "Cobra") == "Cobra") {
			currentheli = Cobra;
			Cobra.SetActive (true);
		} else if (PlayerPrefs.GetString ("MenuHeliName", "havoc") == "havoc") {
			currentheli = Havoc;
			Havoc.SetActive (true);
		} else {
			currentheli = Mi17;
			Mi17.SetActive (true);
		}
		dollars.text = PlayerPrefs.GetInt ("cash", 0).ToString ();

		if (inappCashDialauge) {
			inappCashDialauge.SetActive (false);
		}
		// Hides the interstitial now and again half a second later. Invoke finds the method by its
		// string name, so renaming hide_int silently drops the delayed call.
		hide_int ();
		Invoke ("hide_int", .5f);
	}
	void hide_int ()
	{
		AdsManager.SharedObject ().HideAdmobInterstitial ();
	}

	// Update is called once per frame
	void Update ()
	{	
		
		// Rereads cash every frame, so a balance changed by any other script shows on the next
		// frame.
		dollars.text = PlayerPrefs.GetInt ("cash", 0).ToString ();
        
		// Escape closes the open dialog in this priority: settings, video, in-app cash. With none
		// of those open it toggles the quit dialog, so two presses open and then dismiss it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (SettingDialauge.activeSelf) {
				if (PlayerPrefs.GetInt ("sound", 1) == 1) {
					AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
				}
				SettingDialauge.SetActive (false);
				Menu.SetActive (true);
			} else if (Videodialog.activeSelf) {
				CloseVideoDialog ();
			} else if (inappCashDialauge.activeSelf) {
				inappCashDialauge.SetActive (false);
				Menu.SetActive (true);
			} else {
				Quit = !Quit;

				if (Quit) {
					quitdialog.SetActive (true);
					Menu.SetActive (false);
				} else {
					quitdialog.SetActive (false);
					Menu.SetActive (true);
				}
			}
		}
			
	}

	public void play ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}

		// Maps the showcase object name to HeliNum 1 to 5, and a name matching none leaves the
		// previously stored HeliNum in place. Store and Upgrade repeat the same mapping and must
		// be kept in step with it.
		if (currentheli.name == "Gunship") {
			PlayerPrefs.SetInt ("HeliNum", 1);
		} else if (currentheli.name == "Tiger") {
			PlayerPrefs.SetInt ("HeliNum", 2);
		} else if (currentheli.name == "Cobra") {
			PlayerPrefs.SetInt ("HeliNum", 3);
		} else if (currentheli.name == "havoc") {
			PlayerPrefs.SetInt ("HeliNum", 4);
		} else if (currentheli.name == "mi17showcase") {
			PlayerPrefs.SetInt ("HeliNum", 5);

		}
			
		Menu.SetActive (false);
		// Expects an object named SliderMgr carrying a sliderMgr component; Find returns null
		// otherwise.
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (8);
	}

	public void Store ()
	{
		if (showAds) {
		}
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}

		if (currentheli.name == "Gunship") {
			PlayerPrefs.SetInt ("HeliNum", 1);
		} else if (currentheli.name == "Tiger") {
			PlayerPrefs.SetInt ("HeliNum", 2);
		} else if (currentheli.name == "Cobra") {
			PlayerPrefs.SetInt ("HeliNum", 3);
		} else if (currentheli.name == "havoc") {
			PlayerPrefs.SetInt ("HeliNum", 4);
		} else if (currentheli.name == "mi17showcase") {
			PlayerPrefs.SetInt ("HeliNum", 5);
		}

		// Unlike play, Menu is left active here.
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (8);
	}

	public void Next ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}

		// Forward order is Gunship, Tiger, Cobra, havoc, mi17showcase, skipping any whose stat key
		// is not 1 and wrapping to Gunship. From Gunship with nothing unlocked, no branch matches
		// and the selection stays put. Example: on Tiger with Cobrastat 0 and Havocstat 1, the
		// Cobra test fails and the Havoc branch moves to Havoc.
		if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("tigerstat", 0) == 1) {	
			currentheli.SetActive (false);
			Tiger.SetActive (true);
			currentheli = Tiger;
		} else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("Cobrastat", 0) == 1) {
			currentheli.SetActive (false);
			Cobra.SetActive (true);
			currentheli = Cobra;
			
		} else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("Havocstat", 0) == 1) {
			currentheli.SetActive (false);
			Havoc.SetActive (true);
			currentheli = Havoc;
		} else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("Mi17stat", 0) == 1) {
			currentheli.SetActive (false);
			Mi17.SetActive (true);
			currentheli = Mi17;
		} else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt ("Cobrastat", 0) == 1) {
			print ("Preference: " + PlayerPrefs.GetInt ("Cobrastat", 0) + currentheli.name);
			currentheli.SetActive (false);
			Cobra.SetActive (true);
			currentheli = Cobra;
		} else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt ("Havocstat", 0) == 1) {
			currentheli.SetActive (false);
			Havoc.SetActive (true);
			currentheli = Havoc;
		} else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt ("Mi17stat", 0) == 1) {
			currentheli.SetActive (false);
			Mi17.SetActive (true);
			currentheli = Mi17;
		}else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt ("Mi17stat", 0)==0) {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		}else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt ("Havocstat", 0) == 1) {
			currentheli.SetActive (false);
			Havoc.SetActive (true);
			currentheli = Havoc;
		}  else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt ("Mi17stat", 0) == 1) {
			currentheli.SetActive (false);
			Mi17.SetActive (true);
			currentheli = Mi17;
		}else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt ("Mi17stat", 0)==0) {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		} else if (currentheli.name == "havoc" && PlayerPrefs.GetInt ("Mi17stat", 0) == 1) {
			currentheli.SetActive (false);
			Mi17.SetActive (true);
			currentheli = Mi17;
		}else if (currentheli.name == "havoc" && PlayerPrefs.GetInt ("Mi17stat", 0)==0) {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		}else if (currentheli.name == "mi17showcase") {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		}

		// Saved so Start can restore this helicopter on the next visit; of the stored names, only
		// the first four match Start's tests and mi17showcase falls through to Mi17 there.
		PlayerPrefs.SetString("MenuHeliName",currentheli.name);
	}

	public void Previous ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}

		// Backward order mirrors Next. From Gunship it wraps to the last unlocked of Mi17, Havoc,
		// Cobra, Tiger, in that order of checking. From any other helicopter it steps to the
		// nearest unlocked one before it, ending at Gunship. Example: on mi17showcase with
		// Havocstat 0 and Cobrastat 1, it moves to Cobra.
		if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("Mi17stat", 0) == 1) {
			currentheli.SetActive (false);
			Mi17.SetActive (true);
			currentheli = Mi17;
		} else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("Havocstat", 0) == 1) {
			currentheli.SetActive (false);
			Havoc.SetActive (true);
			currentheli = Havoc;
		} else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("Cobrastat", 0) == 1) {
			currentheli.SetActive (false);
			Cobra.SetActive (true);
			currentheli = Cobra;
		} else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt ("tigerstat", 0) == 1) {
			currentheli.SetActive (false);
			Tiger.SetActive (true);
			currentheli = Tiger;
		} else if (currentheli.name == "Tiger") {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		} else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt ("tigerstat", 0) == 1) {
			currentheli.SetActive (false);
			Tiger.SetActive (true);
			currentheli = Tiger;
		} else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt ("tigerstat", 0)==0) {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		} else if (currentheli.name == "havoc" && PlayerPrefs.GetInt ("Cobrastat", 0) == 1) {
			currentheli.SetActive (false);
			Cobra.SetActive (true);
			currentheli = Cobra;
		} else if (currentheli.name == "havoc" && PlayerPrefs.GetInt ("tigerstat", 0) == 1) {
			currentheli.SetActive (false);
			Tiger.SetActive (true);
			currentheli = Tiger;
		}  else if (currentheli.name == "havoc" && PlayerPrefs.GetInt ("tigerstat", 0)==0) {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		} else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt ("Havocstat", 0) == 1) {
			currentheli.SetActive (false);
			Havoc.SetActive (true);
			currentheli = Havoc;
		} else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt ("Cobrastat", 0) == 1) {
			currentheli.SetActive (false);
			Cobra.SetActive (true);
			currentheli = Cobra;
		} else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt ("tigerstat", 0) == 1) {
			currentheli.SetActive (false);
			Tiger.SetActive (true);
			currentheli = Tiger;
		}else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt ("tigerstat", 0) == 0) {
			currentheli.SetActive (false);
			Appache.SetActive (true);
			currentheli = Appache;
		}
		PlayerPrefs.SetString("MenuHeliName",currentheli.name);
	}

	public void Upgrade ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
		if (currentheli.name == "Gunship") {
			PlayerPrefs.SetInt ("HeliNum", 1);
		} else if (currentheli.name == "Tiger") {
			PlayerPrefs.SetInt ("HeliNum", 2);
		} else if (currentheli.name == "Cobra") {
			PlayerPrefs.SetInt ("HeliNum", 3);
		} else if (currentheli.name == "havoc") {
			PlayerPrefs.SetInt ("HeliNum", 4);
		} else if (currentheli.name == "mi17showcase") {
			PlayerPrefs.SetInt ("HeliNum", 5);
		}


		// Recorded in the static field before the load, since this object is gone once the upgrade
		// scene replaces the menu.
		PreviousScene = "MainMenu";
		Application.LoadLevelAsync("upgradescene");
	}

	public void Dissmissquit ()
	{
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
		// Clearing Quit keeps the flag matching the hidden dialog, so the next Escape opens it
		// again instead of closing it.
		Quit = false;
		quitdialog.SetActive (false);
		Menu.SetActive (true);
	}

	public void QuitApp ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
		Application.Quit ();
	}

	public void more ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}		
		Application.OpenURL ("https://studio.example/games");
	}

	public void share ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
		SocialNetworks.ShareURL ("Gunship Dogfight Conflict", "https://play.google.com/store/apps/details?id=com.gunship.dogfight.conflict.battle.game");
	}
	public void sound ()
	{
		// Flips the sound key between 1 and 0 and sets the global listener volume to match; the
		// background music source is enabled only on the way to on. A stored value other than 0 or
		// 1 changes nothing.
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			PlayerPrefs.SetInt ("sound", 0);
			soundButton.image.sprite = S_off;
			AudioListener.volume = 0;

		} else if (PlayerPrefs.GetInt ("sound", 1) == 0) {
			GameObject.Find ("Background Music").GetComponent<AudioSource> ().enabled = true;
			AudioListener.volume = 1;
			PlayerPrefs.SetInt ("sound", 1);
			soundButton.image.sprite = S_on;
			AudioListener.volume = 1;
		}
		// Tested after the flip, so the click sounds only when sound has just been turned on.
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
	}

	public void settings ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
		Menu.SetActive (false);
		SettingDialauge.SetActive (true);
	}

	public void back ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}
		SettingDialauge.SetActive (false);
		Menu.SetActive (true);
	}

	public void Calliberation ()
	{	
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			AudioSource.PlayClipAtPoint (click, new Vector3 (0, 0, 0));
		}

		// Flips manualcalib between 0 and 1 with S_off marking 1; any other stored value is left
		// alone.
		if (PlayerPrefs.GetInt ("manualcalib") == 0) {
			calliberationButton.image.sprite = S_off;
			PlayerPrefs.SetInt ("manualcalib", 1);
			print ("off");
		} else if (PlayerPrefs.GetInt ("manualcalib") == 1) {
			calliberationButton.image.sprite = S_on;
			PlayerPrefs.SetInt ("manualcalib", 0);
			print ("on");
		}

	}

	public void facebook ()
	{
		Application.OpenURL ("https://studio.example/social");
	}

	public void Rate ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gunship.dogfight.conflict.battle.game");
	}

	/// <summary>
	/// Each of these dialog methods swaps its panel with Menu, the same way Update's Escape
	/// handling closes them.
	/// </summary>
	public void ShowVideoDialog ()
	{
		Videodialog.SetActive (true);
		Menu.SetActive (false);
	}

	public void CloseVideoDialog ()
	{
		Videodialog.SetActive (false);
		Menu.SetActive (true);
	}

	public void inappCashDialogue ()
	{
		inappCashDialauge.SetActive (true);
		Menu.SetActive (false);
	}

	public void close_inappCashDialogue ()
	{
		inappCashDialauge.SetActive (false);
		Menu.SetActive (true);
	}
		
}
