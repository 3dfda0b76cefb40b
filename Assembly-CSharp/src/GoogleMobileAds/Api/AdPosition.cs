namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an ad's position when displayed in iOS and Android. Each enum value
    /// corresponds to a native SmartBanner position constant.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values must match the native constants named beside them.
        /// </summary>
        Top = 0, // kGADAdSizePositionTop
        Bottom = 1, // kGADAdSizePositionBottom
    }
}
