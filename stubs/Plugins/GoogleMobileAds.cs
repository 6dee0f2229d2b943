// Stand-in for the Google Mobile Ads plug-in's types that the SDK interfaces in src/ name. An ad
// service is not rebuilt: these are plain types with nothing behind them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
