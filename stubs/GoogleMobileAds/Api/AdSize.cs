// Stand-in for the Google Mobile Ads plugin for Unity: the size of a banner.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        // A smart banner spans the screen's width, so it has no fixed size.
        public static readonly AdSize SmartBanner = new AdSize();

        private AdSize()
        {
        }
    }
}
