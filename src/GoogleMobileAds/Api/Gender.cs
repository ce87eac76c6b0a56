namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Denotes a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member and so the default value of the enum.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
