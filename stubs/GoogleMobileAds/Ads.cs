// Stand-in for the Google Mobile Ads SDK (AdMob): the ad service is not rebuilt. An ad is loaded
// once LoadAd is called; Show prints what it shows and raises the event that a watched ad raises.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	// A banner shows itself once loaded.
	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("Ad: banner " + adUnitId + " shown at " + position);
		}

		public void Destroy()
		{
			Console.WriteLine("Ad: banner " + adUnitId + " destroyed");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("Ad: interstitial " + adUnitId + " requested");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			loaded = false;
			Console.WriteLine("Ad: interstitial shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		// A destroyed ad is no longer loaded and raises nothing.
		public void Destroy()
		{
			loaded = false;
			OnAdClosed = null;
		}
	}

	public class RewardBasedVideoAd
	{
		bool loaded;

		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public event EventHandler<EventArgs> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			Console.WriteLine("Ad: rewarded video " + adUnitId + " requested");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			loaded = false;
			Console.WriteLine("Ad: rewarded video shown");
			OnAdRewarded?.Invoke(this, EventArgs.Empty);
		}
	}
}
