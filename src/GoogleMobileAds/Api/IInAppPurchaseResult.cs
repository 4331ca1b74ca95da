namespace GoogleMobileAds.Api
{
    /// <summary>
    /// In-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product SKU.
        /// </summary>
        /// <value>The product SKU.</value>
        string ProductId { get; }

        /// <summary>
        /// Should be called when an app finishes processing the in-app purchase.
        ///
        /// <para> 
        /// Only call this method when the purchase has been successfully persisted.
        /// </para>
        /// </summary>
		void FinishPurchase();
    }
}
