namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform hook that starts the ads SDK with the given app id.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize with the given app id.
        /// </summary>
        void Initialize(string appId);
    }
}
