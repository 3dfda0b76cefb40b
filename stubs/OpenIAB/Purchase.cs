// Stand-in for the OpenIAB plugin for Unity: a purchase of one sku; this store never makes one.
namespace OnePF
{
    public class Purchase
    {
        private Purchase()
        {
        }
    }
}
