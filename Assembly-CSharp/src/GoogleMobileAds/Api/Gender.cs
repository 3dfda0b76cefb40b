namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the user's gender in AdRequest.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Numeric values are passed on with the ad request, so keep them stable.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
