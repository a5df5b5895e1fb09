/*
 * Native-side access to a custom template ad: template id, asset names with their text or image
 * bytes, clicks and impressions.
 */
using System.Collections.Generic;


namespace GoogleMobileAds.Common
{
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
