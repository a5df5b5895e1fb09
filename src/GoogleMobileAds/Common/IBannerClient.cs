using System;

using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Bridge behind BannerView. A CreateBannerView overload must run first, and the other calls
    /// act on that view. After DestroyBannerView a new view must be created.
    /// </summary>
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised instead of OnAdLoaded when a request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create a BannerView of the specified size and positionId.
        void CreateBannerView(string adUnitId, AdSize adSize,
                              AdPosition position);

        // Creates a BannerView of the specified and
        // position.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Load an ad for the specified AdRequest.
        void LoadAd(AdRequest request);

        // Show the BannerView on the screen.
        void ShowBannerView();

        // Hide the BannerView from the screen.
        void HideBannerView();

        // Destroy the BannerView and free all memory used by the ad.
        void DestroyBannerView();
    }
}
