namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines a delegate interface for default in-app purchase processing.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a completed in-app purchase.
        /// </summary>
        /// <param name="result">In-app Purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        /// <summary>
        /// Determines whether the product (identified by its SKU) is an
        /// in-app purchase.
        /// </summary>
        /// <returns><c>true</c> if the product (identified by its SKU) is an
        /// in-app purchase; otherwise <c>false</c>.</returns>
        /// <param name="sku">Product SKU to perform validation on.</param>
        bool IsValidPurchase(string sku);
        /// <summary>
        /// Gets the Android public key for BASE64 RSA in-app purchase verification.
        /// </summary>
        /// <value>The Android public key.</value>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// Defines a delegate interface for custom in-app purchase processing.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a completed in-app purchase.
        /// </summary>
        /// <param name="purchase">Cancellable custom in-app purchase object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
