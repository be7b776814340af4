namespace GoogleMobileAds.Api
{
    /// <summary>
    /// In-app Purchase resolution types for In-App Purchase Ads. The game calls
    /// the ICustomInAppPurchase.RecordResolution API with the appropriate type,
    /// when it is done processing an in-app purchase request from In-App Purchase Ads.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Used to indicate that there was a failure initiating the in-app purchase.
        /// </summary>
        Failure,

        /// <summary>
        /// Used to indicate that the player successfully completed their purchase after
        /// it was initiated.
        /// </summary>
        Success,

        /// <summary>
        /// Used to indicate that the player cancelled the purchase flow before completing
        /// it.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Used to indicate that the product ID was not available when trying to purchase it.
        /// </summary>
        InvalidProduct
    }
}
