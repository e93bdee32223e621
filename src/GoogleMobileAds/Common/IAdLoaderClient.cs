using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Loaded custom template ads arrive through OnCustomNativeTemplateAdLoaded and failures
    /// through OnAdFailedToLoad. LoadAd itself returns nothing.
    /// </summary>
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Requests for ad from GAD SDK.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
