/*
 * Drives the helicopter store screen: on start it shows the helicopter saved under HeliNum, with
 * stats read from PlayerPrefs, and then lets the player browse showcase models, buy them with the
 * saved cash balance, pick one to fly or open the upgrade scene. ChangeHeli swaps the active model
 * and sets the price, stat texts and purchase button sprite, and enter later reads that sprite to
 * choose between selecting and buying. Ownership is kept as per-helicopter "stat" flags in
 * PlayerPrefs, and the chosen helicopter as HeliNum from 1 to 5. Escape and back hand control to
 * the sliderMgr on the SliderMgr object, and small dialogs for rating, video ads and in-app cash
 * are toggled here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StoreController2 : MonoBehaviour
{

    public bool showAds;
    public GameObject panel;
    /// <summary>
    /// The showcase model now visible. The selection branches match on its GameObject name, so
    /// scene objects must be named exactly Gunship, Tiger, Cobra, havoc or mi17showcase to be
    /// recognised.
    /// </summary>
    GameObject CurrentHeli;
    public Text text;
    public Text DollarText;
    public Text Price;
    /// <summary>
    /// Price label's original text, captured once in Start; every later price is appended to this
    /// copy, so the prefix is never repeated.
    /// </summary>
    string tex;
    public GameObject Appache;
    public GameObject Tiger;
    public GameObject Cobra;
    public GameObject Havoc;
    public GameObject Mi17;
    public Text Life;
    public Text Speed;
    public Text MissileCpacity;
    public Button purchse;
    public Sprite play;
    /// <summary>
    /// Sprite meaning "not owned, buy"; the play sprite means owned, and enter compares the
    /// button's sprite with play to decide what a press does.
    /// </summary>
    public Sprite Purchs;
    public Button Upgrade;
    public GameObject PriceTag;
    public GameObject CommingSoon;
    public AudioClip click;
    public GameObject RateUs;
    /// <summary>
    /// Static, so it keeps its value across scene loads within one run and limits the rate prompt
    /// to once per run.
    /// </summary>
    public static bool RateShown;
    public GameObject Videodialog;
    public GameObject inappCashDialog;
    /// <summary>
    /// When set in the inspector, Start marks the four purchasable helicopters as owned.
    /// </summary>
    public bool unlockAllHelis;
    /// <summary>
    /// Holds the store that ran Start most recently.
    /// </summary>
    public static StoreController2 instance;

    void Awake()
    {
        // The banner is requested only when showAds is ticked on this component.
        if (showAds == true)
        {
            AdsManager.SharedObject().ShowBanner();
        }
        // A missing "sound" key reads as 1, so sound is on by default; every click sound below
        // uses the same check.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioListener.volume = 1; //On
        }
        else {
            AudioListener.volume = 0; //Off
        }
    }
    // Use this for initialization
    void Start()
    {

        instance = this;
        // Writes the ownership flags permanently, so they stay set in PlayerPrefs even after this
        // option is turned off.
        if (unlockAllHelis)
        {
            PlayerPrefs.SetInt("tigerstat", 1);
            PlayerPrefs.SetInt("Cobrastat", 1);
            PlayerPrefs.SetInt("Havocstat", 1);
            PlayerPrefs.SetInt("Mi17stat", 1);
        }
        // Caches the video module when the store opens, before ShowVideoAd can be called.
        LoadVideoAd();
        // The prompt needs three things: never rated, MissionCompleteController.PlayRateChk set,
        // and not yet shown this run.
        if (PlayerPrefs.GetInt("Rated", 0) == 0)
        {
            if (MissionCompleteController.PlayRateChk == true) // Show rate us now
            {
                if (RateShown == false)
                {
                    RateUs.SetActive(true);
                    RateShown = true;

                }
            }
        }
        ///// set texts to heli infos
        int CurrentHeliNum = PlayerPrefs.GetInt("HeliNum", 1);
        //// selecting the last heli we selected
        if (CurrentHeliNum == 1)
        {
            // HeliNum 1 needs no purchase, so its price tag is hidden. Its stats default to 600
            // life, 60% speed and 4 missiles until upgrades store other values.
            CurrentHeli = Appache;
            tex = Price.text;
            Price.text = tex + string.Empty;
            Life.text = "Life = " + PlayerPrefs.GetInt("AppcheHP", 600).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("AppcheTopSpeed", 60).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("AppcheMissleCapacity", 4).ToString();
            PriceTag.SetActive(false);
        }
        else if (CurrentHeliNum == 2)
        {
            CurrentHeli = Tiger;
            tex = Price.text;
            Price.text = tex + "220000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("TigerHP", 700).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("TigerTopSpeed", 65).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("TigerMissleCapacity", 6).ToString();
        }
        else if (CurrentHeliNum == 3)
        {
            CurrentHeli = Cobra;
            tex = Price.text;
            Price.text = tex + "300000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("CobraHP", 700).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("CobraTopSpeed", 70).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("CobraMissleCapacity", 9).ToString();
        }
        else if (CurrentHeliNum == 4)
        {
            CurrentHeli = Havoc;
            tex = Price.text;
            Price.text = tex + "400000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("HavocHP", 1000).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("HavocTopSpeed", 80).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("HavocMissleCapacity", 13).ToString();
        }
        else if (CurrentHeliNum == 5)
        {
            CurrentHeli = Mi17;
            tex = Price.text;
            Price.text = tex + "400000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("Mi17HP", 600).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("Mi17TopSpeed", 40).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("Mi17MissleCapacity", 16).ToString();
        }
        // Only HeliNum values 1 to 5 assign CurrentHeli, so this line needs the saved value to be
        // in that range.
        CurrentHeli.SetActive(true);

        DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString();
        ////// set the button for the current heli
        purchse.image.sprite = play;
        // The saved helicopter is always one the player can fly, so the button starts as play and
        // Upgrade is shown.
        Upgrade.gameObject.SetActive(true);
        // The in-app dialog is optional here, so it is hidden only if assigned.
        if (inappCashDialog)
        {
            inappCashDialog.SetActive(false);
        }

    }
    /////Disable HardwareButton
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
            }
            // Escape closes the top layer first: the video dialog, then the in-app cash dialog,
            // and only otherwise returns the slider to panel 1.
            if (Videodialog.activeSelf)
            {
                CloseVideoDialog();
            }
            else if (inappCashDialog.activeSelf)
            {
                closeinppCash_Dialogue();
            }
            else
            {
                GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
            }
        }
        // Refreshed every frame from PlayerPrefs, so any change to the saved cash shows on the
        // next frame.
        DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString();
    }

    public void unity_video_ad()
    {

        AdsManager.SharedObject().ShowUnityADS();
    }

    public void back()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }

        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
    }

    /// <summary>
    /// Called with the model to show. It hides the previous model, clears the message and resets
    /// the UI to the "not owned" state (buy sprite, no Upgrade, price tag on); each name branch
    /// then re-enables play and Upgrade when that helicopter's stat flag is 1.
    /// </summary>
    public void ChangeHeli(GameObject Heli)
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        CurrentHeli.SetActive(false);
        Heli.SetActive(true);
        CurrentHeli = Heli;
        DisableText();
        purchse.image.sprite = Purchs;
        Upgrade.gameObject.SetActive(false);
        purchse.gameObject.SetActive(true);
        PriceTag.SetActive(true);
        if (CurrentHeli.name == "Tiger")
        {
            CommingSoon.SetActive(false);
            Price.text = tex + "220000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("TigerHP", 700).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("TigerTopSpeed", 65).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("TigerMissleCapacity", 6).ToString();
            if (PlayerPrefs.GetInt("tigerstat", 0) == 1)
            {
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }

        }
        else if (CurrentHeli.name == "Gunship")
        {
            // Gunship is always owned, so it gets play and Upgrade without a flag check, and its
            // price tag is hidden.
            CommingSoon.SetActive(false);

            Price.text = tex + string.Empty;
            purchse.image.sprite = play;
            Upgrade.gameObject.SetActive(true);
            Life.text = "Life = " + PlayerPrefs.GetInt("AppcheHP", 600).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("AppcheTopSpeed", 60).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("AppcheMissleCapacity", 4).ToString();
            PriceTag.SetActive(false);
        }
        else if (CurrentHeli.name == "Cobra")
        {
            CommingSoon.SetActive(false);

            Price.text = tex + "300000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("CobraHP", 700).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("CobraTopSpeed", 70).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("CobraMissleCapacity", 9).ToString();
            if (PlayerPrefs.GetInt("Cobrastat", 0) == 1)
            {
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }
        }
        else if (CurrentHeli.name == "havoc")
        {
            CommingSoon.SetActive(false);

            Price.text = tex + "400000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("HavocHP", 1000).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("HavocTopSpeed", 80).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("HavocMissleCapacity", 13).ToString();
            if (PlayerPrefs.GetInt("Havocstat", 0) == 1)
            {
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);

            }
        }
        else if (CurrentHeli.name == "mi17showcase")
        {
            CommingSoon.SetActive(false);

            Price.text = tex + "400000$";
            Life.text = "Life = " + PlayerPrefs.GetInt("Mi17HP", 600).ToString();
            Speed.text = "speed = " + PlayerPrefs.GetInt("Mi17TopSpeed", 40).ToString() + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("Mi17MissleCapacity", 16).ToString();
            if (PlayerPrefs.GetInt("Mi17stat", 0) == 1)
            {
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }
        }
        else if (CurrentHeli.name == "Text")
        {
            // An object named "Text" blanks every label and hides all buttons and the price tag.
            Price.text = string.Empty;
            Life.text = string.Empty;
            Speed.text = string.Empty;
            MissileCpacity.text = string.Empty;
            Upgrade.gameObject.SetActive(false);
            purchse.gameObject.SetActive(false);
            PriceTag.SetActive(false);
        }
        else
        {
            // Any other name is treated as unreleased: price 500000$+, stats n/a, buttons hidden,
            // and only the coming-soon object shown.
            Price.text = tex + "500000$+";
            Life.text = "Life = n/a";
            Speed.text = "speed = n/a";
            MissileCpacity.text = "Missiles = n/a";
            Upgrade.gameObject.SetActive(false);
            purchse.gameObject.SetActive(false);
            PriceTag.SetActive(false);
            CommingSoon.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the shown helicopter if the saved cash is strictly greater than its price, so exactly
    /// 220000 for the Tiger is refused. On success the flag is set, the price subtracted (250000
    /// leaves 30000) and the button switched to play. Each message is cleared 3 seconds later.
    /// </summary>
    public void BuyHeli()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (CurrentHeli.name == "Gunship")
        {
            text.text = "You already have this helicopter";
            // Invoke looks DisableText up by its name string, so renaming that method stops the
            // message from clearing.
            Invoke("DisableText", 3);
        }
        else if (CurrentHeli.name == "Tiger")
        {
            if (PlayerPrefs.GetInt("tigerstat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 220000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("tigerstat", 1);
                Invoke("DisableText", 3);
                // Cash is read again at subtraction time and the label refreshed at once rather
                // than waiting for Update.
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 220000);
                DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString();
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);

            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3);
            }
        }
        else if (CurrentHeli.name == "Cobra")
        {
            if (PlayerPrefs.GetInt("Cobrastat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 300000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("Cobrastat", 1);
                Invoke("DisableText", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 300000);
                DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString();
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);

            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3);
            }
        }
        else if (CurrentHeli.name == "havoc")
        {
            if (PlayerPrefs.GetInt("Havocstat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 400000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("Havocstat", 1);
                Invoke("DisableText", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 400000);
                DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString();
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);

            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3);
            }
        }
        else if (CurrentHeli.name == "mi17showcase")
        {
            if (PlayerPrefs.GetInt("Mi17stat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 400000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("Mi17stat", 1);
                Invoke("DisableText", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 400000);
                DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString();
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);

            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3);
            }
        }
        else
        {
            // Names with no purchase branch, including unreleased models, only show this message.
            text.text = "cant get this in beginner level";
            Invoke("DisableText", 3);
        }
    }

    /// <summary>
    /// Target of the delayed Invoke calls; clears the status message.
    /// </summary>
    void DisableText()
    {
        text.text = string.Empty;
    }

    /// <summary>
    /// Handler for the main button: selects the shown helicopter when it is owned, otherwise tries
    /// to buy it.
    /// </summary>
    public void enter()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        // The button's sprite acts as the ownership state set by Start, ChangeHeli and BuyHeli.
        if (purchse.image.sprite == play)
        {
            if (CurrentHeli.name == "Gunship")
            {
                PlayerPrefs.SetInt("HeliNum", 1);
            }
            else if (CurrentHeli.name == "Tiger")
            {
                PlayerPrefs.SetInt("HeliNum", 2);
            }
            else if (CurrentHeli.name == "Cobra")
            {
                PlayerPrefs.SetInt("HeliNum", 3);
            }
            else if (CurrentHeli.name == "havoc")
            {
                PlayerPrefs.SetInt("HeliNum", 4);
            }
            else if (CurrentHeli.name == "mi17showcase")
            {
                PlayerPrefs.SetInt("HeliNum", 5);
            }
            // HeliNum is saved before the panel closes and the slider moves to panel 6; an
            // unmatched name leaves the previous HeliNum in place.
            panel.SetActive(false);
            GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(6);
        }
        else
        {
            BuyHeli();
        }
    }

    /// <summary>
    /// Saves the shown helicopter as HeliNum and records "store2" in
    /// MainMenuController.PreviousScene before loading the upgrade scene.
    /// </summary>
    public void Upgrde()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (CurrentHeli.name == "Gunship")    // Appache 
        {
            PlayerPrefs.SetInt("HeliNum", 1);
        }
        else if (CurrentHeli.name == "Tiger")
        {
            PlayerPrefs.SetInt("HeliNum", 2);
        }
        else if (CurrentHeli.name == "Cobra")
        {
            PlayerPrefs.SetInt("HeliNum", 3);
        }
        else if (CurrentHeli.name == "havoc")
        {
            PlayerPrefs.SetInt("HeliNum", 4);
        }
        else if (CurrentHeli.name == "mi17showcase")
        {
            PlayerPrefs.SetInt("HeliNum", 5);
        }

        MainMenuController.PreviousScene = "store2";

        SceneManager.LoadScene("upgradescene");
    }

    /// <summary>
    /// Opens the listing link, stores Rated = 1 so Start never shows the prompt again, then hides
    /// the prompt.
    /// </summary>
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunship.heli.warfare");
        PlayerPrefs.SetInt("Rated", 1);
        DissmisRate();
    }

    public void DissmisRate()
    {
        RateUs.SetActive(false);
    }

    public void ShowVideoDialog()
    {
        Videodialog.SetActive(true);
    }

    public void CloseVideoDialog()
    {
        Videodialog.SetActive(false);
    }

    /// <summary>
    /// Asks AppTrackerAndroid to cache its video module ahead of showing it.
    /// </summary>
    public void LoadVideoAd()
    {
        AppTrackerAndroid.loadModuleToCache("video");
    }

    public void ShowVideoAd()
    {
        AdsManager.SharedObject().ShowLeadboltVideoAd();
    }

    /// <summary>
    /// Shows the in-app cash dialog; escape or closeinppCash_Dialogue hides it.
    /// </summary>
    public void inappCash_Dialog()
    {
        inappCashDialog.SetActive(true);
    }

    public void closeinppCash_Dialogue()
    {
        inappCashDialog.SetActive(false);
    }
}
