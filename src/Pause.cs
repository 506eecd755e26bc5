/*
 * Runs the pause menu, game-over screen, mission-complete screen and in-app cash dialog for one
 * gameplay scene. Start resets the static flags p, Gameover and MissionComplete. Update turns them
 * each frame into HeliController._auto and SimpleRotation.shouldStop, and pause, unpause and the
 * cash dialog check them before freezing or resuming play. Freezing sets the time scale to zero
 * 0.4 s later through Timing, so every resume path must cancel that pending call before restoring
 * time. Mission completion works out and saves the new cash total, starting from the balance read
 * in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using System;

public class Pause : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so it refers to the most recently started Pause.
    /// </summary>
    public static Pause instance;

    public GameObject crossiar;
    public GameObject videoBoostDialog;
    /// <summary>
    /// These static flags outlive the scene and are shared with other scripts, which is why Start
    /// clears all three.
    /// </summary>
    public static bool p = false, Gameover = false, MissionComplete = false;
    public GameObject playControls;

    public GameObject TopBar;
    public GameObject PauseMenu;
    public GameObject GameOverDialog;
    public GameObject MissionCompdialog;
    public GameObject inappCashDialog;

    public AudioClip click;
    public AudioClip play_destroyTheTarget;
    public AudioClip play_missionComplete;
    public AudioClip play_missionFailed;


    public Text PauseTip;
    public Text gameOverTip;

    /// <summary>
    /// Static copy of the inspector value showAds, taken in Start.
    /// </summary>
    public static bool _showAds = true;
    public bool showAds = true;

    //mission stats
    public Text PreviousCashText;
    public Text DestructionCashText;
    public Text AmmoUsedText;
    public Text MissionRewardText;
    public Text TotalCashText;


    /// <summary>
    /// Holds the cash balance read in Awake before play starts; Missioncomplete subtracts it from
    /// the saved balance to get the cash earned by destruction.
    /// </summary>
    public int PreviousCash;
    public int DestructionCash;
    public int AmmoUsedCash;
    public int MissionRewardCash;
    public int TotalCash;

    /// <summary>
    /// Start overwrites this with six fixed tips, so values set in the inspector are discarded.
    /// </summary>
    public string[] Tips;

    public GameObject missedImage, more_levels_comming;

    /// <summary>
    /// Background music stays disabled while this component is enabled, and OnDisable turns it back
    /// on.
    /// </summary>
    private void OnEnable()
    {

        if (GameObject.Find("Background Music") != null)
        {
            GameObject.Find("Background Music").GetComponent<AudioSource>().enabled = false;
        }
    }

    private void OnDisable()
    {
        if (GameObject.Find("Background Music") != null)
        {
            GameObject.Find("Background Music").GetComponent<AudioSource>().enabled = true;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Snapshot taken before any cash is earned in this level.
        PreviousCash = PlayerPrefs.GetInt("cash", 0);
        AdsManager.SharedObject().HideBanner();
        AdsManager.SharedObject().HideAdmobInterstitial();

        // A missing "sound" key counts as on (default 1).
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 1;

        }

        else
        {
            AudioListener.volume = 0;
        }

    }

    void Start()
    {
        instance = this;

        gameObject.AddComponent<HideBlur>();
        _showAds = showAds;
        p = false;
        Gameover = false;
        MissionComplete = false;

        Tips = new string[6];
        Tips[0] = "TIP : Calliberate for better control";
        Tips[1] = "TIP : Use Guided missiles when required";
        Tips[2] = "TIP : Upgrade heli for deadly missions";
        Tips[3] = "TIP : Use ammo efficiently";
        Tips[4] = "TIP : Be aware of missile turrets.";
        Tips[5] = "TIP : Destroy turrets from safe distance";

        // The target announcement plays 1.5 s after start, and only when sound is on at that
        // moment.
        Invoke("destroy_theTarget", 1.5f);

        if (more_levels_comming)
        {
            more_levels_comming.SetActive(false);
        }
    }

    void destroy_theTarget()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(play_destroyTheTarget, new Vector3(0, 0, 0));
        }
    }

    // Update is called once per frame
    void Update()
    {

        // While p is set, autopilot is off and rotation stops. After mission complete the rotation
        // flag is left untouched, so it keeps whatever value it last had.
        if (p == true)
        {
            if (!MissionComplete)
            {
                SimpleRotation.shouldStop = true;
            }

            HeliController._auto = false;

        }
        else
        {
            HeliController._auto = true;

            if (!MissionComplete)
            {
                SimpleRotation.shouldStop = false;
            }

        }

        // Escape closes the cash dialog first. Otherwise it toggles pause, but only while neither
        // end-of-mission dialog is showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {


                if (inappCashDialog.activeSelf)
                {
                    close_inappCash_Dialogue();
                }
                else if (!MissionCompdialog.activeSelf && !GameOverDialog.activeSelf)
                {

                    if (p == true)
                    {

                        unpause();
                    }

                    else
                    {
                        if (p == false)
                        {
                            pause();
                        }
                    }
                }
        }
    }

    /// <summary>
    /// The crosshair is hidden and the click plays even when the guard below blocks the pause menu.
    /// </summary>
    public void pause()
    {
        crossiar.SetActive(false);

        if (_showAds)
        {
            Invoke("ads", 0.3f);
        }

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        if (PurchaseDialogs.purchaseDialogIsActive == false && Gameover == false && MissionComplete == false)
        {
            // Time keeps running for 0.4 s after p becomes true; Timing then sets the time scale
            // to zero.
            Invoke("Timing", 0.4f);
            p = true;
            GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
            AudioListener.pause = true;
            PauseMenu.SetActive(true);
            TopBar.SetActive(false);
            playControls.SetActive(false);
            // Integer Random.Range excludes the upper bound, so the index is 0 to Tips.Length - 1.
            PauseTip.text = Tips[UnityEngine.Random.Range(0, Tips.Length)];
        }
    }

    public void Timing()
    {
        // A zero time scale also stalls Invoke calls and WaitForSeconds, which both run on scaled
        // time.
        Time.timeScale = 0.000000f;

    }

    public void ads()
    {
        
    }

    public void unpause()
    {

        if (PurchaseDialogs.purchaseDialogIsActive == false && Gameover == false && MissionComplete == false)
        {
            crossiar.SetActive(true);
            if (_showAds)
            {
                AdsManager.SharedObject().HideBanner();
            }
            p = false;

            // Cancels a Timing call still pending from a pause less than 0.4 s ago; without this,
            // time would freeze again after resuming.
            CancelInvoke("Timing");

            Time.timeScale = 1.0f;

            GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = true;
             AudioListener.pause = false;

            PauseMenu.SetActive(false);
            TopBar.SetActive(true);
            playControls.SetActive(true);
        }

        // p is cleared even when the guard blocked the restore, so Update turns autopilot back on
        // in every case.
        p = false;
    }

    public void Resume()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }


        unpause();
        // Shows the crosshair even when unpause's guard skipped its own restore.
        crossiar.SetActive(true);
    }

    public void Menu()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        // Unpausing first restores the time scale. p is then set again so Update keeps autopilot
        // off while sliderMgr takes over.
        unpause();

        p = true;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            player.GetComponent<RadarSystem>().enabled = false;
        }
        // Hands 8 to the SliderMgr object's enableSlider. Restart and next pass other numbers the
        // same way.
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(8);
    }

    public void Restart()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        unpause();
        p = true;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            player.GetComponent<RadarSystem>().enabled = false;
        }

        PauseMenu.SetActive(false);
        GameOverDialog.SetActive(false);
        MissionCompdialog.SetActive(false);

        // Application.loadedLevel is the build index of the current scene, so this passes the
        // current level to enableSlider.
        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(Application.loadedLevel);
    }

    public void next()
    {
        // Each of the three named scenes maps to a fixed slider number: ChaseIt to 3, Two Enemies
        // to 4, Fast Motion to 5. Any other scene loads ChaseIt by name.
        if (Application.loadedLevelName == "ChaseIt")
        {
            GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(3);
        }

        else if (Application.loadedLevelName == "ChaseIt Two Enemies")
        {
            GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(4);
        }

        else if (Application.loadedLevelName == "ChaseIt Single Enemy Fast Motion")
        {
            GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(5);
        }

        else
        {
            Application.LoadLevel("ChaseIt");
        }

    }

    public void GameOver()
    {
        crossiar.SetActive(false);
        TopBar.SetActive(false);
        playControls.SetActive(false);

        // Setting Gameover makes pause, unpause and the cash dialog skip their freeze and restore
        // steps from here on.
        Gameover = true;
        gameOverTip.text = Tips[UnityEngine.Random.Range(0, Tips.Length)];
        // Starting a coroutine by string requires this name to match the method exactly.
        StartCoroutine("GameOverDialogActive");
        if (_showAds)
        {
            Invoke("ads", 0.3f);
            AdsManager.SharedObject().ShowBanner();
        }
    }

    public IEnumerator GameOverDialogActive()
    {
        // The 2 s wait runs in scaled time, so it only elapses while Time.timeScale is above zero.
        yield return new WaitForSeconds(2.0f);
        GameOverDialog.SetActive(true);

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(play_missionFailed, new Vector3(0, 0, 0));
        }
    }

    public void Missioncomplete()
    {
        crossiar.SetActive(false);

        if (more_levels_comming)
        {
            more_levels_comming.SetActive(true);
            more_levels_comming.GetComponent<Text>().text = "More Levels Are Comming Soon...";
        }

        if (_showAds)
        {
            AdsManager.SharedObject().ShowBanner();
            Invoke("ads", 0.3f);
        }

        TopBar.SetActive(false);
        playControls.SetActive(false);
        // From here, Update no longer changes SimpleRotation.shouldStop, and the pause guards are
        // closed.
        MissionComplete = true;
        StartCoroutine("showMissionComplete");

        PreviousCashText.text = PreviousCash.ToString()+" $";

        // The balance may have grown during play, so the growth counts as destruction cash.
        // Example: PreviousCash 10000 and a saved balance of 15000 give 5000.
        DestructionCash = PlayerPrefs.GetInt("cash",0) - PreviousCash;
        DestructionCashText.text = DestructionCash.ToString()+ " $";      

        AmmoUsedCash = GameObject.FindGameObjectWithTag("Player").GetComponent<AmmoUsedCost>().AmmoUsedPrice;
        AmmoUsedText.text = AmmoUsedCash.ToString()+ " $";

		// Integer Random.Range excludes the maximum, so the reward is 6000 to 7999.
		MissionRewardCash = UnityEngine.Random.Range (6000, 8000);
		MissionRewardText.text = MissionRewardCash.ToString () + " $";

        // PreviousCash + DestructionCash equals the current saved balance. Continuing the example
        // with 2000 ammo and a 7000 reward gives 10000 + 5000 - 2000 + 7000 = 20000.
        TotalCash = PreviousCash + DestructionCash - AmmoUsedCash + MissionRewardCash;

        // A negative total is saved as 0, but the label below still shows the unclamped value.
        if (TotalCash <= 0)
        {
            PlayerPrefs.SetInt("cash", 0);
        }

        else
            PlayerPrefs.SetInt("cash", TotalCash);

        TotalCashText.text = TotalCash.ToString()+" $";
    }

    public IEnumerator showMissionComplete()
    {
        yield return new WaitForSeconds(4.0f);
        // After the 4 s delay, setting p makes Update switch autopilot off before the dialog
        // appears.
        p = true;

        if (more_levels_comming)
        {
            more_levels_comming.SetActive(false);
        }

        MissionCompdialog.SetActive(true);

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(play_missionComplete, new Vector3(0, 0, 0));
        }
    }


    public void hideBoostVideoDialog()
    {
        videoBoostDialog.SetActive(false);
    }

    /// <summary>
    /// Freezes play the way pause does, but without setting p or opening PauseMenu. Update
    /// therefore keeps autopilot on while time is stopped.
    /// </summary>
    public void inappCash_dialogue()
    {
        inappCashDialog.SetActive(true);
        crossiar.SetActive(false);

        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        if (PurchaseDialogs.purchaseDialogIsActive == false && Gameover == false && MissionComplete == false)
        {
            Invoke("Timing", 0.4f);
            GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
            AudioListener.pause = true;
            TopBar.SetActive(false);
            playControls.SetActive(false);
        }
    }

    public void close_inappCash_Dialogue()
    {
        inappCashDialog.SetActive(false);

        // Mirrors unpause without touching PauseMenu, and cancels any pending Timing for the same
        // reason.
        if (PurchaseDialogs.purchaseDialogIsActive == false && Gameover == false && MissionComplete == false)
        {
            crossiar.SetActive(true);
            p = false;

            CancelInvoke("Timing");

            Time.timeScale = 1.0f;

            GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = true;
            AudioListener.pause = false;

            TopBar.SetActive(true);
            playControls.SetActive(true);
        }
    }

    /// <summary>
    /// Throttle for missed_imageEnable; delay_popUp re-arms it.
    /// </summary>
    bool is_showImage = true;
    /// <summary>
    /// Shows missedImage at most once every 6 s of scaled time, and only when it is currently
    /// inactive. It never hides the image itself.
    /// </summary>
    public void missed_imageEnable()
    {
        if (!is_showImage)
        {
            return;
        }

        if (missedImage && !missedImage.activeSelf)
        {
            is_showImage = false;
            missedImage.SetActive(true);
            Invoke("delay_popUp", 6f);
        }
        else
        {
            
        }
    }

    void delay_popUp()
    {
        is_showImage = true;
    }
}
