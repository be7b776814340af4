namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to an in-app purchase result performed by the user.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Product ID for the in-app purchase item.
        /// </summary>
        /// <returns>Product ID.</returns>
        string ProductId { get; }

        /// <summary>
        /// Finish the in-app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
