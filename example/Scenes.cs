// The game's three scenes, built in code: what Unity's scene files would hold, as far as the scripts read it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class Scenes
{
	/// <summary>
	/// Each key is a scene name given to SceneManager.LoadScene, and each value the method that
	/// builds that scene.
	/// </summary>
	public static void register()
	{
		Engine.scenes["Splash"] = splash;
		Engine.scenes["Ads_Initialization"] = adsInitialization;
		Engine.scenes["Game_Play"] = gamePlay;
	}

	/// <summary>
	/// SetParent with worldPositionStays false keeps the child's local transform as given, so a
	/// localPosition set later is relative to the parent; with no parent the object is a scene
	/// root.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		// The active state is set after parenting; an inactive object hides its subtree until a
		// script turns it on.
		go.SetActive(active);
		return go;
	}

	static Text text(string name, GameObject parent, string s = "", bool active = true)
	{
		var t = make(name, parent, active).AddComponent<Text>();
		t.text = s;
		return t;
	}

	static Image image(string name, GameObject parent, bool active = true)
	{
		return make(name, parent, active).AddComponent<Image>();
	}

	/// <summary>
	/// Only maxValue is set; minValue and value keep the Slider's defaults.
	/// </summary>
	static Slider slider(string name, GameObject parent, float max)
	{
		var s = make(name, parent).AddComponent<Slider>();
		s.maxValue = max;
		return s;
	}

	/// <summary>
	/// Left unparented and handed to Engine.MakePrefab; scripts copy such objects with Instantiate,
	/// as AirShip_collider does with the complete camera and the water shower.
	/// </summary>
	static GameObject prefab(string name)
	{
		var go = new GameObject(name);
		Engine.MakePrefab(go);
		return go;
	}

	// A level's part that Game_Manager.showLevel switches on.
	static GameObject item(string name, GameObject level)
	{
		var go = make(name, level);
		go.tag = "enableItems";
		return go;
	}

	static Color[] colors(params float[] grey)
	{
		// Blue is 1.1 times the grey, so 0.5 gives (0.5, 0.5, 0.55), a slightly blue shade.
		return Array.ConvertAll(grey, g => new Color(g, g, g * 1.1f));
	}

	static void splash()
	{
		// The splash scene is a single object whose script is flagged as the account splash.
		make("Splash").AddComponent<helping_function_myScript>().isAccountSplash = true;
	}

	static void adsInitialization()
	{
		make("_ads_manager").AddComponent<_ads_manager>();
		// Here the loading panel starts active and is set to the splash_to_gamePlay kind.
		loadingPanel(make("Canvas"), true).loadingType = Loading_type.splash_to_gamePlay;
	}

	/// <summary>
	/// The slider runs up to 100, with a text beside it; the ads scene shows the panel at once,
	/// while the play scene keeps it hidden.
	/// </summary>
	static Loading loadingPanel(GameObject canvas, bool active)
	{
		var panel = make("Loading_panel", canvas, active);
		var loading = panel.AddComponent<Loading>();
		loading.slider = slider("slider", panel, 100);
		loading.loadingTxt = text("Text", panel);
		return loading;
	}

	/// <summary>
	/// Builds Prefrences, Sound_Manager, UI_Manager and then Game_Manager, with the canvas wired to
	/// UI_Manager before the world is wired to Game_Manager.
	/// </summary>
	public static void gamePlay()
	{
		make("Prefrences").AddComponent<Prefrences>();
		var sound = make("Sound_Manager").AddComponent<Sound_Manager>();
		sound.effects_source = make("effects", sound.gameObject).AddComponent<AudioSource>();
		sound.music_source = make("music", sound.gameObject).AddComponent<AudioSource>();
		sound.lighting_source = make("lighting", sound.gameObject).AddComponent<AudioSource>();
		// Music and thunder loop; effects are played as one-shots, so their source needs no loop.
		sound.music_source.loop = sound.lighting_source.loop = true;
		sound.lighting_source.clip = new AudioClip("thunder");
		// Every public AudioClip field gets a clip named after the field without "_clip":
		// buttonClick_clip becomes "buttonClick", and menu_music keeps its name. The bool and
		// instance fields are skipped by their type.
		foreach (var f in typeof(Sound_Manager).GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
			{
				f.SetValue(sound, new AudioClip(f.Name.Replace("_clip", "")));
			}
		}
		var ui = make("UI_Manager").AddComponent<UI_Manager>();
		canvas(ui);
		world(make("Game_Manager").AddComponent<Game_Manager>());
	}

	static void canvas(UI_Manager ui)
	{
		var c = make("Canvas");
		// Panels start as inactive children of the canvas; of the canvas's panels, only
		// Menu_panel, made with make directly, starts shown.
		GameObject panel(string name) => make(name, c, false);
		var coins = new List<Text>();
		var stars = new List<Text>();
		// Each purse adds one coin text and one star text; the menu, garage and level selection
		// give three of each, later handed to ui.coinText and ui.starText in that order.
		void purse(GameObject p)
		{
			coins.Add(text("coins", p));
			stars.Add(text("stars", p));
		}

		var menu = ui.Menu_panel = make("Menu_panel", c);
		text("title", menu, "SKY PILOT").gameObject.AddComponent<Gradient>();
		purse(menu);
		ui.shareBtn = make("shareBtn", menu).AddComponent<Button>();
		text("Text", ui.shareBtn.gameObject, "SHARE");

		var garage = ui.Garaj_panel = panel("Garaj_panel");
		purse(garage);
		var buttons = make("planeButtons", garage);
		ui.garajPlaneParent = buttons.transform;
		// Four plane buttons, one for each garage plane built in world, each with a hidden coin
		// icon and a hidden price text.
		for (int i = 0; i < 4; i++)
		{
			var b = image("planeBtn_" + i, buttons).gameObject;
			image("coinIcon", b, false);
			text("Text", b, "", false);
		}
		ui.maxSpeed = image("speedBar", garage);
		ui.speedTxt = text("speed", garage);
		ui.handling = image("handlingBar", garage);
		ui.handlingTxt = text("handling", garage);
		ui.weight = image("weightBar", garage);
		ui.weightTxt = text("weight", garage);
		// The starting state fits the first plane, which is unlocked: next and selected are shown,
		// unlock and locked are hidden.
		ui.next_or_unlock_btn = make("next_or_unlock_btn", garage);
		make("next", ui.next_or_unlock_btn);
		make("unlock", ui.next_or_unlock_btn, false);
		ui.selectOrLockObj = make("selectOrLock", garage);
		make("selected", ui.selectOrLockObj);
		make("locked", ui.selectOrLockObj, false);
		ui.unlockTutorialObj = make("unlockTutorial", garage, false);
		ui.blackImg = image("blackImg", garage, false);

		// Level selection: the 11 levels, and the path to them, five entries a level: four dots, then the level itself.
		var select = ui.LevelSelection_panel = panel("LevelSelection_panel");
		purse(select);
		var scroll = make("ScrollRect", select);
		var content = ui.levelParentUI = make("content", scroll);
		var dots = make("path", scroll);
		var path = new List<Image>();
		// Levels 0 to 10 give 11 entries. From level 1 on, each adds five path images, so level i
		// owns entries 5(i−1) to 5(i−1)+4; level 3, for example, owns entries 10 to 14, with its
		// own image at 14, and there are 50 in all.
		for (int i = 0; i <= 10; i++)
		{
			var level = make("level_" + i, content).AddComponent<Levels>();
			level.name = "level_" + i;
			level.levelIndex = i;
			level.Description = i == 0 ? "Take off, climb and fly to the airship." : "Fly to the airship " + (i + 1) + " and land in it.";
			var starParent = make("starParent", level.gameObject);
			// Three star slots, star_1 to star_3, under each level.
			for (int j = 1; j <= 3; j++)
			{
				make("star_" + j, starParent);
			}
			if (i > 0)
			{
				for (int j = 0; j < 4; j++)
				{
					path.Add(image("dot", dots));
				}
				// The level's own image, added to the level object, closes its five-entry block.
				path.Add(level.gameObject.AddComponent<Image>());
			}
		}
		ui.dotedLinesObj_lvlSelection = path.ToArray();
		ui.lvl_heading = text("heading", select);
		ui.lvl_star_1 = text("reward_complete", select);
		ui.lvl_star_2 = text("reward_star", select);
		ui.lvl_star_3 = text("reward_noRetry", select);
		ui.lvl_description = text("description", select);
		ui.targetBG = make("targetBG", select).AddComponent<SmoothFollow>();
		// The map page controller starts on map_1, with map_2 hidden.
		var pages = select.AddComponent<levelSelectionPanels>();
		pages.Panel1 = make("map_1", select);
		pages.Panel2 = make("map_2", select, false);
		pages.leftBtn = make("leftBtn", select);
		pages.RightBtn = make("rightBtn", select);

		ui.changeSpecificAeroPlane = panel("changeSpecificAeroPlane");
		ui.quality_panel = panel("quality_panel");
		ui.Loading_panel = loadingPanel(c, false).gameObject;

		var play = ui.GamePlay_panel = panel("GamePlay_panel");
		make("DirectionMeter", play).AddComponent<Radar>();
		make("boosterTutorial", make("boosterBtn", play), false);
		ui.boosterTxt = text("booster", play, "x1");
		ui.speedFlyingTxt = text("speed", play);
		ui.speedNeedle = make("speedNeedle", play).transform;
		ui.targetDistance = text("distance", play);
		var fps = text("fps", play);
		fps.gameObject.AddComponent<myFPS>().myText = fps;
		// The height slider runs to 500 and the speed slider to 1; only the speed slider carries
		// InputAxisScrollbar, which the slide command also feeds.
		ui.heightSlider = slider("heightSlider", play, 500);
		text("HandleTxt", make("Handle", make("Handle Slide Area", ui.heightSlider.gameObject)));
		var tilt = make("tiltHandler", ui.heightSlider.gameObject);
		tilt.AddComponent<tiltHandlerManager>();
		make("arrow", tilt).AddComponent<Animator>();
		ui.speedSlider = slider("speedSlider", play, 1);
		ui.speedSlider.gameObject.AddComponent<InputAxisScrollbar>();
		make("tutorialLvl1", ui.speedSlider.gameObject, false);
		ui.msgTriggerObj = make("msgTrigger", play, false);
		var msg = text("msgTxt", ui.msgTriggerObj);
		var typing = msg.gameObject.AddComponent<Typetext>();
		typing.letterPause = 0.05f;
		typing.typeSound1 = new AudioClip("typing");
		typing.planesource = msg.gameObject.AddComponent<AudioSource>();
		ui.tutorial_slider = make("speedUpTutorial", play, false);
		ui.tutorial_slider_reduce = new[] { make("slowDownTutorial_1", play, false), make("slowDownTutorial_2", play, false) };
		ui.Tilt_panel = make("Tilt_panel", play, false);
		ui.Tilt_leftRight_tutorial = make("tiltLeftRightTutorial", play, false);
		ui.tilt_right_tutorial = make("tiltRightTutorial", play, false);
		ui.tilt_left_tutorial = make("tiltLeftTutorial", play, false);
		ui.hit_balloon_tutorial = make("hitBalloonTutorial", play, false);
		ui.heightTutorial = make("heightTutorial", play, false);
		ui.camera360Tutorial = make("camera360Tutorial", play, false);
		ui.holdYourMobile_panel = make("holdYourMobile_panel", play, false);

		ui.target_panel = panel("target_panel");
		ui.targetText_targetPanel = text("targetTxt", ui.target_panel);
		ui.Skip_panel = panel("Skip_panel");
		ui.Pause_panel = panel("Pause_panel");
		ui.Fail_panel = panel("Fail_panel");
		var done = ui.Complete_panel = panel("Complete_panel");
		ui.coinCompleteTxt = text("coinComplete", done);
		ui.coinStarTxt = text("coinStar", done);
		ui.coinDontRetryTxt = text("coinDontRetry", done);
		ui.starObj = make("stars", done).AddComponent<starFxController>();
		// Three hidden stars for the complete panel, each flagged to play the star-complete sound.
		for (int j = 1; j <= 3; j++)
		{
			make("star_" + j, ui.starObj.gameObject, false).AddComponent<helping_function_myScript>().isStarCompleteSound = true;
		}
		ui.RateUS_panel = panel("RateUS_panel");
		ui.completeAllLevels_panel = panel("completeAllLevels_panel");
		ui.Quit_panel = panel("Quit_panel");
		ui.InApp_panel = panel("InApp_panel");
		ui.noRewarded_panel = panel("noRewarded_panel");
		ui.coinText = coins.ToArray();
		ui.starText = stars.ToArray();
	}

	static void world(Game_Manager gm)
	{
		gm.Garaj_Obj = make("Garaj");
		var hangar = gm.garajAeroplaneParent = make("garagePlanes", gm.Garaj_Obj);
		var fleet = gm.gamePlayAeroplaneParent = make("planes");
		// Index i pairs the garage plane Plane_i with the flying plane names[i] and the wreck
		// prefab destroyed_plane[i].
		string[] names = { "A4", "A8", "A10", "A12" };
		gm.destroyed_plane = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Only Plane_0 starts active in the hangar.
			var plane = make("Plane_" + i, hangar, i == 0).AddComponent<Aero_Plane>();
			// Stats grow with i: Plane_2 gets maxSpeed 0.6, handling 0.6, weight 0.7, unlock price
			// 8000 and upgrade price 1500. Prefrences later replaces them with values saved under
			// keys built from the object name, such as "Plane_2_maxSpeed".
			plane.maxSpeed = 0.3f + 0.15f * i;
			plane.handling = 0.4f + 0.1f * i;
			plane.weight = 0.5f + 0.1f * i;
			// Plane_0 alone is unlocked, and its unlock price is 0.
			plane.isLock = i > 0;
			plane.unlock_price = 4000 * i;
			plane.upgrade_price = 500 + 500 * i;
			flyingPlane(names[i], fleet);
			gm.destroyed_plane[i] = prefab(names[i] + "_wreck");
		}
		// Both active planes start at child 0, matching the unlocked Plane_0 and the flying A4.
		gm.garaj_active_plane = hangar.transform.GetChild(0).gameObject;
		gm.gamePlay_active_plane = fleet.transform.GetChild(0).gameObject;

		// The airport and everything under it start hidden.
		var port = gm.AirPort_Obj = make("AirPort", null, false);
		var ground = make("ground", port);
		ground.AddComponent<BoxCollider>();
		ground.AddComponent<terrain_Collider>();
		var limits = make("limits", port);
		// One boundary wall for each Limitation_Manager.side value, each told its side.
		foreach (Limitation_Manager.side side in Enum.GetValues(typeof(Limitation_Manager.side)))
		{
			var wall = make("wall_" + side, limits);
			wall.AddComponent<BoxCollider>();
			wall.AddComponent<Limitation_Manager>().mySide = side;
		}

		// The levels: each a start point and a "Final" airship (its first child the finish) some way off.
		var levels = gm.level_parent = make("levels", port);
		var starts = make("startPoints", port);
		gm.startingPositions = new Transform[11];
		var finishCamera = prefab("completeCameraObj");
		finishCamera.AddComponent<helping_function_myScript>();
		// Level i's Final sits at local (0, 60, 800 + 200i), which is z 2800 for level 10, and its
		// start point sits at (20i, 2.2, 0); each position is local to its parent.
		for (int i = 0; i <= 10; i++)
		{
			var level = make("Level_" + i, levels, false);
			// Final is made first under its level, which makes it the level's first child.
			var final = item("Final", level);
			final.transform.localPosition = new Vector3(0, 60, 800 + 200 * i);
			var finish = make("finish", final);
			finish.AddComponent<BoxCollider>();
			var airship = finish.AddComponent<AirShip_collider>();
			airship.isFinish = true;
			// All levels share the one complete-camera prefab.
			airship.completeCameraObj = finishCamera;
			gm.startingPositions[i] = make("start_" + i, starts).transform;
			gm.startingPositions[i].localPosition = new Vector3(20 * i, 2.2f, 0);
		}
		// Level 0 alone gets the hidden slope and nine tutorial triggers, numbered 0 to 8, each
		// pointing at that slope.
		var first = levels.transform.GetChild(0).gameObject;
		var slope = make("slope_Lvl2", first, false);
		for (int i = 0; i <= 8; i++)
		{
			var zone = item("tutorialTrigger_" + i, first);
			zone.AddComponent<BoxCollider>();
			var trigger = zone.AddComponent<TutorialTriggers>();
			trigger.noOfTriggers = i;
			trigger.slope_Lvl2 = slope;
		}
		// The balloon's star counts from level 2 on, so it and the tornado fly in level 3, which any plane may fly.
		var third = levels.transform.GetChild(3).gameObject;
		var balloon = item("balloon", third);
		// The balloon is scaled 3000 on every axis; airBaloon under it carries the tag, the
		// renderer and the collider.
		balloon.transform.localScale = new Vector3(3000, 3000, 3000);
		var airBaloon = make("airBaloon", balloon);
		airBaloon.tag = "airBaloon";
		airBaloon.AddComponent<MeshRenderer>();
		airBaloon.AddComponent<CapsuleCollider>();
		airBaloon.AddComponent<helping_function_myScript>();
		var tornado = item("tornado", third);
		tornado.AddComponent<BoxCollider>();
		tornado.AddComponent<helping_function_myScript>();

		gm.fogParent = make("fog", port);
		gm.lightAnimatorParent = make("runwayLights", port);
		// Two fog sprites and two runway-light animators.
		for (int i = 1; i <= 2; i++)
		{
			make("fog_" + i, gm.fogParent).AddComponent<SpriteRenderer>();
			make("runwayLight_" + i, gm.lightAnimatorParent).AddComponent<Animator>();
		}
		// The high-quality objects start shown and the low-quality ones hidden.
		gm.highQuality = new[] { make("highQuality", port) };
		gm.lowQuality = new[] { make("lowQuality", port, false) };
		// Four skyboxes; three fog colours; day and night light settings of five colours each, all
		// built by colors from greys.
		gm.skyBox = new[] { new Material("sky_hangar"), new Material("sky_day"), new Material("sky_storm"), new Material("sky_night") };
		gm.fogColor = colors(0.8f, 0.45f, 0.1f);
		gm.DayLightSettig = colors(0.8f, 0.7f, 0.5f, 1f, 0.6f);
		gm.NightLightSettig = colors(0.2f, 0.15f, 0.1f, 0.4f, 0.2f);
		gm.directionLight = new[] { make("sun").AddComponent<Light>(), make("fillLight").AddComponent<Light>() };

		// The camera rig starts hidden: gamePlayCamera, then a pivot with both camera scripts, an
		// arm and Main Camera.
		var camera = gm.gamePlayAeroplaneCamera = make("gamePlayCamera", null, false);
		var pivot = make("pivot", camera);
		pivot.AddComponent<OrbitCameraGamePlay>();
		pivot.AddComponent<AutoCam>();
		make("Main Camera", make("arm", pivot)).AddComponent<Camera>();
		gm.tiltInputV = make("tiltInputV").AddComponent<TiltInput>();
		gm.tiltInputH = make("tiltInputH").AddComponent<TiltInput>();

		gm.explosionObj = prefab("explosion");
		gm.waterThroughObj = prefab("WaterShower");
		gm.waterThroughObj.AddComponent<helping_function_myScript>();
		gm.upgrade_particleEffect = prefab("upgradeParticles");
		gm.unlock_particleEffect = prefab("unlockParticles");
		gm.RewardAfter_inSeconds = 300;
	}

	static void flyingPlane(string name, GameObject fleet)
	{
		var plane = make(name, fleet, false);
		// The Player tag is what AirShip_collider checks before completing a level.
		plane.tag = "Player";
		plane.AddComponent<Rigidbody>();
		plane.AddComponent<BoxCollider>();
		plane.AddComponent<AeroplaneController>();
		var audio = plane.AddComponent<AeroplaneAudio>();
		// The engine and the wind each get their own AudioSource on the plane.
		audio.m_EngineSoundSource = plane.AddComponent<AudioSource>();
		audio.m_EngineSoundSource.clip = new AudioClip("engine");
		audio.m_WindSoundSource = plane.AddComponent<AudioSource>();
		audio.m_WindSoundSource.clip = new AudioClip("wind");
		make("nitrousSpeedParticle", plane).AddComponent<ParticleSystem>();
		// The turbo effect starts hidden, while the nitrous particles and the balloon attractor
		// start active.
		make("TurboEffect", plane, false).AddComponent<ParticleSystem>();
		make("BaloonAttract", plane);
		var wheel = make("WheelFront", plane);
		wheel.transform.localPosition = new Vector3(0, -1, 2);
		// The front wheel sits at local (0, −1, 2) with an empty, non-null smoke list.
		wheel.AddComponent<helping_function_myScript>().tyreSmokeObjects = new GameObject[0];
	}
}
