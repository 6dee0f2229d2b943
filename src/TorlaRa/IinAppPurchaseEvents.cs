#if UNITY_ANDROID

namespace TorlaRa
{
    
    public interface IinAppPurchaseEvents
    {

        void PurchaseSuccessful(string SKU);
		
	}
}

#endif
