namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines the different native ad types used to register NativeAdLoaders
    /// with either DFP or MoPub mediation.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template ad type
        /// </summary>
        CustomTemplate
    }
}
