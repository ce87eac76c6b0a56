using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The ads object, made once by GameHome and kept across scenes. It shows the banner and loads an
/// interstitial unless the ads were removed, hides the banner when they are, and shows the
/// interstitial once when needInter is set.
/// </summary>
public class AdBanner : MonoBehaviour {

	public static bool IsBannerVissible = false;
	public static bool needInter = false;
	BannerView bannerView;
	InterstitialAd interstitial;

	void Start () {
		DontDestroyOnLoad (gameObject);
		if (StringValues.RemoveAds == 0) {
#if UNITY_IPHONE
			bannerView = new BannerView (StringValues.IosBannerId, AdSize.Banner, AdPosition.Bottom);
#else
			bannerView = new BannerView (StringValues.AndroidBannerId, AdSize.Banner, AdPosition.Bottom);
#endif
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
			IsBannerVissible = true;
			RequestInterstitial ();
		}
	}

	void Update () {
		if (StringValues.RemoveAds == 1 && IsBannerVissible) {
			bannerView.Hide ();
			IsBannerVissible = false;
		}
		if (needInter && StringValues.RemoveAds == 0 && interstitial.IsLoaded ()) {
			interstitial.Show ();
			needInter = false;
			RequestInterstitial ();
		}
	}

	void RequestInterstitial () {
#if UNITY_IPHONE
		interstitial = new InterstitialAd (StringValues.IosInterId);
#else
		interstitial = new InterstitialAd (StringValues.AndroidInterId);
#endif
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
}
