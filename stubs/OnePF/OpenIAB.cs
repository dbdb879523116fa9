// Stand-in for the OpenIAB billing plugin: the store answers unpaid. Only a test's own call of
// TestSetPaid or TestAddOwned makes it answer paid or hold an owned purchase.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING }

    public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Options
    {
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Purchase
    {
        public string Sku { get; internal set; }

        public override string ToString() => "Purchase " + Sku;
    }

    public class Inventory
    {
        readonly Dictionary<string, Purchase> purchases;

        internal Inventory(Dictionary<string, Purchase> owned) { purchases = new Dictionary<string, Purchase>(owned); }

        public Purchase GetPurchase(string sku) => purchases.TryGetValue(sku, out var p) ? p : null;

        public override string ToString() => "Inventory [" + string.Join(", ", purchases.Keys) + "]";
    }

    public static class OpenIABEventManager
    {
        // Billing, queries and consuming never fail here, so their failure events keep no handlers.
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent { add { } remove { } }
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent { add { } remove { } }
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent { add { } remove { } }

        internal static void BillingSupported() => billingSupportedEvent?.Invoke();
        internal static void QueryInventorySucceeded(Inventory inventory) => queryInventorySucceededEvent?.Invoke(inventory);
        internal static void PurchaseSucceeded(Purchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
        internal static void PurchaseFailed(int errorCode, string message) => purchaseFailedEvent?.Invoke(errorCode, message);
        internal static void ConsumePurchaseSucceeded(Purchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);

        internal static void Reset()
        {
            billingSupportedEvent = null;
            queryInventorySucceededEvent = null;
            purchaseSucceededEvent = null;
            purchaseFailedEvent = null;
            consumePurchaseSucceededEvent = null;
        }
    }

    public static class OpenIAB
    {
        static readonly Dictionary<string, Purchase> owned = new Dictionary<string, Purchase>();
        static bool paid;

        /// <summary>For tests only: whether the store takes the payments that follow.</summary>
        public static void TestSetPaid(bool value) => paid = value;

        /// <summary>For tests only: a purchase the player already owns.</summary>
        public static void TestAddOwned(string sku) => owned[sku] = new Purchase { Sku = sku };

        // The game maps each SKU to itself, so there is nothing to translate.
        public static void mapSku(string sku, string storeName, string storeSku) { }

        /// <summary>
        /// Billing is reported supported within this call, whatever the options hold, where the
        /// plugin's answer arrives later from the store.
        /// </summary>
        public static void init(Options options) => OpenIABEventManager.BillingSupported();

        public static void queryInventory(string[] skus) => OpenIABEventManager.QueryInventorySucceeded(new Inventory(owned));

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!paid)
            {
                Console.WriteLine("[OpenIAB] " + sku + ": not paid");
                OpenIABEventManager.PurchaseFailed(1, "not paid");
                return;
            }
            // The developer payload is dropped, and the purchase carries only its SKU.
            var purchase = owned[sku] = new Purchase { Sku = sku };
            Console.WriteLine("[OpenIAB] " + sku + ": paid");
            OpenIABEventManager.PurchaseSucceeded(purchase);
        }

        public static void consumeProduct(Purchase purchase)
        {
            owned.Remove(purchase.Sku);
            OpenIABEventManager.ConsumePurchaseSucceeded(purchase);
        }

        internal static void Reset()
        {
            owned.Clear();
            paid = false;
            OpenIABEventManager.Reset();
        }
    }
}
