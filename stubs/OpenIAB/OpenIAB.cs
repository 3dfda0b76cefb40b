// Stand-in for the OpenIAB plugin for Unity: a store in which nothing is bought. Billing is
// supported, the inventory is empty, consuming fails and every purchase fails; events come at once.
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB
    {
        // Logical sku -> store name -> the store's own sku.
        private static readonly Dictionary<string, Dictionary<string, string>> skus =
            new Dictionary<string, Dictionary<string, string>>();

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            Dictionary<string, string> stores;
            if (!skus.TryGetValue(sku, out stores))
            {
                stores = new Dictionary<string, string>();
                skus[sku] = stores;
            }
            stores[storeName] = storeSku;
        }

        public static void init(Dictionary<string, string> options)
        {
            OpenIABEventManager.RaiseBillingSupported();
        }

        public static void queryInventory()
        {
            OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory());
        }

        public static void consumeProduct(Purchase purchase)
        {
            OpenIABEventManager.RaiseConsumePurchaseFailed(purchase == null
                ? "nothing to consume: no purchase given"
                : "nothing to consume: " + purchase + " was not bought");
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            OpenIABEventManager.RaisePurchaseFailed("purchase of " + sku + StoreSkus(sku) + " failed: nothing can be bought in this store");
        }

        // " (store: storeSku, ...)" for a mapped sku, else empty.
        private static string StoreSkus(string sku)
        {
            Dictionary<string, string> stores;
            if (sku == null || !skus.TryGetValue(sku, out stores))
            {
                return string.Empty;
            }
            var parts = new List<string>();
            foreach (KeyValuePair<string, string> store in stores)
            {
                parts.Add(store.Key + ": " + store.Value);
            }
            return " (" + string.Join(", ", parts) + ")";
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "google-play";
        public const string STORE_NOKIA = "nokia-store";
    }
}
