// Stand-in for the Google Mobile Ads plugin for Unity: an interstitial driven by the stand-in client.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : IAdListener
    {
        private readonly DummyClient client;

        public InterstitialAd(string adUnitId)
        {
            client = new DummyClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public event EventHandler<EventArgs> AdLoaded;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public event EventHandler<EventArgs> AdClosed;

        /// <summary>
        /// AdLoaded fires before this returns, unlike the plugin, where it arrives later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        void IAdListener.FireAdLoaded()
        {
            if (AdLoaded != null)
            {
                AdLoaded(this, EventArgs.Empty);
            }
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            if (AdFailedToLoad != null)
            {
                AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
            }
        }

        void IAdListener.FireAdClosed()
        {
            if (AdClosed != null)
            {
                AdClosed(this, EventArgs.Empty);
            }
        }

        // The game listens to no other interstitial event.
        void IAdListener.FireAdOpened()
        {
        }

        void IAdListener.FireAdClosing()
        {
        }

        void IAdListener.FireAdLeftApplication()
        {
        }
    }
}
