// Stand-in for the Google Mobile Ads (AdMob) SDK, an ad service that can't be had here: a banner
// made through the game's GoogleMobileAdsClientFactory, whose Android client logs each load, show
// and hide.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		Top
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView : GoogleMobileAds.Common.IAdListener
	{
		readonly GoogleMobileAds.Common.IGoogleMobileAdsBannerClient client;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
			client.CreateBannerView(adUnitId, size, position);
		}

		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public void Show() => client.ShowBannerView();
		public void Hide() => client.HideBannerView();
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	public interface IAdListener
	{
	}

	public interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, AdSize size, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
	}

	public interface IGoogleMobileAdsInterstitialClient
	{
	}
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Api;
	using GoogleMobileAds.Common;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		string unit;

		/// <summary>
		/// The listener is ignored, so no ad event ever reaches the game, unlike the real client,
		/// which reports loads and failures to it.
		/// </summary>
		public AndroidBannerClient(IAdListener listener)
		{
		}

		public void CreateBannerView(string adUnitId, AdSize size, AdPosition position) => unit = adUnitId;
		/// <summary>
		/// This only logs; nothing is fetched or shown.
		/// </summary>
		public void LoadAd(AdRequest request) => Debug.Log("AdMob banner loaded: " + unit);
		public void ShowBannerView() => Debug.Log("AdMob banner shown");
		public void HideBannerView() => Debug.Log("AdMob banner hidden");
	}

	public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		public AndroidInterstitialClient(IAdListener listener)
		{
		}
	}
}
