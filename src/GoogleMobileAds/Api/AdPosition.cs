namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position used to anchor a created banner adview within an area.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad is anchored to the top, centered within the safe area.
        /// </summary>
        Top,

        /// <summary>
        /// The ad is anchored to the bottom, centered within the safe area.
        /// </summary>
        Bottom,

        /// <summary>
        /// The ad is anchored to the top-left corner of the safe area.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The ad is anchored to the top-right corner of the safe area.
        /// </summary>
        TopRight,

        /// <summary>
        /// The ad is anchored to the bottom-left corner of the safe area.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The ad is anchored to the bottom-right corner of the safe area.
        /// </summary>
        BottomRight,

        /// <summary>
        /// The ad is anchored to the center of the safe area.
        /// </summary>
        Center
    };
}
