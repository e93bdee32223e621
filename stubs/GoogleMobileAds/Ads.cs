// Stand-in for Google's mobile ads SDK (not its code): a blank interstitial loads at once; no network.
// A test sets offline to stand for a device without one: every load then fails.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public static bool offline;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (!offline) loaded = true;
            else if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            Debug.Log("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }

        public void Destroy() { loaded = false; }
    }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
