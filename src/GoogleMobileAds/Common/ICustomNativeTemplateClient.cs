namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Assets are looked up by name. GetAvailableAssetNames lists the valid keys, and images come
    /// back as raw bytes.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);

        /// <summary>
        /// Notifies the AdLoader that a custom reporting template ad has received an impression.
        /// </summary>
        void RecordImpression();
    }
}
