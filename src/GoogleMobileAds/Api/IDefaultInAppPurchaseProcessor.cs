#if UNITY_ANDROID || UNITY_IPHONE

namespace GoogleMobileAds.Api
{

    public interface IDefaultInAppPurchaseProcessor
    {

        void ProcessCompletedInAppPurchase(GoogleMobileAds.Api.IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}

#endif
