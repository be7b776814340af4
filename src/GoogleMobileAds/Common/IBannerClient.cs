using System;

namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal banner contract. A view is made with unit id, size and position, then loaded,
    /// shown, hidden or destroyed. The events report load results and user actions.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Client interface to create a banner with a specific ad unit id and
        /// size at a specified position.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Client interface to show the banner ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Client interface to hide the banner ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Client inteface to destroy an instance of a banner ad.
        /// </summary>
        void DestroyBannerView();

        /// <summary>
        /// Ad loaded event.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Ad failed to load event with error description.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Ad opening overlay event.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Ad closed event.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Ad leaving application event.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
    }
}
