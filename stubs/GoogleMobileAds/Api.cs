// Stand-in for the Google Mobile Ads plug-in's Api types (ads): not rebuilt. BannerView and
// InterstitialAd hand their calls to a client that writes each call; an interstitial is loaded once
// LoadAd was called.
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static AdSize Banner = new AdSize ();

		public override string ToString ()
		{
			return "Banner";
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		IGoogleMobileAdsBannerClient client = new LogClient ();

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request)
		{
			// Only logged here; the plug-in requests a banner and shows it once it loads, while
			// the stub shows nothing.
			client.LoadAd (request);
		}

		public void Hide ()
		{
			client.HideBannerView ();
		}
	}

	public class InterstitialAd
	{
		IGoogleMobileAdsInterstitialClient client = new LogClient ();

		public InterstitialAd (string adUnitId)
		{
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public bool IsLoaded ()
		{
			return client.IsLoaded ();
		}

		public void Show ()
		{
			client.ShowInterstitial ();
		}
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	internal class LogClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string adUnitId;
		bool loaded;

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			Debug.Log ("Ads CreateBannerView " + adUnitId + " " + adSize + " " + position);
		}

		public void CreateInterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
			Debug.Log ("Ads CreateInterstitialAd " + adUnitId);
		}

		public void LoadAd (AdRequest request)
		{
			// Set at once, with no request made; in the plug-in IsLoaded turns true only after the
			// ad network answers.
			loaded = true;
			Debug.Log ("Ads LoadAd " + adUnitId);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowBannerView ()
		{
			Debug.Log ("Ads ShowBannerView " + adUnitId);
		}

		public void HideBannerView ()
		{
			Debug.Log ("Ads HideBannerView " + adUnitId);
		}

		public void DestroyBannerView ()
		{
			Debug.Log ("Ads DestroyBannerView " + adUnitId);
		}

		public void ShowInterstitial ()
		{
			Debug.Log ("Ads ShowInterstitial " + adUnitId);
		}

		public void DestroyInterstitial ()
		{
			Debug.Log ("Ads DestroyInterstitial " + adUnitId);
		}
	}
}
