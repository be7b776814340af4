namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to a callback for In-App Purchase Ads.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// In-app purchase processor for In-App Purchase Ads. This callback will be
        /// triggered when a request was made by In-App Purchase Ads, that requires an
        /// in-app purchase item for the user.
        /// The implementation should call the RecordResolution function on the
        /// ICustomInAppPurchase instance when the in-app purchase request is
        /// processed. If applicable, the game should also initiate the payment flow
        /// if it has not already been initiated at this point.
        /// Be careful to avoid potential CPU intensive or long blocking operations in the
        /// implementation of this callback.
        /// </summary>
        /// <param name="purchase">The in-app purchase ad event.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
