// Stand-in for the Google Mobile Ads SDK: only the calls _ads_manager makes. Ads load at once
// (none while MobileAds.fill is false); showing one prints `ad: <what>`.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft }

	public class InitializationStatus { }
	public class AdRequest { }
	public class LoadAdError { }
	public class Reward { }

	public static class MobileAds
	{
		public static bool fill = true;

		public static void Initialize(Action<InitializationStatus> initCompleteAction)
		{
			initCompleteAction(new InitializationStatus());
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("banner"), SmartBanner = new AdSize("smart banner");
		internal readonly string name;

		AdSize(string name)
		{
			this.name = name;
		}
	}

	public class BannerView
	{
		AdSize size;
		AdPosition position;
		bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			size = adSize;
			this.position = position;
		}

		/// <summary>
		/// LoadAd does nothing here, while the real SDK fetches an ad over the network.
		/// </summary>
		public void LoadAd(AdRequest request) { }

		public void SetPosition(AdPosition adPosition)
		{
			position = adPosition;
		}

		public void Show()
		{
			shown = true;
			Console.WriteLine("ad: " + size.name + " " + position);
		}

		public void Hide()
		{
			if (shown)
				Console.WriteLine("ad: " + size.name + " hidden");
			shown = false;
		}
	}

	public class InterstitialAd
	{
		public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
		{
			if (MobileAds.fill)
				adLoadCallback(new InterstitialAd(), null);
			else
				adLoadCallback(null, new LoadAdError());
		}

		public void Show()
		{
			Console.WriteLine("ad: interstitial");
		}
	}

	public class RewardedAd
	{
		public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
		{
			if (MobileAds.fill)
				adLoadCallback(new RewardedAd(), null);
			else
				adLoadCallback(null, new LoadAdError());
		}

		public void Show(Action<Reward> userRewardEarnedCallback)
		{
			Console.WriteLine("ad: rewarded video");
			// The reward is always granted here, while the SDK grants it only when the user earns
			// it by watching.
			userRewardEarnedCallback(new Reward());
		}
	}
}
