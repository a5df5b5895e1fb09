using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same lifecycle as the banner client: create with one overload, then load, show, hide, and
    /// destroy to free it.
    /// </summary>
    internal interface INativeExpressAdClient
    {

        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised in place of OnAdLoaded when a request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create a NativeExpressAdView of the specified size and positionId.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       AdPosition position);

        // Creates a NativeExpressAdView of the specified size and position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x,
                                       int y);

        // Load an ad for the specified AdRequest.
        void LoadAd(AdRequest request);

        // Show the NativeExpressAdView on the screen.
        void ShowNativeExpressAdView();

        // Hide the NativeExpressAdView from the screen.
        void HideNativeExpressAdView();

        // Destroy the NativeExpressAdView and free all memory used by it.
        void DestroyNativeExpressAdView();
    }
}
