// Stand-in for the OpenIAB plugin for Unity: what the player owns, here always nothing.
namespace OnePF
{
    public class Inventory
    {
        public Purchase GetPurchase(string sku)
        {
            return null;
        }

        public override string ToString()
        {
            return "Inventory: no purchases";
        }
    }
}
