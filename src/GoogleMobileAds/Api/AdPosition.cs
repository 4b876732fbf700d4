namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the AdPosition class
    /// </summary>
    /// <remarks>This enum specifies the positions of banner ads</remarks>
    public enum AdPosition
    {
        /// <summary>
        /// Screen anchors for placing a banner. Center means the middle of the screen.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
