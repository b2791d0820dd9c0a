namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using UnityEngine;

    /// <summary>
    /// Interface for accessing and configuring the
    /// Google Mobile Ads resources in a platform independent manner.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the mobile ads SDK.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the app's audio volume for all platforms.
        /// </summary>
        /// <see href="https://developers.google.com/admob/android/global-settings"/>
        /// <see href="https://developers.google.com/admob/ios/global-settings"/>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets the app's audio muted state for all platforms.
        /// </summary>
        /// <see href="https://developers.google.com/admob/android/global-settings"/>
        /// <see href="https://developers.google.com/admob/ios/global-settings"/>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets whether the GoogleMobileAds SDK should pause when the app goes to background.
        /// </summary>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
