#if UNITY_ANDROID || UNITY_IPHONE

namespace GoogleMobileAds.Api
{

    public interface IInAppPurchaseResult
    {

        string ProductId { get; }

        void FinishPurchase();
    }
}

#endif
