/*
 * Flags selecting which native ad formats to request on iOS.
 */
namespace GoogleMobileAds.iOS
{

    public struct NativeAdTypes
    {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
