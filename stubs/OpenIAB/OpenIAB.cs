// Stand-in for the OpenIAB plugin for Unity: a store in which nothing is bought. Billing is
// supported, the inventory is empty, consuming fails and every purchase fails; events come at once.
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB
    {
        // The store's own skus only matter to a store that sells.
        public static void mapSku(string sku, string storeName, string storeSku)
        {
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
            OpenIABEventManager.RaiseConsumePurchaseFailed("nothing to consume: no purchase given");
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            OpenIABEventManager.RaisePurchaseFailed("purchase of " + sku + " failed: nothing can be bought in this store");
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "google-play";
        public const string STORE_NOKIA = "nokia-store";
    }
}
