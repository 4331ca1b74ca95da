using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum that defines different genders.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Male
        /// </summary>
        Male,

        /// <summary>
        /// Female
        /// </summary>
        Female
    };
}
