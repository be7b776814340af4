namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a banner ad position on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Centers the banner ad at the top edge of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Centers the banner ad at the bottom edge of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions the banner ad at the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions the banner ad at the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions the banner ad at the bottom-left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions the banner ad at the bottom-right corner of the screen.
        /// </summary>
        BottomRight,
    };
}
