namespace GoogleMobileAds.Api
{
    using ExcludeFromCodeCoverageAttribute =
        System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;
    using GoogleMobileAds.Common;

    /// <summary> Represents the position of an ad within the app layout. </summary>
    public enum AdPosition
    {
        /// <summary> Represents the top of the screen. </summary>
        Top = 0,

        /// <summary> Represents the bottom of the screen. </summary>
        Bottom = 1,

        /// <summary> Represents the top left of the screen. </summary>
        TopLeft = 2,

        /// <summary> Represents the top right of the screen. </summary>
        TopRight = 3,

        /// <summary> Represents the bottom left of the screen. </summary>
        BottomLeft = 4,

        /// <summary> Represents the bottom right of the screen. </summary>
        BottomRight = 5,

        /// <summary>
        /// Represents the center of the screen.
        /// </summary>
        Center = 6
    }
}
