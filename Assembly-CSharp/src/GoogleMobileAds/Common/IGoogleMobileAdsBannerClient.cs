using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Represents the client interface for calling methods related to a Google Mobile Ads
    /// banner view.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Must be called before LoadAd, show or hide.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        /// <summary>
        /// After this the view must be created again before further use.
        /// </summary>
        void DestroyBannerView();
    }
}
