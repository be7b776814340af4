namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to an in-app purchase request from In-App Purchase Ads.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Product ID for this in-app purchase item.
        /// </summary>
        /// <returns>Product ID.</returns>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution for this in-app purchase.
        /// </summary>
        /// <param name="resolution">The outcome of processing this
        /// in-app purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
