#if UNITY_IPHONE || UNITY_ANDROID

namespace GoogleMobileAds.Api
{

    public interface ICustomInAppPurchaseProcessor
    {

        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}

#endif
