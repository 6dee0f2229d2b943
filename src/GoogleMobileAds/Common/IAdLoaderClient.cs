using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Success is reported only through OnCustomNativeTemplateAdLoaded, and failures through
    /// OnAdFailedToLoad.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised for custom native ads.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Makes an ad request.
        void LoadAd(AdRequest request);
    }
}
