using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client behind an interstitial. LoadAd returns nothing, so check IsLoaded or wait
    /// for OnAdLoaded before calling ShowInterstitial.
    /// </summary>
    public interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Requests for ad from GAD SDK.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if interstitial has loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
