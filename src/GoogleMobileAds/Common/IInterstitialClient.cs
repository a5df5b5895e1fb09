using System;

using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Bridge behind InterstitialAd. Call CreateInterstitialAd first, and check IsLoaded before
    /// ShowInterstitial.
    /// </summary>
    internal interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// This is the event Admob_Runner subscribes to.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create an InterstitialAd with an AdUnitId.
        void CreateInterstitialAd(string adUnitId);

        // Load an AdRequest for an InterstitialAd.
        void LoadAd(AdRequest request);

        // Returns if the InterstitialAd is Loaded.
        bool IsLoaded();

        // Show an InterstitialAd.
        void ShowInterstitial();

        // Destroy an InterstitalAd and free all memory used.
        void DestroyInterstitial();

    }
}
