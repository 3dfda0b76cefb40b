// Stand-in for the OpenIAB plugin for Unity: a purchase of one sku.
namespace OnePF
{
    public class Purchase
    {
        private readonly string sku;

        internal Purchase(string sku)
        {
            this.sku = sku;
        }

        public override string ToString()
        {
            return "Purchase: " + sku;
        }
    }
}
