namespace GoogleMobileAds.Api
{
    using ExcludeFromCodeCoverageAttribute =
        System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;
    using GoogleMobileAds.Common;

    /// <summary> Gender values that can be used for targeting. </summary>
    public enum Gender
    {
        /// <summary> User gender is unknown. </summary>
        Unknown = 0,

        /// <summary> User is male. </summary>
        Male = 1,

        /// <summary> User is female </summary>
        Female
    }
}
