// Stand-in for the OpenIAB billing plug-in (OnePF): no store is reached. Its events arrive on a later frame,
// as from the store. Every purchase fails as unpaid; only a test's own call to TestOnlyPayNext makes the next
// one succeed. queryInventory reports what was bought and not yet consumed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKUS, VERIFY_ONLY_KNOWN }

    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Purchase
    {
        public string Sku;

        public override string ToString() { return "Purchase " + Sku; }
    }

    public class Inventory
    {
        internal readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

        public bool HasPurchase(string sku) { return sku != null && purchases.ContainsKey(sku); }
        public Purchase GetPurchase(string sku) { return HasPurchase(sku) ? purchases[sku] : null; }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
        internal static void QuerySucceeded(Inventory inventory) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory); }
        internal static void PurchaseSucceeded(Purchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
        internal static void PurchaseFailed(int errorCode, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(errorCode, message); }
        internal static void ConsumeSucceeded(Purchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
    }

    public static class OpenIAB
    {
        public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;

        static readonly Inventory inventory = new Inventory();
        static bool payNext;

        public static void TestOnlyPayNext() { payNext = true; }

        /// <summary>
        /// mapSku records nothing in this stub, unlike OpenIAB, which maps the sku to the store's
        /// own.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) { }

        /// <summary>
        /// The options are ignored, and billing is always reported supported on the next frame,
        /// where OpenIAB searches for a store and may report billing unsupported.
        /// </summary>
        public static void init(Options options) { Engine.Later(OpenIABEventManager.BillingSupported); }

        public static void purchaseProduct(string sku)
        {
            bool paid = payNext;
            payNext = false;
            Engine.Later(() =>
            {
                if (!paid)
                {
                    OpenIABEventManager.PurchaseFailed(BILLING_RESPONSE_RESULT_USER_CANCELED, "unpaid");
                    return;
                }
                Purchase purchase = new Purchase { Sku = sku };
                inventory.purchases[sku] = purchase;
                OpenIABEventManager.PurchaseSucceeded(purchase);
            });
        }

        public static void consumeProduct(Purchase purchase)
        {
            Engine.Later(() =>
            {
                inventory.purchases.Remove(purchase.Sku);
                OpenIABEventManager.ConsumeSucceeded(purchase);
            });
        }

        /// <summary>
        /// The skus argument is ignored: every bought and not yet consumed purchase comes back.
        /// </summary>
        public static void queryInventory(string[] skus) { Engine.Later(() => OpenIABEventManager.QuerySucceeded(inventory)); }
    }
}
