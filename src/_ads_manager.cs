using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Shows the AdMob banners, interstitials and rewarded videos, and sells the in-app deals. Kept across scenes.
/// </summary>
public class _ads_manager : MonoBehaviour
{
	public enum InterstitialType { fail_interstitial }

	public static _ads_manager Instance;
	const string unit = "ca-app-pub-3940256099942544/";
	BannerView banner, smartBanner;
	InterstitialAd interstitial;
	RewardedAd rewarded;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		MobileAds.Initialize(status =>
		{
			load_interstitial();
			load_rewarded();
		});
	}

	#region banners
	public void _show_admob_Banner(AdPosition position)
	{
		banner = show_banner(banner, smartBanner, AdSize.Banner, position);
	}

	public void _show_admob_Banner_Smart(AdPosition position)
	{
		smartBanner = show_banner(smartBanner, banner, AdSize.SmartBanner, position);
	}

	/// <summary>
	/// Hides the other banner and shows this one at the position, loading it the first time.
	/// </summary>
	BannerView show_banner(BannerView view, BannerView other, AdSize size, AdPosition position)
	{
		if (other != null)
		{
			other.Hide();
		}
		if (view == null)
		{
			view = new BannerView(unit + "6300978111", size, position);
			view.LoadAd(new AdRequest());
		}
		view.SetPosition(position);
		view.Show();
		return view;
	}

	public void hideBanner()
	{
		if (banner != null)
		{
			banner.Hide();
		}
		if (smartBanner != null)
		{
			smartBanner.Hide();
		}
	}
	#endregion

	#region interstitials
	void load_interstitial()
	{
		InterstitialAd.Load(unit + "1033173712", new AdRequest(), (ad, error) => interstitial = ad);
	}

	public void CustomInterstitialRequest(InterstitialType type)
	{
		if (interstitial == null)
		{
			load_interstitial();
		}
	}

	void show_interstitial()
	{
		if (interstitial != null)
		{
			interstitial.Show();
		}
		load_interstitial();
	}

	public void Comp_ad()
	{
		show_interstitial();
	}

	public void Fail_ad()
	{
		show_interstitial();
	}

	public void Pause_ad()
	{
		show_interstitial();
	}
	#endregion

	#region rewarded video and in-app deals
	void load_rewarded()
	{
		RewardedAd.Load(unit + "5224354917", new AdRequest(), (ad, error) => rewarded = ad);
	}

	public void admobRewarded_unity()
	{
		if (rewarded == null)
		{
			UI_Manager.instance.show_noRewarded_panel();
			return;
		}
		rewarded.Show(reward => Game_Manager.instance.getReward());
		load_rewarded();
	}

	/// <summary>
	/// Deal 1 unlocks all levels, deal 2 is a pack of 10000 coins; each is granted only once paid.
	/// </summary>
	public void inAppDeals(int deal)
	{
		if (deal == 1)
		{
			Billing.Buy("all_levels", paid =>
			{
				if (paid)
					Game_Manager.instance.set_unlockAllLevel();
			});
		}
		else
		{
			Billing.Buy("coins_10000", paid =>
			{
				if (paid)
					Game_Manager.instance.AddCoin(10000);
			});
		}
	}
	#endregion
}
