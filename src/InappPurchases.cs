/*
 * Sets up Google Play billing through OpenIAB and grants the purchased reward when the store
 * reports success. A purchase records its product id in Pid. The success handler matches Pid
 * against the configured ids, or in test mode against test_id and the static product_no chosen
 * beforehand, then adds cash, missiles or a speed boost and may turn ads off. Every success or
 * failure then queries inventory, and the inventory handler consumes the Pid purchase. The
 * handlers are attached in OnEnable and detached in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using OnePF;

public class InappPurchases : MonoBehaviour
{
    /// <summary>
    /// The only id mapped to the Google store and the only id queried for inventory.
    /// </summary>
    private const string SKU = "sku";

    public string purchase_cash;
    public string purchase_cash_bundle1;
    public string purchase_cash_bundle2;

    public string purchase_missile3;
    public string purchase_missile5;
    public string purchase_missile10;

    public string purchase_speed_booster;

    public Text dollars;

    // ====================================================================== //
    // variables

    string Pid;

    string PublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    /// <summary>
    /// Set in Start, so the last instance to start is the one other code reaches.
    /// </summary>
    public static InappPurchases instance = null;

    private Inventory _inventory;

    /// <summary>
    /// Product selected before a test purchase: 0 for none, 1 to 7 matching the cases in the
    /// success handler; reset to 0 after any success or failure.
    /// </summary>
    public static int product_no;

    /// <summary>
    /// When set, Purchase swaps any id for test_id so the reward comes from product_no.
    /// </summary>
    public static bool is_inappTest;

    string test_id = "android.test.purchased";

    // ====================================================================== //
    // setup callbacks

    void OnEnable()
    {
        // Subscribing here and removing the same handlers in OnDisable keeps each event from
        // calling this object twice or after it is disabled.
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    // ====================================================================== //
    // init
    void Start()
    {


        instance = this;

        product_no = 0;

        OpenIAB.mapSku(SKU, OpenIAB_Android.STORE_GOOGLE, SKU);

        Options options = new Options();
        options.checkInventoryTimeoutMs = 20000;
        options.discoveryTimeoutMs = 10000;
        // Inventory is not checked at init; it is queried only after a purchase result, through
        // query.
        options.checkInventory = false;
        options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        // prefered store name
        options.prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
        // available stores (google play is here because it was mapped,
        // other stores will be ignored)
        options.availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
        options.storeKeys = new Dictionary<string, string>
        {
            {OpenIAB_Android.STORE_GOOGLE, PublicKey}
        };
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        // Init reports back through billingSupportedEvent or billingNotSupportedEvent.
        OpenIAB.init(options);
    }

    // ====================================================================== //
    // Purchases

    public void Purchase_test(string sku, int p_no)
    {
        // Set before purchasing so the success handler can read it when Pid is test_id.
        product_no = p_no;
        OpenIAB.purchaseProduct(sku);
        Pid = sku;
    }

    /// <summary>
    /// These setters only choose product_no; the purchase itself goes through Purchase or
    /// Purchase_test, and the number counts only when Pid equals test_id.
    /// </summary>
    public void purchase_cash_no()
    {
        product_no = 1;
       
    }

    public void purchase_cash_bundle1_no()
    {
        product_no = 2;
       
    }

    public void purchase_cash_bundle2_no()
    {
        product_no = 3;
        
    }

    public void purchase_missile3_no()
    {
        product_no = 4;
      
    }

    public void purchase_missile5_no()
    {
        product_no = 5;
      
    }

    public void purchase_missile10_no()
    {
        product_no = 6;
     
    }

    public void purchase_speed_booster_no()
    {
        product_no = 7;
      

    }

    

	/// <summary>
	/// Example: in test mode, purchase_missile5_no then Purchase(purchase_missile5) buys test_id,
	/// and the handler's case 5 grants 5 missiles.
	/// </summary>
	public void Purchase(string sku) {

        if (is_inappTest)
        {
            sku = test_id;
        }
             
        OpenIAB.purchaseProduct(sku);
        // Recorded for the success handler and for the consume step after the next inventory
        // query.
        Pid = sku;
	}

	public void Consume(string sku)
	{
		// Does nothing until an inventory has been received, or when that inventory lacks the
		// purchase.
		if (_inventory != null && _inventory.HasPurchase(sku))
        {
            OpenIAB.consumeProduct(_inventory.GetPurchase(sku));
		}
	}

	// ====================================================================== //
	// callbacks

	private void billingSupportedEvent()
	{
	}

	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	private void queryInventorySucceededEvent(Inventory inventory)
	{
		// A null inventory keeps the previously cached one.
		if (inventory != null)
		{
			_inventory = inventory;
		}

		// Consumes the last purchase recorded in Pid, if the inventory holds it.
		Consume(Pid);
	}

	private void queryInventoryFailedEvent(string error)
	{
        // Retries the query on each failure.
        query();
    }

	private void purchaseSucceededEvent(Purchase purchase)
    {

        // Test purchases all share test_id, so product_no picks the reward; the cases give the
        // same rewards as the matching live branches below.
        if (Pid == test_id)
        {
                var thisProduct = product_no;

                switch (thisProduct)
                {
                    case 1:
                        // Adds 50000 to the saved cash total and saves at once, then refreshes the
                        // on-screen total if dollars is assigned.
                        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 50000);
                        PlayerPrefs.Save();

                        if (dollars)
                            dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

                        // Levels 2 to 5 are where this handler closes the cash dialog through
                        // Pause.instance.
                        if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
                        {
                            Pause.instance.close_inappCash_Dialogue();
                        }
                        break;
                    case 2:
                        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 150000);
                        PlayerPrefs.Save();

                        if (dollars)
                            dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

                        if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
                        {
                            Pause.instance.close_inappCash_Dialogue();
                        }
                        break;
                    case 3:
                        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 250000);
                        PlayerPrefs.Save();

                        if (dollars)
                            dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

                        // The largest cash bundle also sets the Ads Removed flag and hides the
                        // current ads.
                        PlayerPrefs.SetInt("Ads Removed", 1);

                        if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
                        {
                            Pause.instance.close_inappCash_Dialogue();
                        }

                        disaBle_ads();
                        break;
                    case 4:
                        // Cases 4 to 6 add that many missiles and refresh the launcher's slider if
                        // one exists; 5 and 6 also remove ads.
                        WeaponLauncher._adMissile(3);

                        if (WeaponLauncher.instance != null)
                            WeaponLauncher.instance.refill_Missile_slider();

                            break;
                    case 5:
                        WeaponLauncher._adMissile(5);

                        PlayerPrefs.SetInt("Ads Removed", 1);

                        if (WeaponLauncher.instance != null)
                            WeaponLauncher.instance.refill_Missile_slider();

                        disaBle_ads();
                        break;
                    case 6:
                        WeaponLauncher._adMissile(10);

                        PlayerPrefs.SetInt("Ads Removed", 1);

                        if (WeaponLauncher.instance != null)
                            WeaponLauncher.instance.refill_Missile_slider();

                        disaBle_ads();
                        break;
                    case 7:
                        SpeedBooster._fullBoost();
                        break;
                    default:
                        break;
                }
                      
            
        }
        else if (Pid == purchase_cash)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 50000);
            PlayerPrefs.Save();

            if (dollars)
                dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

            if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
            {
                Pause.instance.close_inappCash_Dialogue();
            }
        }
        else if (Pid == purchase_cash_bundle1)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 150000);
            PlayerPrefs.Save();

            if (dollars)
                dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

            if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
            {
                Pause.instance.close_inappCash_Dialogue();
            }
        }
        else if (Pid == purchase_cash_bundle2)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 250000);
            PlayerPrefs.Save();

            if (dollars)
                dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

            PlayerPrefs.SetInt("Ads Removed", 1);

            if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5)
            {
                Pause.instance.close_inappCash_Dialogue();
            }

            disaBle_ads();
        }
        else if (Pid == purchase_speed_booster)
        {
            SpeedBooster._fullBoost();
        }
        else if (Pid == purchase_missile3)
        {
            WeaponLauncher._adMissile(3);

            if(WeaponLauncher.instance != null)
            WeaponLauncher.instance.refill_Missile_slider();
        }
        else if (Pid == purchase_missile5)
        {
            WeaponLauncher._adMissile(5);

            PlayerPrefs.SetInt("Ads Removed", 1);

            if (WeaponLauncher.instance != null)
                WeaponLauncher.instance.refill_Missile_slider();

            disaBle_ads();
        }
        else if (Pid == purchase_missile10)
        {
            WeaponLauncher._adMissile(10);

            PlayerPrefs.SetInt("Ads Removed", 1);

            if (WeaponLauncher.instance != null)
                WeaponLauncher.instance.refill_Missile_slider();

            disaBle_ads();
        }

        // Querying here leads to queryInventorySucceededEvent, which consumes the purchase just
        // granted.
        query();

        product_no = 0;
	}

	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
        // Resetting and querying also lets a Pid still in the inventory be consumed through the
        // inventory handler.
        product_no = 0;

        query();
	}

    /// <summary>
    /// Hides the banner and both interstitial types through the shared AdsManager.
    /// </summary>
    void disaBle_ads()
    {
        AdsManager.SharedObject().HideBanner();
        AdsManager.SharedObject().HideAdmobInterstitial();
        AdsManager.SharedObject().HideHeyzapInterstitial();
    }

	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);

        // Re-queries, so the inventory handler tries the consume again.
        query();
	}

    public void query()
    {
        // Only the SKU constant is requested, not the configured product ids.
        string[] skus = { SKU };
        OpenIAB.queryInventory(skus);
    }
}
