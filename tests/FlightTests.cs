/*
 * Drives the flight game through its UI handlers and a text command channel, then checks panels,
 * labels, saved preferences and logged output during flight, crashes, pauses and level completion.
 * Each test gets into the air through level(), which walks through the menu, garage, level
 * selection and the first-run quality panel, and then takeoff(), which dismisses the target panel
 * and sets a speed. The static accessors read live objects on every call, so plane follows
 * whichever aircraft Game_Manager currently has active. Output checks read printed() before an
 * action, so the assertion that follows only sees what that action logged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

public class FlightTests : Play
{
	static UI_Manager ui => get<UI_Manager>();
	static Game_Manager gm => get<Game_Manager>();
	static GameObject plane => gm.gamePlay_active_plane;
	/// <summary>
	/// Looks up an object by its exact name. First throws if nothing in Engine.objects matches, so
	/// a wrong name fails the test at this point.
	/// </summary>
	static GameObject obj(string name) => Engine.objects.First(o => o.name == name);
	static string text(string name) => obj(name).GetComponent<Text>().text;
	/// <summary>
	/// Counts how many of the first three children of starObj are active, which gives the 0 to 3
	/// stars earned on the complete panel.
	/// </summary>
	static int stars => Enumerable.Range(0, 3).Count(i => ui.starObj.transform.GetChild(i).gameObject.activeSelf);

	// From the menu into flight on the level, past the quality panel the first time.
	void level(int n = 0, int speed = 60)
	{
		// The menu and garage steps run only when the menu is showing, so level() also works when
		// the game is already on the level selection screen.
		if (ui.Menu_panel.activeSelf)
		{
			ui.playBtnClicked_menu();
			ui.nextBtnClicked_garaj();
		}
		ui.levelBtnClicked_levelSelection(n);
		ui.startBtnClicked_levelSelection();
		// The quality panel interrupts the first start. Option 0 is chosen, the panel is closed
		// and start is pressed again, and that second press loads the level.
		if (ui.quality_panel.activeSelf)
		{
			ui.qualityChangeBtnClicked(0);
			ui.hide_quality_panel();
			ui.startBtnClicked_levelSelection();
		}
		// Four seconds covers loading before takeoff checks for the target panel.
		wait(4);
		takeoff(speed);
	}

	static void takeoff(int speed = 60)
	{
		// Fails early if the level never reached its target panel.
		Assert.True(ui.target_panel.activeSelf);
		// Escape closes the target panel, and the third value of the fly command is the speed. For
		// example, 40 reads back as 41 KM/S and 60 as 61 KM/S in the first test.
		run("key escape");
		run("fly 0 10 " + speed);
		wait(2.5f);
	}

	static void finish()
	{
		// Triggers the finish zone. The complete panel appears between 2 and 2.2 s afterwards, so
		// the 2.2 s wait is just enough.
		run("enter finish");
		wait(2.2f);
	}

	[Fact]
	public void flight_shows_speed_height_and_distance_tilts_past_50_and_throttle_sets_drag()
	{
		// At speed 40 the tilt panel and up-down tilt input stay off, and raising the speed to 60
		// turns both on.
		level(0, 40);
		Assert.Equal("41 KM/S", ui.speedFlyingTxt.text);
		Assert.Equal("25 M", text("HandleTxt"));
		Assert.Equal("67 Mtr", ui.targetDistance.text);
		Assert.False(ui.Tilt_panel.activeSelf);
		Assert.False(gm.tiltInputV.isUpDownEnable);
		run("fly 0 10 60");
		wait(0.3f);
		Assert.Equal("61 KM/S", ui.speedFlyingTxt.text);
		Assert.True(ui.Tilt_panel.activeSelf);
		Assert.True(gm.tiltInputV.isUpDownEnable);
		// A speed slider value of 0.45 gives a drag increase factor of 0.0013 on the plane's
		// controller.
		run("slide speedSlider 0.45");
		wait(0.3f);
		Assert.Equal(0.0013f, plane.GetComponent<AeroplaneController>().m_DragIncreaseFactor);
	}

	[Fact]
	public void booster_doubles_then_restores_engine_power()
	{
		level();
		var engine = plane.GetComponent<AeroplaneController>();
		// The current power is read first so the checks hold whatever the plane's base value is.
		// The first press adds 60 and the second press takes it back off.
		float power = engine.m_MaxEnginePower;
		ui.boosterBtnClicked_gamePlay();
		Assert.Equal("x2", ui.boosterTxt.text);
		Assert.Equal(power + 60, engine.m_MaxEnginePower);
		Assert.Contains("sound: boosterEnable", printed());
		ui.boosterBtnClicked_gamePlay();
		Assert.Equal("x1", ui.boosterTxt.text);
		Assert.Equal(power, engine.m_MaxEnginePower);
		Assert.Contains("sound: boosterDisable", printed());
	}

	[Fact]
	public void tutorial_triggers_show_their_hints_for_a_while_and_type_the_message()
	{
		level();
		// Index i names the object that trigger i should show. The nulls at 3 and 4 mark triggers
		// that are entered but have no hint checked.
		string[] hints = { "tutorialLvl1", "slope_Lvl2", "camera360Tutorial", null, null, "boosterTutorial", "slowDownTutorial_1", "tiltRightTutorial", "tiltLeftTutorial" };
		for (int i = 0; i < hints.Length; i++)
		{
			run("enter tutorialTrigger_" + i);
			if (hints[i] != null)
			{
				Assert.True(obj(hints[i]).activeSelf, hints[i]);
			}
		}
		// slowDownTutorial_2 is not in the list, but one of the triggers must show it as well.
		Assert.True(obj("slowDownTutorial_2").activeSelf);
		Assert.True(ui.msgTriggerObj.activeSelf);
		// The message starts empty and is typed out over time. At 0.7 s it has begun but is not
		// finished.
		Assert.Equal("", text("msgTxt"));
		wait(0.7f);
		Assert.StartsWith("Fo", text("msgTxt"));
		Assert.NotEqual("Follow Checkpoints.", text("msgTxt"));
		// Turning the object off and on again restarts the typing, and two seconds later the full
		// sentence is shown.
		ui.msgTriggerObj.SetActive(false);
		ui.msgTriggerObj.SetActive(true);
		wait(2);
		Assert.Equal("Follow Checkpoints.", text("msgTxt"));
		Assert.Contains("sound: typing", printed());
		// After another 1.5 s every checked hint has hidden itself except slope_Lvl2, which stays
		// up.
		wait(1.5f);
		Assert.All(hints.Where(h => h != null && h != "slope_Lvl2"), h => Assert.False(obj(h).activeSelf, h));
		Assert.True(obj("slope_Lvl2").activeSelf);
	}

	[Fact]
	public void radar_points_to_the_finish_walls_wrap_the_plane_the_tornado_pushes_it_and_the_balloon_is_collected()
	{
		// UnlockLevel is set to 3 so that level 3 can be selected, because level selection refuses
		// locked levels.
		PlayerPrefs.SetInt("UnlockLevel", 3);
		level(3);
		Transform arrow = ui.GamePlay_panel.transform.Find("DirectionMeter");
		// The direction meter points to the finish. Heading 0 gives 0 to 5 degrees, and turning
		// the plane to yaw 90 swings the meter to 85 to 95.
		Assert.InRange(arrow.localEulerAngles.z, 0, 5);
		plane.transform.localEulerAngles = new Vector3(0, 90, 0);
		wait(0.1f);
		Assert.InRange(arrow.localEulerAngles.z, 85, 95);
		var at = plane.transform;
		// Pitch 10 and roll 20 are set so each wall can be checked to change only the yaw.
		at.localEulerAngles = new Vector3(10, 90, 20);
		// Each wall shifts the plane 200 units along one axis and sets its yaw. For example,
		// wall_Front subtracts 200 from x and turns the yaw to 270, keeping pitch 10 and roll 20.
		foreach (var (wall, dx, dy, dz, yaw) in new[] { ("Front", -200, 0, 0, 270), ("Back", 200, 0, 0, 90), ("Left", 0, 0, -200, 180), ("Right", 0, 0, 200, 0), ("Up", 0, -200, 0, 0), ("Down", 0, 200, 0, 0) })
		{
			Vector3 before = at.position;
			run("enter wall_" + wall);
			Assert.Equal(before + new Vector3(dx, dy, dz), at.position);
			// Euler angles are compared with a 0.01 tolerance because float rotations rarely come
			// back exact.
			Assert.True(Vector3.Distance(new Vector3(10, yaw, 20), at.localEulerAngles) < 0.01f, wall + " turned the plane to " + at.localEulerAngles);
		}
		var body = plane.GetComponent<Rigidbody>();
		Vector3 v = body.velocity;
		// A single stay event in the tornado cuts x velocity by more than 6 and leaves z
		// unchanged.
		run("stay tornado");
		Assert.True(body.velocity.x < v.x - 6);
		Assert.Equal(v.z, body.velocity.z);
		printed();
		run("enter airBaloon");
		// The star-for-coin flag is set after a delay rather than on contact: it is false at once
		// and true 0.5 s later.
		Assert.False(Game_Manager.isFindStarforCoin);
		wait(0.5f);
		Assert.True(Game_Manager.isFindStarforCoin);
		Assert.False(obj("balloon").activeSelf);
		Assert.Contains("sound: collectBaloon", printed());
		finish();
		wait(3.5f);
		// The collected balloon gives three stars and a star reward of 200 at the finish.
		Assert.Equal(3, stars);
		Assert.Equal("200", ui.coinStarTxt.text);
	}

	[Fact]
	public void crash_leaves_a_wreck_fails_after_the_explosion_and_logs_the_first_fail_once()
	{
		level();
		printed();
		// Hitting the ground spawns a wreck and an explosion at once and hides the plane and the
		// gameplay panel. The fail panel comes between 0.6 and 0.8 s later.
		run("hit ground");
		Assert.NotNull(GameObject.Find("A4_wreck(Clone)"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.False(plane.activeSelf);
		Assert.False(ui.GamePlay_panel.activeSelf);
		wait(0.6f);
		Assert.False(ui.Fail_panel.activeSelf);
		wait(0.2f);
		Assert.True(ui.Fail_panel.activeSelf);
		string s = printed();
		Assert.Contains("sound: destroyPlane", s);
		// The first failure logs both events and saves level_fail_individual_1 as 1.
		Assert.Contains("analytics: level_fail_individual fail=1", s);
		Assert.Contains("analytics: Level_Fail_VC_1 fail=1", s);
		Assert.Equal(1, PlayerPrefs.GetInt("level_fail_individual_1"));
		// After a retry, a second crash logs Level_Fail_VC_1 again with fail=1, but
		// level_fail_individual is not logged again.
		ui.retryBtnClicked_fail();
		takeoff();
		printed();
		run("hit ground");
		s = printed();
		Assert.Contains("analytics: Level_Fail_VC_1 fail=1", s);
		Assert.DoesNotContain("level_fail_individual", s);
	}

	[Fact]
	public void finish_shows_stars_and_coins_unlocks_the_next_level_and_asks_for_a_rating_every_third_time()
	{
		level();
		run("enter finish");
		wait(2);
		Assert.False(ui.Complete_panel.activeSelf);
		wait(0.2f);
		Assert.True(ui.Complete_panel.activeSelf);
		// Finishing level 0 raises UnlockLevel to 1, which opens the next level.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
		wait(3.5f);
		Assert.Equal(3, stars);
		// The first completion pays 5000 + 200 + 300 = 5500, which matches the coin label and the
		// saved Coin. The three stars are saved both as Star and as level_0.
		Assert.Equal(new[] { "5000", "200", "300" }, new[] { ui.coinCompleteTxt.text, ui.coinStarTxt.text, ui.coinDontRetryTxt.text });
		Assert.Equal("5500", ui.coinText[0].text);
		Assert.Equal("3", ui.starText[0].text);
		Assert.Equal(5500, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(3, PlayerPrefs.GetInt("Star"));
		Assert.Equal(3, PlayerPrefs.GetInt("level_0"));
		// Two more finishes make three completions in all, and the third shows RateUS instead of
		// the complete panel. Escape closes it and brings the complete panel back.
		for (int i = 0; i < 2; i++)
		{
			ui.restartBtnClicked_complete();
			takeoff();
			finish();
		}
		Assert.True(ui.RateUS_panel.activeSelf);
		Assert.False(ui.Complete_panel.activeSelf);
		run("key escape");
		Assert.True(ui.Complete_panel.activeSelf);
	}

	[Fact]
	public void complete_panel_goes_on_stops_for_a_plane_change_restarts_ends_after_the_last_level_and_leaves()
	{
		// rateUs is set to 1, the value the menu's rate button saves, and UnlockLevel 10 lets
		// level 10 be picked further down.
		PlayerPrefs.SetInt("rateUs", 1);
		PlayerPrefs.SetInt("UnlockLevel", 10);
		level();
		finish();
		printed();
		ui.nextBtnClicked_complete_new();
		// Next loads level 1 directly. levelIndex becomes 1, the target text names airship 2, and
		// analytics reports the 1-based index 2.
		Assert.Equal(1, Game_Manager.levelIndex);
		Assert.True(obj("Level_1").activeSelf);
		Assert.Equal("Fly to the airship 2 and land in it.", ui.targetText_targetPanel.text);
		Assert.Contains("analytics: level_start_VC_1 level_index=2", printed());
		takeoff();
		finish();
		// After level 1, next leads to level selection after a wait instead of straight into
		// flight.
		ui.nextBtnClicked_complete_new();
		wait(4);
		Assert.True(ui.LevelSelection_panel.activeSelf);
		Assert.False(ui.Menu_panel.activeSelf);
		level(10);
		finish();
		// Restart puts the plane back at level 10's start point, with x at 200.
		ui.restartBtnClicked_complete();
		Assert.False(ui.Complete_panel.activeSelf);
		Assert.True(ui.GamePlay_panel.activeSelf);
		Assert.Equal(new Vector3(200, 2.2f, 0), plane.transform.position);
		takeoff();
		finish();
		// Next after level 10 shows the all-levels-complete panel, and OK returns to the menu.
		ui.nextBtnClicked_complete_new();
		Assert.True(ui.completeAllLevels_panel.activeSelf);
		Assert.False(ui.Complete_panel.activeSelf);
		ui.okBtnClicked_completeAllLevel();
		Assert.True(ui.Menu_panel.activeSelf);
		level();
		finish();
		// Menu from the complete panel reaches the menu within four seconds and deactivates the
		// plane.
		ui.menuBtnClicked_complete();
		wait(4);
		Assert.True(ui.Menu_panel.activeSelf);
		Assert.False(plane.activeSelf);
	}

	[Fact]
	public void fail_panel_retries_the_level_or_goes_to_the_menu()
	{
		level();
		run("hit ground");
		wait(1);
		printed();
		// Retry removes the wreck, reactivates the plane at the start point (0, 2.2, 0) and logs
		// restart=1.
		ui.retryBtnClicked_fail();
		Assert.False(ui.Fail_panel.activeSelf);
		Assert.Null(GameObject.Find("A4_wreck(Clone)"));
		Assert.True(plane.activeSelf);
		Assert.Equal(new Vector3(0, 2.2f, 0), plane.transform.position);
		Assert.Contains("analytics: level_restart_VC_1 restart=1", printed());
		takeoff();
		run("hit ground");
		wait(1);
		// Leaving for the menu from the fail panel also clears the wreck.
		ui.menuBtnClicked_fail();
		wait(4);
		Assert.True(ui.Menu_panel.activeSelf);
		Assert.False(ui.Fail_panel.activeSelf);
		Assert.Null(GameObject.Find("A4_wreck(Clone)"));
	}

	[Fact]
	public void pause_resumes_restarts_or_leaves_with_an_ad_every_second_pause()
	{
		level();
		// Pausing stops time and mutes the music. Neither of the first two pauses shows an
		// interstitial.
		ui.pauseBtnClicked_gamePlay();
		wait(0.5f);
		Assert.True(ui.Pause_panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(get<Sound_Manager>().music_source.mute);
		Assert.DoesNotContain("ad: interstitial", printed());
		ui.restartBtnClicked_pause();
		Assert.False(ui.Pause_panel.activeSelf);
		Assert.Equal(new Vector3(0, 2.2f, 0), plane.transform.position);
		takeoff();
		ui.pauseBtnClicked_gamePlay();
		wait(0.5f);
		Assert.DoesNotContain("ad: interstitial", printed());
		Assert.True(get<Sound_Manager>().music_source.mute);
		ui.resumeBtnClicked_pause();
		Assert.True(ui.GamePlay_panel.activeSelf);
		Assert.False(get<Sound_Manager>().music_source.mute);
		Assert.Equal(1, Time.timeScale);
		// Resuming straight after a pause still leaves timeScale at 1 half a second later.
		ui.pauseBtnClicked_gamePlay();
		ui.resumeBtnClicked_pause();
		wait(0.5f);
		Assert.Equal(1, Time.timeScale);
		// The output gathered since the second pause's check, which covers the third and fourth
		// pauses, contains an interstitial.
		ui.pauseBtnClicked_gamePlay();
		wait(0.5f);
		Assert.Contains("ad: interstitial", printed());
		ui.menuBtnClicked_pause();
		wait(4);
		Assert.True(ui.Menu_panel.activeSelf);
		// Going to the menu from pause restores normal time.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void background_logs_where_the_player_left_and_hides_the_banner_and_low_memory_goes_on()
	{
		// The exit value in homeBtn_VC_1 depends on the screen: 0 from the in-app screen and 1
		// from a paused level. Both cases hide the banner.
		ui.inAppBtnClicked();
		printed();
		run("background");
		string s = printed();
		Assert.Contains("analytics: homeBtn_VC_1 exit=0", s);
		Assert.Contains("ad: smart banner hidden", s);
		run("foreground");
		ui.backBtnClicked_inApp();
		level();
		ui.pauseBtnClicked_gamePlay();
		wait(0.5f);
		printed();
		run("background");
		s = printed();
		Assert.Contains("analytics: homeBtn_VC_1 exit=1", s);
		Assert.Contains("ad: smart banner hidden", s);
		run("foreground");
		ui.resumeBtnClicked_pause();
		// After a low-memory event the plane keeps moving forward in z and the gameplay panel
		// stays up.
		run("lowmemory");
		float z = plane.transform.position.z;
		wait(0.5f);
		Assert.True(plane.transform.position.z > z);
		Assert.True(ui.GamePlay_panel.activeSelf);
	}

	[Fact]
	public void title_is_drawn_blending_from_the_gradients_bottom_to_top_colour()
	{
		wait(0.1f);
		var vertices = get<Gradient>().GetComponent<Text>().vertices;
		// The bottom vertex pair sits at y -50 in black and the top pair at y 50 in white, all
		// opaque, so the title blends from bottom 0 to top 255.
		Assert.Equal(new float[] { -50, 50, 50, -50 }, vertices.Select(v => v.position.y).ToArray());
		Assert.Equal(new byte[] { 0, 255, 255, 0 }, vertices.Select(v => v.color.r).ToArray());
		Assert.Equal(new byte[] { 0, 255, 255, 0 }, vertices.Select(v => v.color.g).ToArray());
		Assert.All(vertices, v => Assert.Equal(255, v.color.a));
		printed();
		// The show command prints the title line together with both gradient colours.
		run("show");
		Assert.Contains("title: SKY PILOT (bottom 0,0,0 top 255,255,255)\n", printed());
	}

	[Fact]
	public void level_complete_credits_exactly_the_reward_whatever_the_counter_shows_and_half_once_passed()
	{
		// The odd rewards test the rounding. The complete counter shows 1250 for 1255, yet the
		// exact 1255 + 75 + 650 = 1980 is credited.
		var lvl = ui.levelParentUI.transform.GetChild(0).GetComponent<Levels>();
		(lvl.coin_completeMission, lvl.coin_getStar, lvl.coin_dontRetry) = (1255, 75, 650);
		level();
		finish();
		wait(4);
		Assert.Equal(new[] { "1250", "75", "650" }, new[] { ui.coinCompleteTxt.text, ui.coinStarTxt.text, ui.coinDontRetryTxt.text });
		Assert.Equal(1980, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("1980", ui.coinText[0].text);
		// Replaying a passed level halves each reward with integer division, crediting 627, 37 and
		// 325. The counters meanwhile show 620, 37 and 320.
		ui.restartBtnClicked_complete();
		takeoff();
		finish();
		wait(4);
		Assert.Equal(new[] { "620", "37", "320" }, new[] { ui.coinCompleteTxt.text, ui.coinStarTxt.text, ui.coinDontRetryTxt.text });
		Assert.Equal(1980 + 627 + 37 + 325, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void replays_keep_a_levels_best_stars_and_add_only_the_gain()
	{
		// The saved values give 7 total stars with 2 of them on level 0, and start() runs with
		// these values in place.
		PlayerPrefs.SetInt("Star", 7);
		PlayerPrefs.SetInt("level_0", 2);
		start();
		level();
		finish();
		// Three stars on a level that already had 2 add only the gain of 1, which gives 8.
		Assert.Equal("8", ui.starText[0].text);
		Assert.Equal(3, PlayerPrefs.GetInt("level_0"));
		ui.restartBtnClicked_complete();
		takeoff();
		// This run crashes and retries before finishing and earns 2 stars. The best of 3 is kept
		// and the total stays at 8.
		run("hit ground");
		wait(1);
		ui.retryBtnClicked_fail();
		takeoff();
		finish();
		wait(2);
		Assert.Equal(2, stars);
		Assert.Equal("8", ui.starText[0].text);
		Assert.Equal(8, PlayerPrefs.GetInt("Star"));
		Assert.Equal(3, PlayerPrefs.GetInt("level_0"));
	}
}
