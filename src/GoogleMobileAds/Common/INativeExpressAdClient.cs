using GoogleMobileAds.Api;
using System;
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same events and lifecycle as IBannerClient, for a native express view. It is likewise placed
    /// by an AdPosition anchor or by x, y coordinates, and load outcomes come only through the
    /// events.
    /// </summary>
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a NativeExpressAdView.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a NativeExpressAdView.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Requests for ad from GAD SDK.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows NativeExpressAdView.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides NativeExpressAdView.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys NativeExpressAdView.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
