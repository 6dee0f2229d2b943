using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// CreateBannerView makes the view that Show, Hide and Destroy act on.
    /// </summary>
    internal interface IBannerClient
    {

        // Events fired by the adview.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// This is the only event with failure details; the others carry plain EventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the banner view and loads the specified ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads the ad.
        void LoadAd(AdRequest request);

        // Displays the ad.
        void ShowBannerView();

        // Hides the ad.
        void HideBannerView();

        // Destroys this instance of banner view.
        void DestroyBannerView();

    }

}
