using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// GoogleMobileAds interstitial client interface.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">The ad unit id for the interstitial.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Load the AdRequest.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks whether the ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
