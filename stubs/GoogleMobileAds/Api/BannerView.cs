// Stand-in for the Google Mobile Ads plugin for Unity: a banner driven by the stand-in client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class BannerView : IAdListener
    {
        private readonly DummyClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new DummyClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }

        // The game listens to no banner event.
        void IAdListener.FireAdLoaded()
        {
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
        }

        void IAdListener.FireAdOpened()
        {
        }

        void IAdListener.FireAdClosing()
        {
        }

        void IAdListener.FireAdClosed()
        {
        }

        void IAdListener.FireAdLeftApplication()
        {
        }
    }
}
