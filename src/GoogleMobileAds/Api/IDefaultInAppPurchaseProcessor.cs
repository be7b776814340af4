namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface to a default In-app Purchase event processor. This is the type
    /// of in-app purchase processor you need to implement if you want to get the
    /// in-app purchase event callbacks.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// This callback will be triggered when an in-app purchase has successfully
        /// completed.
        /// Be careful to avoid potential CPU intensive or long blocking operations in the
        /// implementation of this callback.
        /// </summary>
        /// <param name="result">The in-app purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Allows to optionally validate if an in-app purchase is valid before
        /// launching the purchase.
        /// </summary>
        /// <param name="sku">The product ID for the in-app purchase.</param>
        /// <returns>true if the in-app purchase is valid, false otherwise.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Google play base64 encoded public key used for verifying purchases.
        /// </summary>
        /// <returns>Google play public key.</returns>
        string AndroidPublicKey { get; }
    }
}
