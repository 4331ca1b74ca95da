namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the resolution for an asynchronous in-app purchase.
    /// </summary>
	public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure
        /// </summary>
        Failure,

        /// <summary>
        /// Success
        /// </summary>
        Success,

        /// <summary>
        /// Cancelled
        /// </summary>
        Cancelled,

        /// <summary>
        /// Invalid product
        /// </summary>
        InvalidProduct
    }
}
