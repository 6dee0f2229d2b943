#if UNITY_IPHONE || UNITY_ANDROID

namespace GoogleMobileAds.Api
{

    public enum PurchaseResolutionType
    {

        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}

#endif
