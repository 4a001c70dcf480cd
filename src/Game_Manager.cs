/*
 * Runs the flight game's flow on one scene object, switching between the garage view where a plane
 * is chosen and the airport view where a level is flown. Entering a level sets lighting, fog and
 * skybox for that level, places the plane chosen in the garage at the level's start point, and
 * applies that plane's upgrade stats to its flight controller. Two coroutines started once in
 * Start poll the active gameplay plane while the gameplay panel is shown, feeding speed, height
 * and target distance to the UI and driving speed particles and drag. Coin and star totals live in
 * static fields; they change step by step in coroutines for the counter animation and are saved
 * through Prefrences after the last step. Update keeps polling a persisted share timestamp until
 * the share cooldown has run out.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Aeroplane;


/// <summary>
/// Reached elsewhere through the static instance property; most members assume the garage and
/// gameplay plane parents hold their planes in the same child order, so one aeroplaneIndex selects
/// the same plane in both.
/// </summary>
public class Game_Manager : MonoBehaviour
{
	#region public variables
	[HideInInspector] public GameObject garajAeroplaneParent;
	[HideInInspector] public GameObject gamePlayAeroplaneParent;
	[HideInInspector] public int aeroplaneIndex;
	[HideInInspector] public GameObject garaj_active_plane;
	[HideInInspector] public GameObject gamePlay_active_plane;

	[HideInInspector] public GameObject Garaj_Obj;
	[HideInInspector] public GameObject AirPort_Obj;
	[HideInInspector] public Transform startingPosition_airportPlane;
	/// <summary>
	/// Indexed by levelIndex, so it needs an entry for every level that can be started.
	/// </summary>
	[HideInInspector] public Transform[] startingPositions;
	[HideInInspector] public Transform startingLookAt_airportPlane;
	[HideInInspector] public GameObject gamePlayAeroplaneCamera;
	[HideInInspector] public GameObject level_parent;
	[HideInInspector] public GameObject explosionObj;
	[HideInInspector] public GameObject waterThroughObj;
	/// <summary>
	/// Level number shared by all callers; 0 hides the radar and shows the tilt panel, 1 uses night
	/// lighting and blocks tilt control, and 1, 2, 5, 7 and 9 start with the speed slider at
	/// maximum.
	/// </summary>
	public static int levelIndex;
	/// <summary>
	/// Holds -1 until showLevel_onlyAnimation records which level the demo animation was shown for.
	/// </summary>
	public static int tempIndexUseAfterAnimation = -1;
	/// <summary>
	/// Flags set and cleared only through retryLevel, collectStar and their reset methods; they are
	/// read outside this class.
	/// </summary>
	public static bool isRetryforCoin;
	public static bool isFindStarforCoin;

	/// <summary>
	/// Found by child name on the gameplay plane each time a level starts; either stays null when
	/// that plane has no such child, and every use checks for that.
	/// </summary>
	private ParticleSystem AirParticles;
	private ParticleSystem BoosterParticles;

	[HideInInspector] public GameObject mobileControl;
	[HideInInspector] public GameObject[] destroyed_plane;
	[HideInInspector] public GameObject upgrade_particleEffect;
	[HideInInspector] public GameObject unlock_particleEffect;
	[HideInInspector] public GameObject runwayCollider;
	[HideInInspector] public GameObject runwayCollider2;

	private Radar radarScript;
	/// <summary>
	/// Last sampled rigidbody speed, updated every 0.2 s during gameplay; it keeps its old value
	/// while the plane controller is being reacquired.
	/// </summary>
	[HideInInspector] public float planeSpeed;

	/// <summary>
	/// Index 0 is used for the garage, 3 for level 1, 2 for level 2 and 1 for every other level.
	/// </summary>
	[HideInInspector] public Material[] skyBox;
	[HideInInspector] public GameObject fogParent;
	/// <summary>
	/// Index 2 is used for level 1, 1 for level 2 and 0 for every other level; the same colour is
	/// applied to render fog, the gameplay camera background and every fog sprite.
	/// </summary>
	[HideInInspector] public Color[] fogColor;

	[HideInInspector] public TiltInput tiltInputV, tiltInputH;
	/// <summary>
	/// Five entries each, in order: ambient sky, ambient equator, ambient ground, then the colours
	/// of directionLight[0] and directionLight[1].
	/// </summary>
	[HideInInspector] public Color[] NightLightSettig, DayLightSettig;

	[HideInInspector] public Light[] directionLight;
	[HideInInspector] public GameObject[] highQuality, lowQuality;
	[HideInInspector] public GameObject lightAnimatorParent;
	public static bool isLevelCompleted;
	/// <summary>
	/// Read when a level starts: outside level 1 a low setting removes the skybox; applyQuality
	/// uses it to switch object groups.
	/// </summary>
	public static bool qualitySetHigh = true;
	#endregion

	#region private variables
	/// <summary>
	/// Cached by the instance getter after its first scene search.
	/// </summary>
	private static Game_Manager Instance = null;
	/// <summary>
	/// In-memory totals that the UI reads; the coin and star coroutines write them step by step and
	/// persist them only after their last step.
	/// </summary>
	private static int Coin;
	private static int Star;
	/// <summary>
	/// Engine power of the current plane after its upgrades, saved so turboEffect can add a boost
	/// and later restore the plain value.
	/// </summary>
	private static float tempMaxSpeed;
	/// <summary>
	/// isSharable starts false, so Update checks the share cooldown every frame until it has
	/// expired.
	/// </summary>
	[HideInInspector] public bool isTitleAnimated, isSharable;
	private bool boostbool;
	/// <summary>
	/// Counts completed levels for the running process only; every third one may show the rate
	/// panel.
	/// </summary>
	private static int noOfLevelComplete;
	/// <summary>
	/// Guards check_Height_Speed so tilt control is switched on once per take-off and not on every
	/// poll.
	/// </summary>
	private static bool isControlEnable;
	/// <summary>
	/// Cooldown length between shares; checkTotalTimeForShare compares it with the time since the
	/// stored share timestamp.
	/// </summary>
	[HideInInspector] public float RewardAfter_inSeconds;
	private bool isFirstTime;
	public static bool isQualitySet;
	#endregion

	#region singleton region
	/// <summary>
	/// Lazily finds the scene's Game_Manager on first use and reuses it; the result is null if no
	/// such object exists.
	/// </summary>
	public static Game_Manager instance
	{
		get
		{
			if (Instance == null)
			{
				Instance = FindObjectOfType<Game_Manager>();
			}

			return Instance;
		}
	}
	#endregion

	#region start and update
	/// <summary>
	/// Both polling coroutines start here and run for the object's lifetime; they idle in 2 s waits
	/// until the gameplay panel becomes active.
	/// </summary>
	void Start()
	{
		StartCoroutine(check_Height_Speed());
		StartCoroutine(checkTargetDistance());
		Garaj_Obj.SetActive(true);
		AirPort_Obj.SetActive(false);
		RenderSettings.skybox = skyBox[0];

		// The radar is looked up by the child name DirectionMeter under the gameplay panel, so
		// that UI hierarchy must exist before this runs.
		if (radarScript == null)
		{
			radarScript = UI_Manager.instance.GamePlay_panel.transform.Find("DirectionMeter").GetComponent<Radar>();
		}

		// Stops the device from dimming or sleeping, since tilt play involves no touch input for
		// long stretches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// On a low-memory warning from the OS, OnLowMemory frees assets that nothing references
		// any longer.
		Application.lowMemory += OnLowMemory;
		// The scene opens in the garage, so day lighting is applied; the same five assignments
		// recur whenever a level or the menu is shown.
		RenderSettings.ambientSkyColor = DayLightSettig[0];
		RenderSettings.ambientEquatorColor = DayLightSettig[1];
		RenderSettings.ambientGroundColor = DayLightSettig[2];
		directionLight[0].color = DayLightSettig[3];
		directionLight[1].color = DayLightSettig[4];
	}

	void OnLowMemory()
	{
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region this function is used to show gameObjects on garaj screen
	/// <summary>
	/// Shows one garage plane and its details; the UI thumbnail list is indexed in parallel with
	/// the garage plane children.
	/// </summary>
	public void show_aeroPlane(int index)
	{
		// Every plane is hidden and every thumbnail faded to almost transparent (alpha 0.01), so
		// exactly the chosen one stays visible and highlighted.
		for (int i = 0; i < garajAeroplaneParent.transform.childCount; i++)
		{
			garajAeroplaneParent.transform.GetChild(i).gameObject.SetActive(false);
			UI_Manager.instance.garajPlaneParent.transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 0.01f);
		}
		// Stored here because show_airPort_hide_menu later uses this index to pick the matching
		// gameplay plane.
		aeroplaneIndex = index;
		garajAeroplaneParent.transform.GetChild(index).gameObject.SetActive(true);
		UI_Manager.instance.garajPlaneParent.transform.GetChild(index).GetComponent<Image>().color = Color.white;
		garaj_active_plane = garajAeroplaneParent.transform.GetChild(index).gameObject;
		// The garage copy's Aero_Plane holds the upgrade and lock data that the UI shows and that
		// gamePlayPlaneUpgradationSet later converts into flight values.
		Aero_Plane aeroPlaneScript = garaj_active_plane.GetComponent<Aero_Plane>();
		UI_Manager.instance.set_aeroPlaneInfo(aeroPlaneScript.maxSpeed, aeroPlaneScript.handling, aeroPlaneScript.weight,
			aeroPlaneScript.isLock, aeroPlaneScript.unlock_price, aeroPlaneScript.upgrade_price);
	}
	#endregion


	#region this function is used to preLoad Game
	#region this function is used to enable camera on game play panel
	/// <summary>
	/// Resets the camera child's local pose and disables its orbit script before activating the
	/// rig, so each level starts with the follow camera rather than a leftover orbit view.
	/// </summary>
	public void enableGamePlayCamera()
	{
		gamePlayAeroplaneCamera.transform.GetChild(0).localPosition = Vector3.zero;
		gamePlayAeroplaneCamera.transform.GetChild(0).localRotation = Quaternion.identity;
		gamePlayAeroplaneCamera.transform.GetChild(0).GetComponent<OrbitCameraGamePlay>().enabled = false;
		StartCoroutine(cameraMovementSlow());
		gamePlayAeroplaneCamera.SetActive(true);
	}
	/// <summary>
	/// Starts the follow camera with a fast turn speed of 10, holds it for 2 s, then lowers it by 1
	/// every 0.2 s until it reaches 1, which is 9 steps or 1.8 s.
	/// </summary>
	IEnumerator cameraMovementSlow()
	{
		var autoCamScript = gamePlayAeroplaneCamera.transform.GetChild(0).GetComponent<UnityStandardAssets.Cameras.AutoCam>();
		autoCamScript.m_TurnSpeed = 10;
		yield return new WaitForSeconds(2f);
		while (autoCamScript.m_TurnSpeed > 1)
		{
			autoCamScript.m_TurnSpeed -= 1;
			yield return new WaitForSeconds(0.2f);
		}
	}
	#endregion
	#region this function is used to show air port and hide menu and set camera and set planes to their positions and activated all the gameObjects
	/// <summary>
	/// Switches from garage to airport and prepares one level for levelIndex and aeroplaneIndex;
	/// the order below matters because later steps use gamePlay_active_plane and tempMaxSpeed set
	/// earlier.
	/// </summary>
	public void show_airPort_hide_menu(ShowDemoAnimation isShow)
	{
		isShow = ShowDemoAnimation.no;
		AirPort_Obj.SetActive(true);
		Garaj_Obj.SetActive(false);

		// Level 1 gets the night sky and lighting, has its tilt panels and message trigger hidden
		// and the lightning sound stopped.
		if (levelIndex == 1)
		{
			RenderSettings.skybox = skyBox[3];

			RenderSettings.fogColor = fogColor[2];
			// The camera background matches the fog colour so areas beyond the far plane blend
			// into the fog.
			gamePlayAeroplaneCamera.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Camera>().backgroundColor = fogColor[2];
			for (int i = 0; i < fogParent.transform.childCount; i++)
			{
				fogParent.transform.GetChild(i).GetComponent<SpriteRenderer>().color = fogColor[2];
			}

			RenderSettings.ambientSkyColor = NightLightSettig[0];
			RenderSettings.ambientEquatorColor = NightLightSettig[1];
			RenderSettings.ambientGroundColor = NightLightSettig[2];
			directionLight[0].color = NightLightSettig[3];
			directionLight[1].color = NightLightSettig[4];
			UI_Manager.instance.hide_tilt_left_panel();
			UI_Manager.instance.hide_tilt_right_panel();
			UI_Manager.instance.msgTriggerObj.SetActive(false);
			Sound_Manager.instance.stop_LightingSound();
		}
		else if (levelIndex == 2)
		{
			// Level 2 uses day lighting with its own skybox and fog, starts the lightning sound
			// and sets the landing animators to their landing state.
			RenderSettings.skybox = skyBox[2];

			RenderSettings.fogColor = fogColor[1];
			gamePlayAeroplaneCamera.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Camera>().backgroundColor = fogColor[1];

			for (int i = 0; i < fogParent.transform.childCount; i++)
			{
				fogParent.transform.GetChild(i).GetComponent<SpriteRenderer>().color = fogColor[1];
			}
			RenderSettings.ambientSkyColor = DayLightSettig[0];
			RenderSettings.ambientEquatorColor = DayLightSettig[1];
			RenderSettings.ambientGroundColor = DayLightSettig[2];

			directionLight[0].color = DayLightSettig[3];
			directionLight[1].color = DayLightSettig[4];

			if (!qualitySetHigh)
			{
				RenderSettings.skybox = null;
			}
			Sound_Manager.instance.start_LightingSound();
			for (int i = 0; i < lightAnimatorParent.transform.childCount; i++)
			{
				lightAnimatorParent.transform.GetChild(i).GetComponent<Animator>().SetBool("isLanding", true);
			}
		}
		else
		{
			// Every other level, including level 0, uses the default day skybox and fog, stops the
			// lightning sound and clears the landing state.
			RenderSettings.skybox = skyBox[1];

			RenderSettings.fogColor = fogColor[0];
			gamePlayAeroplaneCamera.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Camera>().backgroundColor = fogColor[0];
			for (int i = 0; i < fogParent.transform.childCount; i++)
			{
				fogParent.transform.GetChild(i).GetComponent<SpriteRenderer>().color = fogColor[0];
			}
			RenderSettings.ambientSkyColor = DayLightSettig[0];
			RenderSettings.ambientEquatorColor = DayLightSettig[1];
			RenderSettings.ambientGroundColor = DayLightSettig[2];
			directionLight[0].color = DayLightSettig[3];
			directionLight[1].color = DayLightSettig[4];

			if (!qualitySetHigh)
			{
				RenderSettings.skybox = null;
			}
			Sound_Manager.instance.stop_LightingSound();
			for (int i = 0; i < lightAnimatorParent.transform.childCount; i++)
			{
				lightAnimatorParent.transform.GetChild(i).GetComponent<Animator>().SetBool("isLanding", false);
			}
		}
		// The camera is turned off here and back on through enableGamePlayCamera only after the
		// plane has been placed.
		gamePlayAeroplaneCamera.SetActive(false);

		// Both tilt inputs are re-zeroed so the device's current pose is treated as neutral for
		// the new level.
		tiltInputV.resetTiltAngle_SidewayAxis();
		tiltInputH.resetTiltAngle_ForwardAxis();


		GameObject activePlaneGameplay = gamePlayAeroplaneParent.transform.GetChild(aeroplaneIndex).gameObject;
		gamePlay_active_plane = activePlaneGameplay;


		if (isShow == ShowDemoAnimation.yes)
		{
			showLevel_onlyAnimation(levelIndex);
			UI_Manager.instance.show_skip_panel();
		}
		else
		{
			showLevel(levelIndex);
			UI_Manager.instance.show_gamePlay_panel();
		}
		// The plane at index 1 is raised 5 units above the start point; e.g. a start height of 12
		// gives 17.
		float startPlaceHeight = startingPositions[levelIndex].position.y;
		if (aeroplaneIndex == 1)
		{
			startPlaceHeight += 5;
		}
		activePlaneGameplay.transform.position = new Vector3(startingPositions[levelIndex].position.x, startPlaceHeight, startingPositions[levelIndex].position.z);
		activePlaneGameplay.transform.localEulerAngles = new Vector3(startingPositions[levelIndex].localEulerAngles.x,
			startingPositions[levelIndex].localEulerAngles.y, startingPositions[levelIndex].localEulerAngles.z);



		// On these levels the throttle slider starts at maximum, which speedControlDrag maps to
		// the lowest drag factor.
		if (levelIndex == 1 || levelIndex == 2 || levelIndex == 5 || levelIndex == 7 || levelIndex == 9)
		{
			UI_Manager.instance.speedSlider.value = UI_Manager.instance.speedSlider.maxValue;
		}

		// The radar shows from level 1 upward; level 0 has no target indicator.
		if (levelIndex > 0)
		{

			radarScript.gameObject.SetActive(true);
		}
		else
		{
			radarScript.gameObject.SetActive(false);
		}
		// Activated after being placed so it does not appear for a frame at its old position, then
		// its controller is reset for a fresh flight.
		activePlaneGameplay.SetActive(true);
		enableGamePlayCamera();
		gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().reset();

		// Cleared first so particles from a previously flown plane are never driven for the new
		// one.
		AirParticles = null;
		BoosterParticles = null;
		if (gamePlay_active_plane.transform.Find("nitrousSpeedParticle") != null)
		{
			AirParticles = gamePlay_active_plane.transform.Find("nitrousSpeedParticle").GetComponent<ParticleSystem>();
		}
		if (gamePlay_active_plane.transform.Find("TurboEffect") != null)
		{
			BoosterParticles = gamePlay_active_plane.transform.Find("TurboEffect").GetComponent<ParticleSystem>();
		}
		particles_reset();
		// Must run before any call to turboEffect, since it sets tempMaxSpeed, the base that the
		// boost adds to.
		gamePlayPlaneUpgradationSet();
		isLevelCompleted = false;
		AeroplaneAudio aeroPlaneAudio = activePlaneGameplay.GetComponent<AeroplaneAudio>();
		// Engine and wind sources follow the global sound setting each time a level starts.
		if (!Sound_Manager.isSound)
		{
			aeroPlaneAudio.m_EngineSoundSource.mute = true;
			aeroPlaneAudio.m_WindSoundSource.mute = true;
		}
		else
		{
			aeroPlaneAudio.m_EngineSoundSource.mute = false;
			aeroPlaneAudio.m_WindSoundSource.mute = false;
		}
		Sound_Manager.instance.play_gamePlay_Music();


		// Cleared so check_Height_Speed will again enable tilt control once the new flight passes
		// 50 speed.
		isTitleAnimated = false;
		UI_Manager.instance.show_target_panel();
		if (UI_Manager.instance.heightTutorial.activeSelf)
		{
			UI_Manager.instance.heightTutorial.SetActive(false);
		}
	}
	#region this function is used to set gamePlay plane upgradation efficiency after purchase/upgrade plane
	/// <summary>
	/// Turns the garage plane's upgrade levels into flight values, e.g. maxSpeed 5 gives engine
	/// power 33 + 5 × 3 = 48.
	/// </summary>
	private void gamePlayPlaneUpgradationSet()
	{
		GameObject gamaPlay_plane = gamePlayAeroplaneParent.transform.GetChild(aeroplaneIndex).gameObject;
		GameObject garaj_plane = garajAeroplaneParent.transform.GetChild(aeroplaneIndex).gameObject;
		gamaPlay_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().m_MaxEnginePower = 33 + garaj_plane.GetComponent<Aero_Plane>().maxSpeed * 3;
		// The plane named A8 uses a roll base of 1 instead of 1.5; with handling 4 it gets 1 + 2 =
		// 3, any other plane 1.5 + 2 = 3.5.
		if (gamaPlay_plane.name == "A8")
		{
			gamaPlay_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().m_RollEffect = 1 + (garaj_plane.GetComponent<Aero_Plane>().handling / 2);
		}
		else
		{
			gamaPlay_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().m_RollEffect = 1.5f + (garaj_plane.GetComponent<Aero_Plane>().handling / 2);
		}

		tempMaxSpeed = gamaPlay_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().m_MaxEnginePower;
	}
	#endregion
	#endregion

	#region this function is used to hide air port and show menu and set player
	/// <summary>
	/// Returns from airport to garage: hides the gameplay plane and camera, shows the garage copy
	/// of the same plane, restores day lighting and menu music.
	/// </summary>
	public void show_menu_hide_airPort()
	{
		Garaj_Obj.SetActive(true);
		AirPort_Obj.SetActive(false);
		RenderSettings.skybox = skyBox[0];

		gamePlayAeroplaneCamera.SetActive(false);
		gamePlayAeroplaneParent.transform.GetChild(aeroplaneIndex).gameObject.SetActive(false);
		for (int i = 0; i < garajAeroplaneParent.transform.childCount; i++)
		{
			garajAeroplaneParent.transform.GetChild(i).gameObject.SetActive(false);
		}
		garajAeroplaneParent.transform.GetChild(aeroplaneIndex).gameObject.SetActive(true);
		RenderSettings.ambientSkyColor = DayLightSettig[0];
		RenderSettings.ambientEquatorColor = DayLightSettig[1];
		RenderSettings.ambientGroundColor = DayLightSettig[2];
		directionLight[0].color = DayLightSettig[3];
		directionLight[1].color = DayLightSettig[4];
		Sound_Manager.instance.play_menu_Music();

	}
	#endregion
	#endregion

	#region plane speed checking coroutines
	#region this function is used to check the speed and change the meter of meter panel on gamePlay screen
	/// <summary>
	/// Runs for the object's lifetime; samples every 0.2 s while the gameplay panel is active and
	/// checks again every 2 s while it is not.
	/// </summary>
	private IEnumerator check_Height_Speed()
	{
		// Taken from whatever plane is active when Start runs; when that object is inactive the
		// controller is fetched again from the current gamePlay_active_plane.
		UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController planeControllerScript = gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>();
		while (true)
		{
			if (UI_Manager.instance.GamePlay_panel.activeSelf)
			{
				yield return new WaitForSeconds(0.2f);
				if (!planeControllerScript.gameObject.activeSelf)
				{
					planeControllerScript = gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>();
				}
				else
				{
					planeSpeed = planeControllerScript.m_Rigidbody.velocity.magnitude;
					// Altitude is shown offset by 4 units.
					UI_Manager.instance.setHeight_gamePlay(planeControllerScript.Altitude - 4);
				}

				UI_Manager.instance.setSpeed_gamePlay(planeSpeed);
				// Applied on every poll, so slider changes reach the drag factor within 0.2 s.
				speedControlDrag();

				if (planeSpeed > 10 && UI_Manager.instance.tutorial_slider.activeSelf)
				{
					UI_Manager.instance.tutorial_slider.SetActive(false);
				}

				// Triggers once per flight: the first poll above 50 speed enables tilt control if
				// it is off, and on level 0 also shows the tilt hint.
				if (!isTitleAnimated)
				{
					if (planeSpeed > 50)
					{
						isTitleAnimated = true;
						if (!isControlEnable)
						{
							enable_up_down_mobile_control();
							if (levelIndex == 0)
							{
								UI_Manager.instance.show_tilt_panel();
							}
						}
					}
				}
				// Air particle emission eases towards speed / 3 above 60, e.g. 90 gives a target
				// of 30, and towards 0 below; booster emission uses speed / 4 above 100.
				if (AirParticles != null)
				{
					var particleVelocity = AirParticles.emission;
					if (planeSpeed > 60)
					{
						particleVelocity.rateOverTimeMultiplier = Mathf.Lerp(particleVelocity.rateOverTimeMultiplier, planeSpeed / 3, 5 * Time.deltaTime);
					}
					else
					{
						particleVelocity.rateOverTimeMultiplier = Mathf.Lerp(particleVelocity.rateOverTimeMultiplier, 0, 5 * Time.deltaTime);
					}
				}
				if (BoosterParticles != null)
				{
					var particleVelocity = BoosterParticles.emission;
					if (planeSpeed > 100)
					{
						particleVelocity.rateOverTimeMultiplier = Mathf.Lerp(particleVelocity.rateOverTimeMultiplier, planeSpeed / 4, 5 * Time.deltaTime);
					}
					else
					{
						particleVelocity.rateOverTimeMultiplier = Mathf.Lerp(particleVelocity.rateOverTimeMultiplier, 0, 5 * Time.deltaTime);
					}
				}
			}
			else
			{
				yield return new WaitForSeconds(2f);
			}
		}
	}
	#endregion
	#region this function is used to check target distance from plane
	/// <summary>
	/// Waiting zero seconds resumes on the next frame, so the distance is refreshed every frame
	/// while the gameplay panel is active.
	/// </summary>
	IEnumerator checkTargetDistance()
	{
		while (true)
		{
			if (UI_Manager.instance.GamePlay_panel.activeSelf)
			{
				yield return new WaitForSeconds(0f);
				if (radarScript.target != null)
				{
					// The shown distance is offset by 33 and scaled down by 10, e.g. 533 world
					// units displays as 50.
					UI_Manager.instance.set_targetDistance((Vector3.Distance(gamePlay_active_plane.transform.position, radarScript.target.position) - 33) / 10);
				}
			}
			else
			{
				yield return new WaitForSeconds(2f);
			}
		}
	}
	#endregion
	#endregion

	#region star and coin property
	/// <summary>
	/// Plain accessors for the static totals; they do not persist, which the callers below do after
	/// their animations.
	/// </summary>
	public void set_star(int noOfStar)
	{
		Star = noOfStar;
	}
	public int get_star()
	{
		return Star;
	}
	public void set_coin(int noOfCoin)
	{
		Coin = noOfCoin;
	}
	public int get_coin()
	{
		return Coin;
	}
	#endregion


	#region level related setting function

	#region this function is used to showLevel basic setting and resetting || also show demo animation on airport screen
	/// <summary>
	/// Shows the chosen level with all its children for the demo, unlike showLevel, and remembers
	/// the index in tempIndexUseAfterAnimation.
	/// </summary>
	public void showLevel_onlyAnimation(int index)
	{
		tempIndexUseAfterAnimation = index;
		for (int i = 0; i < level_parent.transform.childCount; i++)
		{
			level_parent.transform.GetChild(i).gameObject.SetActive(false);
		}

		Transform levelObjs = level_parent.transform.GetChild(index);
		levelObjs.gameObject.SetActive(true);
		for (int j = 0; j < levelObjs.childCount; j++)
		{
			levelObjs.GetChild(j).gameObject.SetActive(true);
		}
	}
	#endregion
	#region this function is used to showLevel basic setting and resetting || also show game level
	/// <summary>
	/// Shows the chosen level for play: only children tagged enableItems are activated, all others
	/// are hidden.
	/// </summary>
	public void showLevel(int index)
	{
		for (int i = 0; i < level_parent.transform.childCount; i++)
		{
			level_parent.transform.GetChild(i).gameObject.SetActive(false);
		}
		Transform levelObjs = level_parent.transform.GetChild(index);
		levelObjs.gameObject.SetActive(true);

		for (int j = 0; j < levelObjs.childCount; j++)
		{
			if (levelObjs.GetChild(j).tag == "enableItems")
			{
				levelObjs.GetChild(j).gameObject.SetActive(true);
				// An enabled child whose name contains Final and whose first child's
				// AirShip_collider reports isFinish becomes the radar target.
				if (levelObjs.GetChild(j).name.Contains("Final"))
				{
					if (levelObjs.GetChild(j).GetChild(0).GetComponent<AirShip_collider>().isFinish == true)
					{
						assignNextTarget(levelObjs.GetChild(j));
					}
				}

			}
			else
			{
				levelObjs.GetChild(j).gameObject.SetActive(false);
			}
		}

		UI_Manager.instance.hide_skip_panel();
		UI_Manager.instance.show_gamePlay_panel();
		// Levels 0 and 1 show the hold-your-mobile hint, which hide_gameObject removes after 3 s.
		if (levelIndex == 0 || levelIndex == 1)
		{
			UI_Manager.instance.show_holdYourMobile_panel();
			StartCoroutine(hide_gameObject(UI_Manager.instance.holdYourMobile_panel, 3));
		}
		// A banner ad from the project's ad manager is shown at the top left whenever a level
		// starts.
		_ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
	}
	#endregion
	#region this function is used to hide the gameObject holdMobile panel
	/// <summary>
	/// Waits the given seconds and then hides the hold-your-mobile panel through the UI manager.
	/// </summary>
	IEnumerator hide_gameObject(GameObject obj, float time)
	{
		yield return new WaitForSeconds(time);
		UI_Manager.instance.hide_holdYourMobile_panel();
	}

	#endregion

	#region this function is used to complete the game on current level Index
	/// <summary>
	/// Counts the completion, hides the plane and shows either the rate panel or the complete
	/// panel, never both.
	/// </summary>
	public void completeGame()
	{
		noOfLevelComplete++;
		gamePlay_active_plane.SetActive(false);

		// Every third completion shows the rate panel instead, but only while the rateUs
		// preference is still 0; e.g. completions 3, 6 and 9.
		if (noOfLevelComplete % 3 == 0 && PlayerPrefs.GetInt("rateUs") == 0)
		{
			UI_Manager.instance.show_rateUs_panel();
		}
		else
		{
			UI_Manager.instance.show_complete_panel();
		}
		Sound_Manager.instance.stop_LightingSound();
	}

	#endregion

	#region this function is used to apply the slider value on plane drag rigidBody
	/// <summary>
	/// Maps the throttle slider to a drag factor: 0.4–0.5 gives 0.0013, 0.5–0.7 gives 0.0012, 0.7–1
	/// gives 0.0010; below 0.4 the previous factor stays.
	/// </summary>
	public void speedControlDrag()
	{
		UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController planeControllerScript = gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>();
		if (gamePlay_active_plane.activeSelf)
		{
			if (UI_Manager.instance.speedSlider.value >= 0.4f && UI_Manager.instance.speedSlider.value < 0.5f)
			{
				planeControllerScript.m_DragIncreaseFactor = 0.0013f;
			}
			else if (UI_Manager.instance.speedSlider.value >= 0.5f && UI_Manager.instance.speedSlider.value < 0.7f)
			{
				planeControllerScript.m_DragIncreaseFactor = 0.0012f;
			}
			else if (UI_Manager.instance.speedSlider.value >= 0.7f && UI_Manager.instance.speedSlider.value <= 1f)
			{
				planeControllerScript.m_DragIncreaseFactor = 0.0010f;
			}
		}
	}
	#endregion

	#region coin related functions
	/// <summary>
	/// Both entry points return at once; the coins arrive over later frames, so reading the total
	/// right after the call gives the old value.
	/// </summary>
	public void AddCoin(int noOfCoin)
	{
		StartCoroutine(addCoin_coroutine(noOfCoin));
	}
	public void AddCoin_withoutSound(int noOfCoin)
	{
		StartCoroutine(addCoin_coroutine_withoutSound(noOfCoin));
	}
	/// <summary>
	/// Splits the amount into large steps plus single coins; e.g. 1234 gives 12 steps of 100 then
	/// 34 steps of 1, and 150 gives 3 steps of 50.
	/// </summary>
	IEnumerator addCoin_coroutine(int noOfCoin)
	{
		int adding = noOfCoin;
		int multiplying = 0;
		int reminder = 0;
		if (adding >= 1000)
		{
			adding = noOfCoin / 100;
			multiplying = 100;
			reminder = noOfCoin % 100;
		}
		else if (adding >= 100)
		{
			adding = noOfCoin / 50;
			multiplying = 50;
			reminder = noOfCoin % 50;
		}
		else
		{
			// Below 100 the whole amount is added in one step, so 0 runs one step that adds
			// nothing.
			adding = 1;
			multiplying = noOfCoin;
		}
		// Each step updates every coin label and plays the coin sound, then yields, so one step is
		// seen per frame.
		for (int i = 0; i < adding; i++)
		{
			set_coin(get_coin() + multiplying);
			UI_Manager.instance.update_all_coin_txt();
			Sound_Manager.instance.play_coinADD_Sound();
			yield return new WaitForSeconds(0.000001f);
		}
		for (int i = 0; i < reminder; i++)
		{
			set_coin(get_coin() + 1);
			UI_Manager.instance.update_all_coin_txt();
			Sound_Manager.instance.play_coinADD_Sound();
			yield return new WaitForSeconds(0.000001f);
		}
		// Saved only after the last step, so stopping the coroutine early leaves the saved total
		// behind the in-memory one.
		Prefrences.instance.set_coin(get_coin());
	}
	/// <summary>
	/// Same split without sound and with smaller bands; e.g. 1000 gives 20 steps of 50, and 250
	/// gives 25 steps of 10.
	/// </summary>
	IEnumerator addCoin_coroutine_withoutSound(int noOfCoin)
	{
		int adding = noOfCoin;
		int multiplying = 0;
		int reminder = 0;
		if (adding >= 500)
		{
			adding = noOfCoin / 50;
			multiplying = 50;
			reminder = noOfCoin % 50;
		}
		else if (adding >= 100)
		{
			adding = noOfCoin / 10;
			multiplying = 10;
			reminder = noOfCoin % 10;
		}
		else
		{
			adding = 1;
			multiplying = noOfCoin;
		}
		for (int i = 0; i < adding; i++)
		{
			set_coin(get_coin() + multiplying);
			UI_Manager.instance.update_all_coin_txt();
			yield return new WaitForSeconds(0.000001f);
		}
		for (int i = 0; i < reminder; i++)
		{
			set_coin(get_coin() + 1);
			UI_Manager.instance.update_all_coin_txt();
			yield return new WaitForSeconds(0.000001f);
		}
		Prefrences.instance.set_coin(get_coin());
	}
	#endregion

	#region star related function
	public void addStar(int noOfStar)
	{
		StartCoroutine(addstar_coroutine(noOfStar));
	}

	/// <summary>
	/// Adds one star every 0.3 s with a sound for each, then saves the total; e.g. 3 stars take
	/// about 0.9 s.
	/// </summary>
	IEnumerator addstar_coroutine(int noOfStar)
	{
		for (int i = 0; i < noOfStar; i++)
		{
			set_star(get_star() + 1);
			UI_Manager.instance.update_all_star_txt();
			Sound_Manager.instance.play_starADD_Sound();
			yield return new WaitForSeconds(0.3f);
		}
		Prefrences.instance.set_star(get_star());
	}
	#endregion

	#region subtract the coin with a little bit of animation function
	public void subtractCoin(int noOfCoin)
	{
		StartCoroutine(subtractCoin_coroutine(noOfCoin));
	}

	/// <summary>
	/// Here the step count and step size swap roles; e.g. 1055 is taken as 10 steps of 105 then 5
	/// single coins, and 300 as 2 steps of 150.
	/// </summary>
	IEnumerator subtractCoin_coroutine(int noOfCoin)
	{
		int adding = noOfCoin;
		int multiplying = 0;
		int reminder = 0;
		if (adding >= 1000)
		{
			adding = noOfCoin / 10;
			multiplying = 10;
			reminder = noOfCoin % 10;
		}
		else if (adding >= 500)
		{
			adding = noOfCoin / 5;
			multiplying = 5;
			reminder = noOfCoin % 5;
		}
		else if (adding >= 200)
		{
			adding = noOfCoin / 2;
			multiplying = 2;
			reminder = noOfCoin % 2;
		}
		else
		{
			adding = 1;
			multiplying = noOfCoin;
		}
		// The flag flips before each check, so the coin sound plays on every second step, starting
		// with the second.
		bool isSound = true;
		for (int i = 0; i < multiplying; i++)
		{
			set_coin(get_coin() - adding);
			UI_Manager.instance.update_all_coin_txt();
			isSound = !isSound;
			if (isSound)
			{
				Sound_Manager.instance.play_coinADD_Sound();
			}
			yield return new WaitForSeconds(0.000001f);
		}
		for (int i = 0; i < reminder; i++)
		{
			set_coin(get_coin() - 1);
			UI_Manager.instance.update_all_coin_txt();
			isSound = !isSound;
			if (isSound)
			{
				Sound_Manager.instance.play_coinADD_Sound();
			}
			yield return new WaitForSeconds(0.000001f);
		}
		Prefrences.instance.set_coin(get_coin());
	}
	#endregion
	#region this function is used to check the purchasing function (i.e. upgrade the aeroPlane and unlock the plane)
	/// <summary>
	/// When affordable, the cost starts being deducted at once and true is returned before the
	/// deduction animation finishes; otherwise the in-app panel, a warning sound and a banner are
	/// shown.
	/// </summary>
	public bool isPurchasePossible(int noOfCoin)
	{
		if (get_coin() >= noOfCoin)
		{
			subtractCoin(noOfCoin);
			return true;
		}
		UI_Manager.instance.show_inApp_panel();
		Sound_Manager.instance.play_noEnoughCoin_Sound();
		_ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
		return false;
	}

	#endregion

	#region this function is used to reset levels
	/// <summary>
	/// These only set or clear static flags; nothing in this class reads them.
	/// </summary>
	public void collectStar()
	{
		isFindStarforCoin = true;
	}
	public void retryLevel()
	{
		isRetryforCoin = true;
	}
	public void retryLevel_reset()
	{
		isRetryforCoin = false;
	}
	public void collectStar_reset()
	{
		isFindStarforCoin = false;
	}
	#endregion

	#region this function is used to get game play explosion object
	public GameObject getExplosion()
	{
		return explosionObj;
	}
	#endregion

	#region this function is used to on/off the nitrous of gamePlayPlane || this is done if plane speed><level limit function
	/// <summary>
	/// Enabling adds 60 to tempMaxSpeed as engine power and starts the booster effect; disabling
	/// restores tempMaxSpeed; without a booster particle child neither case changes anything.
	/// </summary>
	public void turboEffect(bool isEnable)
	{
		if (isEnable)
		{
			if (BoosterParticles != null)
			{
				BoosterParticles.gameObject.SetActive(true);
				var particleVelocity = BoosterParticles.emission;
				particleVelocity.rateOverTimeMultiplier = 1;
				UI_Manager.instance.boosterEnable();
				gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().m_MaxEnginePower = tempMaxSpeed + 60;
			}
		}
		else
		{
			if (BoosterParticles != null)
			{
				BoosterParticles.gameObject.SetActive(false);
				UI_Manager.instance.boosterDisable();
				gamePlay_active_plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().m_MaxEnginePower = tempMaxSpeed;
			}
		}
	}
	#endregion

	#region this function is used to reset particles
	/// <summary>
	/// Zeroes emission on the particle systems found for the current plane; the booster is reached
	/// only inside the air-particle check.
	/// </summary>
	public void particles_reset()
	{
		if (AirParticles != null)
		{
			var particleVelocity = AirParticles.emission;
			particleVelocity.rateOverTimeMultiplier = 0;
			if (BoosterParticles != null)
			{
				particleVelocity = BoosterParticles.emission;
				particleVelocity.rateOverTimeMultiplier = 0;
			}
		}

	}
	#endregion



	#region this function is used to disable the shuing of mobile on up and down axis
	/// <summary>
	/// Locks all rotation on the plane's rigidbody and switches off both tilt axes.
	/// </summary>
	public void disable_up_down_mobile_control()
	{
		isControlEnable = false;
		if (gamePlay_active_plane.GetComponent<Rigidbody>() != null)
		{
			gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			tiltInputV.isUpDownEnable = false;
			tiltInputH.isLeftRightEnable = false;
		}
	}
	#endregion
	#region this function is used to enable the shuing of mobile on up and down axis
	/// <summary>
	/// Level 1 returns early, leaving tilt control off and isControlEnable false, so each poll
	/// above 50 speed calls this again.
	/// </summary>
	public void enable_up_down_mobile_control()
	{
		if(levelIndex == 1)
        {
			return;
        }
		isControlEnable = true;
		tiltInputV.resetTiltAngle_SidewayAxis();
		tiltInputH.resetTiltAngle_ForwardAxis();
		if (gamePlay_active_plane.GetComponent<Rigidbody>() != null)
		{
			// Only Y rotation stays frozen, and only the up-down tilt axis is switched on.
			gamePlay_active_plane.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY;
			tiltInputV.isUpDownEnable = true;
			tiltInputH.isLeftRightEnable = false;
		}



	}

	#endregion

	#region this function is used to hide the tilt gamePlay panel
	/// <summary>
	/// Hides the tilt panel after 3 s.
	/// </summary>
	IEnumerator hide_tilt_panel()
	{
		yield return new WaitForSeconds(3);
		UI_Manager.instance.hide_tilt_panel();
	}




	#endregion
	#region this function is used to get the waterthrough game object
	public GameObject get_waterthroughObj()
	{
		return waterThroughObj;
	}
	#endregion
	#region this function is to assign the Target next
	/// <summary>
	/// Sets the object the radar points at and that checkTargetDistance measures to.
	/// </summary>
	public void assignNextTarget(Transform target)
	{
		radarScript.target = target;
	}
	#endregion



	public void completeParticle_Show(bool isShow)
	{

	}


	#region this unction is used to getReward after watching video/ad
	/// <summary>
	/// Called after a rewarded ad: adds 1000 coins silently (20 steps of 50) and logs the reward to
	/// Unity Analytics.
	/// </summary>
	public void getReward()
	{
		AddCoin_withoutSound(1000);
		Analytics.CustomEvent("rewarded_get_reward", new Dictionary<string, object>
			{
				{ "reward" , true }
			});
	}
	#endregion



	#region this function is used to complete all the level at a time if user bought inApp purchased
	public void set_unlockAllLevel()
	{
		// Writes 3 stars for the keys level_1 to level_5, then sets the total to 5 × 3 = 15.
		for (int i = 0; i < 5; i++)
		{
			Prefrences.instance.set_levels_stars("level_" + (i + 1), 3);
		}
		set_star(15);
		Prefrences.instance.set_star(get_star());
		// Hiding and reshowing the level panel redraws it with the new star counts.
		UI_Manager.instance.hide_levelSelection_panel();
		UI_Manager.instance.show_levelSelection_panel();
	}
	#endregion

	#region this function is used to share the app through social network
	/// <summary>
	/// Restarts the share cooldown first, then opens Android's share sheet with a plain-text link
	/// to this app's store page built from its package identifier.
	/// </summary>
	public void share_thisGame()
	{
		checkTotalTimeForShare(true);
		string shareString = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", new object[0]);
		intentObject.Call<AndroidJavaObject>("setAction", new object[]
		{
			intentClass.GetStatic<string>("ACTION_SEND")
		});
		intentObject.Call<AndroidJavaObject>("setType", new object[]
		{
			"text/plain"
		});
		intentObject.Call<AndroidJavaObject>("putExtra", new object[]
		{
			intentClass.GetStatic<string>("EXTRA_TEXT"),
			shareString
		});
		// The Unity player's current activity is needed to start the share intent.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", new object[]
		{
			intentObject
		});
	}
	#endregion

	#region this function is called when app is getting close (i.e OnApplicationPause  is called)
	/// <summary>
	/// When the app is paused, logs an exit event: 0 from the garage, otherwise the level as a
	/// 1-based number, e.g. levelIndex 2 logs 3.
	/// </summary>
	void OnApplicationPause(bool isPause)
	{
		if (isPause)
		{
			if (Garaj_Obj.activeSelf)
			{
				Analytics.CustomEvent("homeBtn" + UI_Manager.instance.analyticsVersionString, new Dictionary<string, object>
				{
					{ "exit" , 0}
				});
			}
			else
			{
				Analytics.CustomEvent("homeBtn" + UI_Manager.instance.analyticsVersionString, new Dictionary<string, object>
				{
					{ "exit" , levelIndex+1}
				});
			}
		}
	}
	#endregion

	#region this function is called when app loses focus
	/// <summary>
	/// The banner is hidden whenever the app loses focus.
	/// </summary>
	void OnApplicationFocus(bool isFocus)
	{
		if (!isFocus)
		{
			_ads_manager.Instance.hideBanner();
		}
	}
	#endregion

	#region this function is used to change the time remaining to Share
	/// <summary>
	/// With reset false, decides whether sharing is open again and updates the share button; with
	/// reset true, stores the current time as the last share and closes sharing.
	/// </summary>
	public void checkTotalTimeForShare(bool reset = false)
	{
		if (!reset)
		{
			String currentDate = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
			// On the very first check the current time is stored and sharing is opened at once.
			if (!PlayerPrefs.HasKey("shareTime"))
			{
				PlayerPrefs.SetString("shareTime", currentDate);
				isFirstTime = true;
			}
			else
			{
				currentDate = PlayerPrefs.GetString("shareTime");
				isFirstTime = false;
			}
			// The stored text must match this exact format; any other text makes ParseExact throw.
			DateTime oldDate = DateTime.ParseExact(currentDate, "MM/dd/yyyy HH:mm:ss", null);

			TimeSpan span = DateTime.Now - oldDate;
			TimeSpan diffSpan = TimeSpan.FromSeconds(RewardAfter_inSeconds) - span;
			// Sharing opens once the time since the stored timestamp exceeds
			// RewardAfter_inSeconds, e.g. 310 s elapsed against 300 gives a negative remainder.
			if (diffSpan.TotalSeconds < 0 || isFirstTime)
			{
				UI_Manager.instance.shareBtn.interactable = true;
				UI_Manager.instance.shareBtn.transform.GetChild(0).GetComponent<Text>().text = "SHARE";
				isSharable = true;
			}
			else
			{
				isSharable = false;
				UI_Manager.instance.shareBtn.interactable = false;

				// The remaining time is formatted as a TimeSpan string; a negative span contains
				// "-" and leaves the old label in place. The cut at the "." drops the
				// fractional seconds, e.g. "00:04:12.3456789" becomes "00:04:12".
				string strTEmp = (TimeSpan.FromSeconds(RewardAfter_inSeconds) - span).ToString();
				if (!strTEmp.Contains("-"))
				{
					UI_Manager.instance.shareBtn.transform.GetChild(0).GetComponent<Text>().text = strTEmp.Split('.')[0];
				}
			}
		}
		else
		{
			// Stored in the same format that the parse above expects.
			String currentDate = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
			PlayerPrefs.SetString("shareTime", currentDate);
			isSharable = false;
		}
	}
	#endregion

	/// <summary>
	/// Polls every frame only while sharing is closed, which keeps the countdown label current and
	/// opens the button when the cooldown ends.
	/// </summary>
	void Update()
	{
		if (!isSharable)
		{
			checkTotalTimeForShare();
		}
	}


	#region this function is used to set and applies the quality setting 
	/// <summary>
	/// Only stores the choice; applyQuality must be called for the object groups to switch, and
	/// levels read it when they start.
	/// </summary>
	public void setQuality(bool isHighQuality)
	{
		qualitySetHigh = isHighQuality;
	}
	/// <summary>
	/// Shows every high-quality object and hides every low-quality one, or the reverse, according
	/// to qualitySetHigh.
	/// </summary>
	public void applyQuality()
	{
		for (int i = 0; i < highQuality.Length; i++)
		{
			highQuality[i].SetActive(qualitySetHigh);
		}
		for (int i = 0; i < lowQuality.Length; i++)
		{
			lowQuality[i].SetActive(!qualitySetHigh);
		}
	}
	#endregion
	#endregion
}
