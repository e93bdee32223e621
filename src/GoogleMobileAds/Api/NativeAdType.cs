namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This describes the type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This denotes a custom native template ad.
        /// </summary>
        CustomTemplate
    };
}
