namespace GoogleMobileAds.Api
{
    using System;
    using ExcludeFromCodeCoverageAttribute =
        System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;
    using GoogleMobileAds.Common;

    /// <summary> Enum representing AdLoader Native Ad Type.</summary>
    public enum NativeAdType
    {
        /// <summary> NativeAd with CustomTemplate format.</summary>
        CustomTemplate
    }
}
