// Plain stand-ins for the ad networks Unity Ads, Google Mobile Ads, Heyzap and StartApp, which can't be
// had here: only the members that the scripts call. An initialized, loaded or fetched ad is ready until
// Show, which prints one line naming the network and the kind of ad and uses it up. Nothing is fetched.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		const string Video = "Unity Ads: video ad";

		public static void Initialize(string gameId)
		{
			Player.readyAds.Add(Video);
		}

		public static bool IsReady()
		{
			return Player.readyAds.Contains(Video);
		}

		public static void Show()
		{
			Player.ShowAd(Video);
		}
	}
}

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

	public enum AdPosition
	{
		Top
	}

	public class BannerView
	{
		readonly AdPosition position;
		bool loaded, shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		// A banner stays up once shown, so it prints only the first time.
		public void Show()
		{
			if (loaded && !shown)
			{
				shown = true;
				Player.Print("Google Mobile Ads: banner shown at the " + position);
			}
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				Player.Print("Google Mobile Ads: interstitial shown");
			}
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void start(string publisherId, int options)
		{
		}
	}

	public static class HZVideoAd
	{
		const string Video = "Heyzap: video ad";

		public static void fetch()
		{
			Player.readyAds.Add(Video);
		}

		public static bool IsAvailable()
		{
			return Player.readyAds.Contains(Video);
		}

		public static void Show()
		{
			Player.ShowAd(Video);
		}
	}

	public static class HZInterstitialAd
	{
		const string Interstitial = "Heyzap: interstitial ad";

		public static void fetch()
		{
			Player.readyAds.Add(Interstitial);
		}

		public static bool IsAvailable()
		{
			return Player.readyAds.Contains(Interstitial);
		}

		public static void Show()
		{
			Player.ShowAd(Interstitial);
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		const string Ad = "StartApp: ad";

		public static void init()
		{
		}

		public static void loadAd()
		{
			Player.readyAds.Add(Ad);
		}

		public static void showAd()
		{
			Player.ShowAd(Ad);
		}
	}
}
