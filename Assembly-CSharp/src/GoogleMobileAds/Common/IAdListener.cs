using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface for listening to events fired by the native AdMob library.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Tells the listener that an ad has been loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Tells the listener that an ad failed to load.
        /// </summary>
        void FireAdFailedToLoad(String message);

        /// <summary>
        /// Tells the listener that an ad has been clicked.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Tells the listener that an ad is about to be closed.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Tells the listener that an ad has been closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Tells the listener that the user will be taken outside the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
