// Stand-in for the OpenIAB plugin for Unity: what the player owns, here always nothing.
using System.Collections.Generic;

namespace OnePF
{
    public class Inventory
    {
        private readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

        public Purchase GetPurchase(string sku)
        {
            Purchase purchase;
            return sku != null && purchases.TryGetValue(sku, out purchase) ? purchase : null;
        }

        public override string ToString()
        {
            return "Inventory: " + (purchases.Count == 0 ? "no purchases" : string.Join(", ", purchases.Values));
        }
    }
}
