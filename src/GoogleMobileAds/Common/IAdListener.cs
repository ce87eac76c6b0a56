namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for receiving events from ad objects.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad request has successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to return to the application after a
        /// click or, in the case of an interstitial ad, when it's being
        /// closed.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Only applicable for interstitial ads. Called when the user is
        /// about to return to the application after clicking on an ad.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad action could cause the user to leave the
        /// application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
