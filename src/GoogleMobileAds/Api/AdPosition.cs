namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The location at which a banner <see cref="Api.AdView"/> is placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The banner is anchored to either the top or the bottom edge of the screen.
        /// </summary>
        Top,
        Bottom,
    }
}
