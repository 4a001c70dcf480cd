/*
 * Exercises the menu side of the flight game: quit and back-key handling, sharing and its
 * cooldown, coin sources, garage stats, upgrades and unlocks, level selection, the quality choice,
 * coin counting and time formatting. Tests call UI_Manager handlers directly, advance time with
 * wait() and read results from labels, panel states, PlayerPrefs and printed output. Tests that
 * set PlayerPrefs call start() afterwards, and several call it again to check that a change was
 * saved. The coin test sets MobileAds.fill and Billing.paid_by_test to steer ad and purchase
 * outcomes.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	const string store = "https://play.google.com/store/apps/details?id=com.example.flightgame";

	static UI_Manager ui => get<UI_Manager>();
	static Game_Manager gm => get<Game_Manager>();
	/// <summary>
	/// The label on the share button, which shows SHARE or a countdown while sharing is locked.
	/// </summary>
	static Text shareLabel => ui.shareBtn.transform.GetChild(0).GetComponent<Text>();

	/// <summary>
	/// Counts the active children under a level button's starParent, which is the number of stars
	/// that level shows.
	/// </summary>
	static int stars(int level)
	{
		Transform s = ui.levelParentUI.transform.GetChild(level).Find("starParent");
		return Enumerable.Range(0, s.childCount).Count(i => s.GetChild(i).gameObject.activeSelf);
	}

	/// <summary>
	/// The selected level's three reward labels, compared in the same order as the complete panel's
	/// completion, star and no-retry coins.
	/// </summary>
	static string[] rewards()
	{
		return new[] { ui.lvl_star_1.text, ui.lvl_star_2.text, ui.lvl_star_3.text };
	}

	/// <summary>
	/// Goes from the menu to level selection through the play and garage next buttons, then allows
	/// one second to settle.
	/// </summary>
	static void open_level_selection()
	{
		ui.playBtnClicked_menu();
		ui.nextBtnClicked_garaj();
		wait(1);
	}

	[Fact]
	public void rate_us_opens_the_store_and_quit_panel_closes_on_no()
	{
		printed();
		// Rate us opens the store page and saves rateUs as 1. No on the quit panel returns to the
		// menu, and quit is never printed.
		ui.rateUsBtnClicked_menu();
		Assert.Contains("url: " + store + "\n", printed());
		Assert.Equal(1, PlayerPrefs.GetInt("rateUs"));
		ui.quitBtnClicked_menu();
		Assert.True(ui.Quit_panel.activeSelf);
		ui.noBtnClicked_quit();
		Assert.False(ui.Quit_panel.activeSelf);
		Assert.True(ui.Menu_panel.activeSelf);
		Assert.DoesNotContain("quit\n", printed());
	}

	[Fact]
	public void back_key_closes_the_topmost_screen_first()
	{
		// Escape closes the topmost screen. From the menu it opens the quit panel and then closes
		// it, in-app returns to the garage, the garage returns to the menu, and level selection
		// returns to the garage.
		run("key escape");
		Assert.True(ui.Quit_panel.activeSelf);
		run("key escape");
		Assert.False(ui.Quit_panel.activeSelf);
		Assert.True(ui.Menu_panel.activeSelf);
		ui.playBtnClicked_menu();
		ui.inAppBtnClicked();
		run("key escape");
		Assert.False(ui.InApp_panel.activeSelf);
		Assert.True(ui.Garaj_panel.activeSelf);
		run("key escape");
		Assert.False(ui.Garaj_panel.activeSelf);
		Assert.True(ui.Menu_panel.activeSelf);
		open_level_selection();
		run("key escape");
		Assert.False(ui.LevelSelection_panel.activeSelf);
		Assert.True(ui.Garaj_panel.activeSelf);
	}

	[Fact]
	public void share_sends_the_store_address_then_counts_down_and_in_app_share_pays_2000()
	{
		Assert.Equal("SHARE", shareLabel.text);
		printed();
		ui.shareBtnClicked_menu();
		Assert.Contains("share: " + store + "\n", printed());
		wait(0.1f);
		// Right after sharing, the label counts down from under five minutes, shown as 00:04:ss,
		// and show reports the button as locked.
		Assert.Matches(@"^00:04:[0-5]\d$", shareLabel.text);
		run("show");
		Assert.Matches(@"\n    shareBtn locked\n      Text: 00:04:[0-5]\d\n", printed());
		ui.inAppBtnClicked();
		// In-app item 1 also shares, and it credits 2000 after a delay: the label is still 0 at
		// 0.4 s and reads 2000 by 1.9 s.
		ui.inAppBtnClicked_inApp(1);
		Assert.Contains("share: " + store + "\n", printed());
		wait(0.4f);
		Assert.Equal("0", ui.coinText[0].text);
		wait(1.5f);
		Assert.Equal("2000", ui.coinText[0].text);
		Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void free_coins_come_from_a_video_or_a_notice_and_deals_only_when_paid()
	{
		ui.inAppBtnClicked();
		MobileAds.fill = false;
		printed();
		// The first request for item 0 plays a rewarded video and pays 1000. The second shows the
		// no-rewarded panel with no video and no coins.
		ui.inAppBtnClicked_inApp(0);
		wait(1);
		Assert.Contains("ad: rewarded video", printed());
		Assert.Equal("1000", ui.coinText[0].text);
		Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
		ui.inAppBtnClicked_inApp(0);
		wait(1);
		Assert.True(ui.noRewarded_panel.activeSelf);
		Assert.DoesNotContain("rewarded video", printed());
		Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
		ui.okBtnClicked_noRewarded();
		// Item 3 is coins_10000. While unpaid it logs not paid and adds nothing, and once
		// paid_by_test is set it adds 10000.
		ui.inAppBtnClicked_inApp(3);
		wait(4);
		Assert.Contains("purchase: coins_10000 not paid", printed());
		Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
		Billing.paid_by_test = true;
		ui.inAppBtnClicked_inApp(3);
		wait(4);
		Assert.Equal("11000", ui.coinText[0].text);
		Assert.Equal(11000, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void garage_shows_the_chosen_planes_stats_and_lock()
	{
		ui.playBtnClicked_menu();
		// Plane 2 has stats 60, 60 and 70, and the bars fill at stat / 100, so 70 gives 0.7. Being
		// locked, it shows child 1 of the next-or-unlock button and a price of 8000.
		ui.planeSelectionBtnClicked_garaj_blackImg(2);
		wait(1);
		Assert.False(ui.blackImg.gameObject.activeSelf);
		Assert.True(gm.garajAeroplaneParent.transform.GetChild(2).gameObject.activeSelf);
		Assert.False(gm.garajAeroplaneParent.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(new[] { "60", "60", "70" }, new[] { ui.speedTxt.text, ui.handlingTxt.text, ui.weightTxt.text });
		Assert.Equal(0.6f, ui.maxSpeed.fillAmount, 3);
		Assert.Equal(0.7f, ui.weight.fillAmount, 3);
		Assert.False(ui.next_or_unlock_btn.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(ui.next_or_unlock_btn.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal("8000", ui.garajPlaneParent.GetChild(2).Find("Text").GetComponent<Text>().text);
		// Plane 0 is unlocked, so the next child shows and the unlock child hides. Handling 40
		// fills its bar to 0.4.
		ui.planeSelectionBtnClicked_garaj_blackImg(0);
		wait(1);
		Assert.Equal(new[] { "30", "40", "50" }, new[] { ui.speedTxt.text, ui.handlingTxt.text, ui.weightTxt.text });
		Assert.Equal(0.4f, ui.handling.fillAmount, 3);
		Assert.True(ui.next_or_unlock_btn.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(ui.next_or_unlock_btn.transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void upgrading_takes_coins_raises_stats_and_is_saved_unless_too_few_coins()
	{
		// 600 coins pay for one upgrade costing 500, which leaves 100. Speed goes from 30 to 40
		// and handling from 40 to 50, while weight stays at 50.
		PlayerPrefs.SetInt("Coin", 600);
		start();
		ui.playBtnClicked_menu();
		ui.upgradeBtnClicked();
		wait(1);
		Assert.Equal("100", ui.coinText[1].text);
		Assert.Equal(new[] { "40", "50" }, new[] { ui.speedTxt.text, ui.handlingTxt.text });
		// Calling start() again still shows the upgraded stats and coins, which proves the upgrade
		// was saved.
		start();
		ui.playBtnClicked_menu();
		Assert.Equal(new[] { "40", "50", "50" }, new[] { ui.speedTxt.text, ui.handlingTxt.text, ui.weightTxt.text });
		Assert.Equal("100", ui.coinText[1].text);
		printed();
		// With 100 coins, upgrading opens the in-app shop and plays noEnoughCoin, changing neither
		// coins nor stats.
		ui.upgradeBtnClicked();
		wait(1);
		Assert.True(ui.InApp_panel.activeSelf);
		Assert.Contains("sound: noEnoughCoin", printed());
		Assert.Equal("100", ui.coinText[1].text);
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("40", ui.speedTxt.text);
	}

	[Fact]
	public void unlocking_takes_coins_and_selects_the_plane_for_good()
	{
		PlayerPrefs.SetInt("Coin", 5000);
		start();
		ui.playBtnClicked_menu();
		// Unlocking plane 1 with 5000 coins leaves 1000, hides its price label and shows the next
		// button, while the garage stays open.
		ui.planeSelectionBtnClicked_garaj_blackImg(1);
		wait(1);
		ui.nextBtnClicked_garaj();
		wait(1);
		Assert.Equal("1000", ui.coinText[1].text);
		Assert.True(ui.Garaj_panel.activeSelf);
		Assert.True(ui.next_or_unlock_btn.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(ui.garajPlaneParent.GetChild(1).Find("Text").gameObject.activeSelf);
		// After start(), plane 1 is still chosen and unlocked, and next goes straight to level
		// selection.
		start();
		Assert.Equal(1, gm.aeroplaneIndex);
		Assert.True(gm.garajAeroplaneParent.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(gm.garaj_active_plane.GetComponent<Aero_Plane>().isLock);
		Assert.False(ui.garajPlaneParent.GetChild(1).Find("Text").gameObject.activeSelf);
		Assert.Equal("1000", ui.coinText[0].text);
		ui.playBtnClicked_menu();
		ui.nextBtnClicked_garaj();
		Assert.True(ui.LevelSelection_panel.activeSelf);
	}

	[Fact]
	public void level_selection_shows_locks_stars_and_rewards_and_refuses_locked_levels()
	{
		// UnlockLevel 2 unlocks levels 0 to 2, so of the first four only level 3 is locked.
		// level_0 and level_1 hold saved stars of 3 and 2.
		PlayerPrefs.SetInt("UnlockLevel", 2);
		PlayerPrefs.SetInt("level_0", 3);
		PlayerPrefs.SetInt("level_1", 2);
		start();
		open_level_selection();
		Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => ui.levelParentUI.transform.GetChild(i).GetComponent<Levels>().isLock));
		Assert.Equal(new[] { 3, 2, 0, 0 }, new[] { stars(0), stars(1), stars(2), stars(3) });
		Assert.Equal(Color.green, ui.dotedLinesObj_lvlSelection[4].color);
		Assert.Equal(Color.yellow, ui.dotedLinesObj_lvlSelection[9].color);
		Assert.Equal(Color.white, ui.dotedLinesObj_lvlSelection[10].color);
		// Selection opens on the highest unlocked level, 2, with full rewards. Level 0 has already
		// been passed, so each of its rewards is halved, for example 5000 becomes 2500.
		Assert.Equal("level_2", ui.lvl_heading.text);
		Assert.Equal(new[] { "5000", "200", "300" }, rewards());
		Assert.Equal(2, Game_Manager.levelIndex);
		ui.levelBtnClicked_levelSelection(0);
		Assert.Equal("level_0", ui.lvl_heading.text);
		Assert.Equal(new[] { "2500", "100", "150" }, rewards());
		printed();
		// Choosing locked level 3 is refused: levelIndex and the heading stay on level 0, and
		// noEnoughCoin plays.
		ui.levelBtnClicked_levelSelection(3);
		Assert.Equal(0, Game_Manager.levelIndex);
		Assert.Equal("level_0", ui.lvl_heading.text);
		Assert.Contains("sound: noEnoughCoin", printed());
	}

	[Fact]
	public void starting_a_level_asks_for_its_plane_then_quality_then_loads_the_airport()
	{
		PlayerPrefs.SetInt("UnlockLevel", 2);
		// Plane_1_isLock 0 unlocks plane 1, which the first start of level 2 asks for.
		PlayerPrefs.SetInt("Plane_1_isLock", 0);
		start();
		// A8 has the nitrous particles but no turbo effect.
		UnityEngine.Object.Destroy(gm.gamePlayAeroplaneParent.transform.GetChild(1).Find("TurboEffect").gameObject);
		open_level_selection();
		// The first start opens the garage to change planes, with plane 1 chosen and speed 45.
		ui.startBtnClicked_levelSelection();
		Assert.True(ui.changeSpecificAeroPlane.activeSelf);
		Assert.True(ui.Garaj_panel.activeSelf);
		Assert.False(ui.LevelSelection_panel.activeSelf);
		wait(1);
		Assert.Equal(1, gm.aeroplaneIndex);
		Assert.True(gm.garajAeroplaneParent.transform.GetChild(1).gameObject.activeSelf);
		Assert.Equal("45", ui.speedTxt.text);
		ui.changeBtnClicked_changePlane();
		wait(1);
		Assert.False(ui.changeSpecificAeroPlane.activeSelf);
		ui.nextBtnClicked_garaj();
		wait(1);
		// The next start shows the quality panel without loading. After the panel is hidden, start
		// shows the loading screen.
		ui.startBtnClicked_levelSelection();
		Assert.True(ui.quality_panel.activeSelf);
		Assert.False(ui.Loading_panel.activeSelf);
		ui.hide_quality_panel();
		printed();
		ui.startBtnClicked_levelSelection();
		Assert.True(ui.Loading_panel.activeSelf);
		Assert.False(ui.LevelSelection_panel.activeSelf);
		wait(4);
		Assert.False(ui.Loading_panel.activeSelf);
		Assert.True(gm.AirPort_Obj.activeSelf);
		Assert.False(gm.Garaj_Obj.activeSelf);
		// Only level 2's object is active. Analytics counts levels from 1, so levelIndex 2 logs
		// level_index=3, and time is stopped behind the target panel.
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => gm.level_parent.transform.GetChild(i).gameObject.activeSelf));
		GameObject plane = gm.gamePlay_active_plane;
		Assert.Equal("A8", plane.name);
		Assert.True(plane.activeInHierarchy);
		// Positions are compared through ToString, which rounds the components.
		Assert.Equal(new Vector3(40, 7.2f, 0).ToString(), plane.transform.position.ToString());
		Assert.True(ui.target_panel.activeSelf);
		Assert.Equal("Fly to the airship 3 and land in it.", ui.targetText_targetPanel.text);
		Assert.Equal(0, Time.timeScale);
		string s = printed();
		Assert.Contains("analytics: level_start_VC_1 level_index=3", s);
		Assert.Contains("sound: gamePlay_music", s);
	}

	[Fact]
	public void quality_low_and_high_switch_their_objects()
	{
		open_level_selection();
		ui.startBtnClicked_levelSelection();
		Assert.True(ui.quality_panel.activeSelf);
		// Option 1 turns the low-quality objects on and the high-quality ones off, and option 0
		// does the reverse. Each is checked after the panel is hidden.
		ui.qualityChangeBtnClicked(1);
		ui.hide_quality_panel();
		Assert.False(ui.quality_panel.activeSelf);
		Assert.False(gm.highQuality[0].activeSelf);
		Assert.True(gm.lowQuality[0].activeSelf);
		ui.qualityChangeBtnClicked(0);
		ui.hide_quality_panel();
		Assert.True(gm.highQuality[0].activeSelf);
		Assert.False(gm.lowQuality[0].activeSelf);
	}

	[Fact]
	public void coins_count_in_steps_and_end_exact()
	{
		int total = 0;
		// Runs one coin change. The label must show total + first at once, reach the exact new
		// total after 5.5 s, match the saved Coin, and print coinADD the given number of times.
		void counts(Action act, int change, int first, int sounds)
		{
			printed();
			act();
			Assert.Equal((total + first).ToString(), ui.coinText[0].text);
			wait(5.5f);
			total += change;
			Assert.Equal(total.ToString(), ui.coinText[0].text);
			Assert.Equal(total, PlayerPrefs.GetInt("Coin"));
			Assert.Equal(sounds, Regex.Matches(printed(), "sound: coinADD").Count);
		}
		// For example, adding 2350 shows 100 at once and plays 73 sounds, and subtracting 150
		// starts at -1 and plays 75. The silent adds play none.
		counts(() => gm.AddCoin(2350), 2350, 100, 73);
		counts(() => gm.AddCoin(120), 120, 50, 22);
		counts(() => gm.AddCoin(40), 40, 40, 1);
		counts(() => gm.AddCoin_withoutSound(1230), 1230, 50, 0);
		counts(() => gm.AddCoin_withoutSound(345), 345, 10, 0);
		counts(() => gm.AddCoin_withoutSound(7), 7, 7, 0);
		counts(() => gm.subtractCoin(1234), -1234, -123, 7);
		counts(() => gm.subtractCoin(777), -777, -155, 3);
		counts(() => gm.subtractCoin(301), -301, -150, 1);
		counts(() => gm.subtractCoin(150), -150, -1, 75);
	}

	[Fact]
	public void unlock_level_keeps_the_highest_and_halves_rewards_below_it()
	{
		// Setting 1 after 3 keeps the value at 3. Selection then opens on level 3 with full
		// rewards, and level 2 below it shows half.
		Prefrences.instance.setUnlockLevel(3);
		Prefrences.instance.setUnlockLevel(1);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevel"));
		open_level_selection();
		Assert.Equal(new[] { "5000", "200", "300" }, rewards());
		ui.levelBtnClicked_levelSelection(2);
		Assert.Equal(new[] { "2500", "100", "150" }, rewards());
		ui.levelBtnClicked_levelSelection(3);
		Assert.Equal(new[] { "5000", "200", "300" }, rewards());
	}

	[Fact]
	public void time_format_pads_hours_minutes_and_seconds()
	{
		// Hours, minutes and seconds are padded to two digits, so 3725 s gives 01 : 02 : 05.
		// Fractions are dropped, so 33010.9 gives 09 : 10 : 10, and hours above 99 take more
		// digits.
		Assert.Equal("01 : 02 : 05", ui.Time_Format(3725));
		Assert.Equal("00 : 00 : 00", ui.Time_Format(0));
		Assert.Equal("09 : 10 : 10", ui.Time_Format(33010.9f));
		Assert.Equal("100 : 00 : 59", ui.Time_Format(360059));
	}

	[Fact]
	public void share_stays_locked_until_the_reward_time_since_the_saved_share()
	{
		Assert.True(ui.shareBtn.interactable);
		// shareTime already exists after a fresh start. Overwriting it with a time 100 s ago and
		// restarting locks the button with a 00:03:ss countdown.
		Assert.True(PlayerPrefs.HasKey("shareTime"));
		PlayerPrefs.SetString("shareTime", DateTime.Now.AddSeconds(-100).ToString("MM/dd/yyyy HH:mm:ss"));
		start();
		Assert.False(ui.shareBtn.interactable);
		Assert.Matches(@"^00:03:[0-2]\d$", shareLabel.text);
		// Lowering RewardAfter_inSeconds to 90, below the 100 s already passed, unlocks sharing on
		// the next update.
		gm.RewardAfter_inSeconds = 90;
		wait(0.1f);
		Assert.True(ui.shareBtn.interactable);
		Assert.Equal("SHARE", shareLabel.text);
	}
}
