using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client behind a banner. CreateBannerView places the view either by an AdPosition
    /// anchor or by x, y coordinates. Load outcomes come only through the events, since LoadAd
    /// returns nothing.
    /// </summary>
    public interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a BannerView.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a BannerView.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Requests for ad from GAD SDK.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows BannerView.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides BannerView.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys BannerView.
        /// </summary>
        void DestroyBannerView();
    }
}
