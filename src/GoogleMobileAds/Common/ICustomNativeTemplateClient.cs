using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// The keys for GetText, GetImageByteArray and PerformClick come from GetAvailableAssetNames.
    /// Images arrive as raw bytes for the caller to decode.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {

        // GetTemplateId returns the ID for the custom native template.
        string GetTemplateId();

        // GetImageByteArray returns the image asset for the given key in the form byte[].
        byte[] GetImageByteArray(string key);

        // GetAvailableAssetNames returns the list of available assetid's(keys).
        List<string> GetAvailableAssetNames();

        // GetText returns the string for the given assetid(key).
        string GetText(string key);

        // PerformClick programmatically performs a click on the asset with the given id.
        void PerformClick(string assetName);

        // RecordImpression tells Google that the impression has occured.
        void RecordImpression();
    }
}
