// Stand-in for the Google Mobile Ads plugin for Unity: the client that would talk to the ad network.
// Every load succeeds at once; showing an interstitial opens and closes it at once.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private bool created;
        private bool loaded;

        public DummyClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public bool IsShowing { get; private set; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            created = true;
            IsShowing = false;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            created = true;
            loaded = false;
        }

        public void LoadAd(AdRequest request)
        {
            Created();
            loaded = true;
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
            Created();
            IsShowing = true;
        }

        public void HideBannerView()
        {
            Created();
            IsShowing = false;
        }

        public void DestroyBannerView()
        {
            created = false;
            IsShowing = false;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // Does nothing until an ad is loaded. The ad is spent before the listener hears of the close,
        // so a load started from AdClosed holds.
        public void ShowInterstitial()
        {
            Created();
            if (!loaded)
            {
                return;
            }
            loaded = false;
            listener.FireAdOpened();
            listener.FireAdClosing();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial()
        {
            created = false;
            loaded = false;
        }

        private void Created()
        {
            if (!created)
            {
                throw new InvalidOperationException("the ad was not created or was destroyed");
            }
        }
    }
}
