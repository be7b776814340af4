namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal contract for loading ads. Load results come back only through these events, not
    /// from LoadAd.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Loads ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when a native custom template ad is received.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
    }
}
