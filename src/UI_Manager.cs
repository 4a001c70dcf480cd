/*
 * Drives the game's screens: each panel is a GameObject switched by a show_/hide_ pair, and button
 * handlers chain those pairs with calls into Game_Manager, Sound_Manager, Prefrences and
 * _ads_manager. A round runs menu, garage, level selection, loading and gameplay, then complete,
 * fail or pause, and returns through the loading panel. That panel's Loading component receives a
 * Loading_type, and AfterLoading_MenuToGamePlay and show_menu_after_loading are the handlers
 * marked as called from loading. Update maps Escape onto the handler for the visible panel.
 * Time.timeScale, the static isBooster and brakbool flags and the ad counters are shared state
 * that the restart, retry and exit paths reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GoogleMobileAds.Api;
using UnityEngine.Analytics;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityEngine.Analytics.Experimental;

/// <summary>
/// HideInInspector only hides these public fields in the Inspector; Unity still serializes them, so
/// their references come from saved scene data, and a null one makes the handler that uses it
/// throw.
/// </summary>
public class UI_Manager : MonoBehaviour {

	// =============================================================================================================
	[HideInInspector]
	public GameObject Menu_panel;
	[HideInInspector]
	public GameObject Garaj_panel;
	[HideInInspector]
	public GameObject InApp_panel;
	[HideInInspector]
	public GameObject Complete_panel;
	[HideInInspector]
	public GameObject Fail_panel;
	[HideInInspector]
	public GameObject Pause_panel;
	[HideInInspector]
	public GameObject Quit_panel;
	[HideInInspector]
	public GameObject LevelSelection_panel;
	[HideInInspector]
	public GameObject GamePlay_panel;
	[HideInInspector]
	public GameObject Loading_panel;
	[HideInInspector]
	public GameObject Skip_panel;
	[HideInInspector]
	public GameObject Tilt_panel;
	[HideInInspector]
	public GameObject RateUS_panel;
	[HideInInspector]
	public GameObject noRewarded_panel;
	[HideInInspector]
	public GameObject completeAllLevels_panel;
	[HideInInspector]
	public GameObject holdYourMobile_panel;
	/// <summary>
	/// The combined tilt tutorial is closed by Escape and by the pause, fail and all-levels panels,
	/// while the left and right ones are closed when the game is paused.
	/// </summary>
	[HideInInspector]
	public GameObject Tilt_leftRight_tutorial, tilt_right_tutorial, tilt_left_tutorial;
	[HideInInspector]
	public GameObject hit_balloon_tutorial;
	[HideInInspector]
	public GameObject tutorial_slider;
	[HideInInspector]
	public GameObject[] tutorial_slider_reduce;
	[HideInInspector]
	public GameObject target_panel, changeSpecificAeroPlane,quality_panel;
	// =============================================================================================================
	/// <summary>
	/// Garaj -- BottomInfo related
	/// </summary>
	bool speederLvl1;
	[HideInInspector]
	public Image maxSpeed;
	[HideInInspector]
	public Text speedTxt;

	[HideInInspector]
	public Image handling;
	[HideInInspector]
	public Text handlingTxt;

	[HideInInspector]
	public Image weight;
	[HideInInspector]
	public Text weightTxt;
	/// <summary>
	/// Child 0 is the proceed state and child 1 the unlock state. nextBtnClicked_garaj goes to
	/// level selection when child 0 is active and otherwise calls upgradeBtnClicked, and
	/// planePriceShow and set_aeroPlaneInfo keep exactly one of the two active.
	/// </summary>
	[HideInInspector]
	public GameObject next_or_unlock_btn;

	[HideInInspector]
	public Animator[] movingTouchAnimation;
	[HideInInspector]
	public Slider heightSlider;
	[HideInInspector]
	public Slider speedSlider;
	/// <summary>
	/// Found in Start under the height slider's handle; setHeight_gamePlay writes to it, so it is
	/// null until Start has run.
	/// </summary>
	private Text heightSliderTxt;
	[HideInInspector]
	public Text[] coinText;
	[HideInInspector]
	public Text[] starText;
	[HideInInspector]
	public GameObject levelCompleteStarParent;
	[HideInInspector]
	public GameObject levelParentUI;
	[HideInInspector]
	public Text speedFlyingTxt;
	[HideInInspector]
	public Transform speedNeedle;
	[HideInInspector]
	public Text targetDistance;
	[HideInInspector]
	public Text boosterTxt;
	[HideInInspector]
	public GameObject msgTriggerObj;
	[HideInInspector]
	public GameObject selectOrLockObj;

	[HideInInspector]
	public Transform garajPlaneParent;
	[HideInInspector]
	public Image[] dotedLinesObj_lvlSelection;
	[HideInInspector]
	public Text lvl_heading;
	[HideInInspector]
	public Text lvl_star_1;
	[HideInInspector]
	public Text lvl_star_2;
	[HideInInspector]
	public Text lvl_star_3;
	[HideInInspector]
	public Text lvl_description;
	/// <summary>
	/// Its target is moved onto the chosen level's entry in levelParentUI, both when a level is
	/// clicked and when the selection screen opens.
	/// </summary>
	[HideInInspector]
	public SmoothFollow targetBG;
	[HideInInspector]
	public starFxController starObj;

	/// <summary>
	/// Static, so it outlives this component; every start, restart, retry and next-level path sets
	/// it to false and passes it to Game_Manager.turboEffect.
	/// </summary>
	public static bool isBooster=false;
	/// <summary>
	/// Becomes true only in boosterBtnClicked_gamePlay on the first level once
	/// Game_Manager.planeSpeed exceeds 1; OnEnable, show_complete_panel and the restart, retry and
	/// next-level paths clear it.
	/// </summary>
	public static bool brakbool;

	/// <summary>
	/// Located lazily with FindObjectOfType on first access and cached; after the cached object is
	/// destroyed, Unity's overloaded null check makes the next access search again.
	/// </summary>
	private static UI_Manager Instance;

    public static UI_Manager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance =(UI_Manager)FindObjectOfType(typeof(UI_Manager));
            }
            return Instance;
        }
    }

	[HideInInspector]
	public string analyticsVersionString=string.Empty;
	[HideInInspector]
	public Button shareBtn;
	[HideInInspector]
	public GameObject heightTutorial,camera360Tutorial;
	[HideInInspector]
	public Image blackImg;
	[HideInInspector]
	public GameObject unlockTutorialObj;
	/// <summary>
	/// Stays -1 until a level that needs a particular plane sets it to 1, 2 or 3;
	/// changeBtnClicked_changePlane later passes it to the fade-and-switch routine.
	/// </summary>
	private int planeSelectIndex=-1;

	/// <summary>
	/// Runs before Start and again on every re-enable, clearing the braking flag for a fresh
	/// session.
	/// </summary>
	void OnEnable()
	{
		speederLvl1 = true;
		brakbool = false;
	}

	void Start()
	{
		AnalyticsEvent.GameStart (null);
		analyticsVersionString ="_VC_"+ GetVersionCode ();
		starting_UI ();
		// starting_UI must run first so that only the menu is visible. The handle text is found
		// through a fixed child path, so renaming Handle Slide Area, Handle or HandleTxt makes
		// Find return null and the chained call throw.
		heightSliderTxt = heightSlider.transform.Find ("Handle Slide Area").Find ("Handle").Find ("HandleTxt").GetComponent<Text> ();
		_ads_manager.Instance.hideBanner ();
	}

	void Update()
	{
		// Escape, which Unity also raises for the Android back button, is matched against the
		// top-level panel first and then against any overlay on it. The order of this else-if
		// chain decides which panel wins when several are active: on the menu with the store and
		// its no-reward dialog open, only the dialog closes.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if (Menu_panel.activeSelf) 
			{
				if (InApp_panel.activeSelf) {
					if (noRewarded_panel.activeSelf) {
						okBtnClicked_noRewarded ();
					} else {
						backBtnClicked_inApp ();
					}
				} else if (Quit_panel.activeSelf) {
					noBtnClicked_quit ();
				} else {
					quitBtnClicked_menu ();
				}
			} 
			else if (Garaj_panel.activeSelf) 
			{
				if (InApp_panel.activeSelf) {			
					if (noRewarded_panel.activeSelf) {
						okBtnClicked_noRewarded ();
					} else {
						backBtnClicked_inApp ();
					}
				} else {
					backBtnClicked_garaj ();
				}
			} 
			else if (LevelSelection_panel.activeSelf) 
			{
				if (InApp_panel.activeSelf) {								
					if (noRewarded_panel.activeSelf) {
						okBtnClicked_noRewarded ();
					} else {
						backBtnClicked_inApp ();
					}
				} else {
					backBtnClicked_levelSelection ();
				}
			} 
			else if (GamePlay_panel.activeSelf) 
			{
				// During gameplay each press closes one overlay, and only when none is open does
				// Escape pause the game.
				if (target_panel.activeSelf) {
					hide_target_panel ();
				} else if (Tilt_panel.activeSelf) {
					hideThisGameObject (Tilt_panel);
				} else if (Tilt_leftRight_tutorial.activeSelf) {
					hideThisGameObject (Tilt_leftRight_tutorial);
				} else if (hit_balloon_tutorial.activeSelf) {
					hideThisGameObject (hit_balloon_tutorial);
				} else if (holdYourMobile_panel.activeSelf) {
					hide_holdYourMobile_panel ();
				} else {
					pauseBtnClicked_gamePlay ();
				}
			} 
			else if (Skip_panel.activeSelf) 
			{
				skipBtnClicked_skip ();
			} 
			else if (RateUS_panel.activeSelf) 
			{
				laterBtnClicked_rateUs ();
			} 
			else if (Complete_panel.activeSelf) {
				menuBtnClicked_complete ();
			} 
			else if (completeAllLevels_panel.activeSelf) 
			{			
				okBtnClicked_completeAllLevel ();
			} 
			else if (Fail_panel.activeSelf) 
			{			
				menuBtnClicked_fail ();
			} 
			else if (Pause_panel.activeSelf) 
			{			
				resumeBtnClicked_pause ();
			} 
		}
	}


	// ================================================MENU_PANEL_ALL_BUTTONS===========================================
	public void rateUsBtnClicked_menu()
	{
		Sound_Manager.instance.play_buttonClick_Sound ();
		// Opens the store page for this app's own identifier and records the rateUs preference as
		// 1.
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+Application.identifier);
		PlayerPrefs.SetInt ("rateUs", 1);
	}

	public void shareBtnClicked_menu()
	{
		Sound_Manager.instance.play_buttonClick_Sound ();
		Game_Manager.instance.share_thisGame ();
	}
	public void quitBtnClicked_menu()
	{
		show_quit_panel ();
		hide_gamePlay_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
	}


	// ================================================GARAJ_PANEL_ALL_BUTTONS=========================================
	static int GetVersionCode()
	{
		// Walks the Android JNI chain from UnityPlayer's current activity to
		// PackageManager.getPackageInfo with flags 0 and returns that package's integer
		// versionCode field.
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		string packageName = currentActivity.Call<string> ("getPackageName");
		AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject> ("getPackageInfo", packageName, 0);
		return packageInfo.Get<int>("versionCode");
	}
	public void playBtnClicked_menu()
	{
		hide_menu_panel ();
		show_garaj_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		_ads_manager.Instance.hideBanner ();
	}
	public void inAppBtnClicked()
	{
		show_inApp_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
	}

	public void backBtnClicked_garaj()
	{
		hide_garaj_panel ();
		show_menu_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		_ads_manager.Instance.hideBanner ();
	}


	/// <summary>
	/// Each child of garajPlaneParent is the garage button for the plane at the same index under
	/// Game_Manager.garajAeroplaneParent. When isShown is true it reveals the coin icon and price
	/// text and switches next_or_unlock_btn to its unlock child; when false it does the reverse.
	/// </summary>
	public void planePriceShow(bool isShown,int planeIndex)
	{
		garajPlaneParent.GetChild (planeIndex).Find ("coinIcon").gameObject.SetActive (isShown);
		garajPlaneParent.GetChild (planeIndex).Find ("Text").gameObject.SetActive (isShown);
		next_or_unlock_btn.transform.GetChild(0).gameObject.SetActive(!isShown);
		next_or_unlock_btn.transform.GetChild(1).gameObject.SetActive(isShown);
		// The price label is refreshed from the plane's unlock_price even when it is being hidden.
		garajPlaneParent.GetChild (planeIndex).Find ("Text").GetComponent<Text> ().text = Game_Manager.instance.garajAeroplaneParent.transform.GetChild (planeIndex).GetComponent<Aero_Plane> ().unlock_price.ToString();
	}


	public void upgradeBtnClicked()
	{
		// An unlocked plane is upgraded at upgrade_price and a locked one is unlocked at
		// unlock_price. When Game_Manager.isPurchasePossible returns false, nothing happens, not
		// even a sound.
		if (!Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane> ().isLock) {
			if (Game_Manager.instance.isPurchasePossible (Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane> ().upgrade_price)) {
				Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane> ().upgradeAeroPlane ();
				Sound_Manager.instance.play_upgradePlane_Sound ();
				Transform t = Game_Manager.instance.garajAeroplaneParent.transform;
				GameObject.Instantiate (Game_Manager.instance.upgrade_particleEffect, t.position, t.rotation);
			} 
		} 
		else { //Plane is LOCK
			if (Game_Manager.instance.isPurchasePossible (Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane> ().unlock_price)) {
				Aero_Plane tempPlane=Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane> ();
				// Unlocking clears isLock, hides the price for the current aeroplaneIndex, saves
				// the plane through Prefrences.aeroPlaneUpgrade and makes it the selected plane
				// through set_plane_bottom_UI_garaj.
				tempPlane.isLock = false;
				planePriceShow(false,Game_Manager.instance.aeroplaneIndex);
				Prefrences.instance.aeroPlaneUpgrade(tempPlane.gameObject);
				set_plane_bottom_UI_garaj (Game_Manager.instance.aeroplaneIndex);

				// Once the plane is owned, selectOrLockObj shows child 0 and hides child 1.
				selectOrLockObj.transform.GetChild(0).gameObject.SetActive(true);
				selectOrLockObj.transform.GetChild(1).gameObject.SetActive(false);
				Sound_Manager.instance.play_upgradePlane_Sound ();
				Transform t = Game_Manager.instance.garajAeroplaneParent.transform;
				GameObject.Instantiate (Game_Manager.instance.unlock_particleEffect, t.position, t.rotation);
			} 
		}
	}

	/// <summary>
	/// Reads garaj_active_plane right after Game_Manager.show_aeroPlane, so that call must already
	/// have made the chosen plane active before its stats are copied into the bars.
	/// </summary>
	public void planeSelectionBtnClicked_garaj(int index)
	{
		Game_Manager.instance.show_aeroPlane (index);
		Aero_Plane plane=Game_Manager.instance.garaj_active_plane.GetComponent<Aero_Plane>();
		set_aeroPlaneInfo (plane.maxSpeed, plane.handling, plane.weight, plane.isLock, plane.unlock_price, plane.upgrade_price);
		Sound_Manager.instance.play_buttonClick_Sound ();
	}


	public void planeSelectionBtnClicked_garaj_blackImg(int index)
	{
		// The overlay starts fully transparent. A fade that is already running is stopped and its
		// alpha reset, so repeated taps restart the fade instead of running two at once.
		blackImg.color=new Color(blackImg.color.r,blackImg.color.g,blackImg.color.b,0f);
		blackImg.gameObject.SetActive (true);
		if (myCoroutine != null) {
			StopCoroutine (myCoroutine);
			myCoroutine = null;
			blackImg.color=new Color(blackImg.color.r,blackImg.color.g,blackImg.color.b,0f);
		}
		myCoroutine=planeChangeBlackImg(index);
		StartCoroutine (myCoroutine);
		unlockTutorialObj.SetActive (false);
	}

	/// <summary>
	/// Alpha rises by 0.2 per step, about five steps from 0 to 1. The plane is switched while the
	/// screen is opaque, then alpha falls by the same steps. Each WaitForSeconds of a microsecond
	/// resumes on a later frame, so the whole fade takes roughly ten frames of scaled time.
	/// </summary>
	IEnumerator planeChangeBlackImg(int index)
	{
		float time=0.000001f;
		float fadeWait=0.2f;
		while (blackImg.color.a < 1f) {
			blackImg.color=new Color(blackImg.color.r,blackImg.color.g,blackImg.color.b,blackImg.color.a+fadeWait);
			yield return new WaitForSeconds (time);
		}
		planeSelectionBtnClicked_garaj (index);
		while (blackImg.color.a > 0f) {
			blackImg.color=new Color(blackImg.color.r,blackImg.color.g,blackImg.color.b,blackImg.color.a-fadeWait);
			yield return new WaitForSeconds (time);
		}
		blackImg.gameObject.SetActive (false);
	}

	/// <summary>
	/// The fade that is currently running, kept so that planeSelectionBtnClicked_garaj_blackImg can
	/// stop it.
	/// </summary>
	private IEnumerator myCoroutine;
	/// <summary>
	/// Counts pauses for pauseAd_delay; Pause_ad runs on every second one, and level exits and
	/// restarts set the count back to 0.
	/// </summary>
	private int isPauseConsective2Time;
	/// <summary>
	/// Counts fails past the first level for failAd_delay, where every third one triggers Fail_ad.
	/// Leaving the complete panel, the next-level paths and going to the menu from pause reset it,
	/// while retrying or leaving after a fail keeps the count.
	/// </summary>
	private int isFailConsective3Time;
	/// <summary>
	/// Splits the seconds into hours, minutes and whole seconds and pads each part below 10 with a
	/// leading zero. For example, 3725.8 gives 1 hour, 2 minutes and 5 seconds, returned as 01 : 02
	/// : 05. The fraction is dropped, and hours above 99 print with more than two digits.
	/// </summary>
	public string Time_Format(float Totalseconds)
	{
		float hours = 0;                    //Number of hours
		float minutes = 0;                  // Number of minutes
		float seconds = 0;                  // Number of seconds

		// The cast applies to Totalseconds before the division, so this is integer division that
		// discards the remainder.
		hours = (int)Totalseconds / 3600;       // 1 Hour = 3600 Seconds
		Totalseconds = Totalseconds - (hours * 3600);
		minutes = (int)Totalseconds / 60;       // 1 Minute = 60 Seconds
		Totalseconds = Totalseconds - (minutes * 60);
		seconds = (int)Totalseconds;

		string hr;
		if (hours < 10) {
			hr = "0" + hours;
		} else {
			hr = "" + hours;
		}
		string min;
		if (minutes < 10) {
			min = "0" + minutes;
		} else {
			min = "" + minutes;
		}
		string sec;
		if (seconds < 10) {
			sec = "0" + seconds;
		} else {
			sec = "" + seconds;
		}
		return (hr + " : " + min + " : " + sec);
	}

	/// <summary>
	/// Saves the selection through Prefrences and mirrors it in Game_Manager.aeroplaneIndex, which
	/// startBtnClicked_levelSelection and nextBtnClicked_complete_new check for the levels that
	/// need a given plane.
	/// </summary>
	public void set_plane_bottom_UI_garaj (int index)
	{
		Prefrences.instance.set_selected_aeroPlane (index);
		Game_Manager.instance.aeroplaneIndex = index;
	}



	// ================================================LEVEL_SELECTION_ALL_BUTTONS=========================================
	public void backBtnClicked_levelSelection()
	{
		hide_levelSelection_panel ();
		show_garaj_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
	}
	/// <summary>
	/// A locked level only plays the not-enough-coin sound. An unlocked one becomes
	/// Game_Manager.levelIndex, fills the info panel and moves targetBG onto it. index is used
	/// directly as a child index, so it must follow the child order of levelParentUI.
	/// </summary>
	public void levelBtnClicked_levelSelection(int index)
	{
		if(!levelParentUI.transform.GetChild(index).GetComponent<Levels>().isLock)
		{
			Game_Manager.levelIndex=index;
			Sound_Manager.instance.play_buttonClick_Sound ();
			Levels level=levelParentUI.transform.GetChild(index).GetComponent<Levels>();
			level_info_set (level.name, level.coin_completeMission, level.coin_getStar, level.coin_dontRetry, level.Description,level.levelIndex);
			targetBG.target = levelParentUI.transform.GetChild (index).transform;
		}
		else
			Sound_Manager.instance.play_noEnoughCoin_Sound ();
	}
	public void startBtnClicked_levelSelection()
	{
		
		// Zero-based levels 2, 4 and 5 need planes 1, 2 and 3 respectively. With any other plane
		// selected, the player is sent back to the garage and shown the change-plane panel, the
		// required plane is faded in, and the level does not start.
		if (Game_Manager.levelIndex==2)
		{
			if (Game_Manager.instance.aeroplaneIndex != 1) {
				backBtnClicked_levelSelection ();
				show_specificAeroplane_panel ();
				planeSelectIndex = 1;
				planeSelectionBtnClicked_garaj_blackImg (planeSelectIndex);
				unlockTutorialObj.SetActive (true);
				return;
			}
		}
		else if (Game_Manager.levelIndex==4)
		{
			if (Game_Manager.instance.aeroplaneIndex != 2) {
				backBtnClicked_levelSelection ();
				show_specificAeroplane_panel ();
				planeSelectIndex = 2;
				planeSelectionBtnClicked_garaj_blackImg (planeSelectIndex);
				unlockTutorialObj.SetActive (true);
				return;
			}
		}
		else if (Game_Manager.levelIndex==5)
		{
			if (Game_Manager.instance.aeroplaneIndex != 3) {
				backBtnClicked_levelSelection ();
				show_specificAeroplane_panel ();
				planeSelectIndex = 3;
				planeSelectionBtnClicked_garaj_blackImg (planeSelectIndex);
				unlockTutorialObj.SetActive (true);
				return;
			}
		}
		// The first start press only opens the quality panel; show_quality_panel sets
		// isQualitySet, so the next press goes on to loading.
		if (!Game_Manager.isQualitySet) {
			show_quality_panel ();
			return;
		}
		// The loading panel is shown with menu_to_gamePlay, then the booster, speed slider, retry
		// and star state, HUD readings, particles and up-down controls are all reset before the
		// level appears.
		show_loading_panel (Loading_type.menu_to_gamePlay);
		hide_levelSelection_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		isBooster = false;
		Game_Manager.instance.turboEffect (isBooster);
		speedSlider.value = speedSlider.minValue;
		// Passing 0 to the cross-platform scrollbar input resets the throttle axis it feeds, not
		// only the slider's visible position.
		speedSlider.GetComponent<UnityStandardAssets.CrossPlatformInput.InputAxisScrollbar> ().HandleInput (0);
		Game_Manager.instance.retryLevel_reset ();
		Game_Manager.instance.collectStar_reset ();
		setHeight_gamePlay (0);
		setSpeed_gamePlay (0);
		Game_Manager.instance.particles_reset ();
		Game_Manager.instance.disable_up_down_mobile_control ();
	}


	// ================================================In_App_ALL_BUTTONS=========================================
	public void backBtnClicked_inApp()
	{
		hide_inApp_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		_ads_manager.Instance.hideBanner ();
	}

	/// <summary>
	/// bundleIndex 0 requests a rewarded ad, 1 shares the game and credits coins, and 2 and 3 open
	/// purchase deals 1 and 2. Any other value does nothing but still logs the rewarded_request
	/// event.
	/// </summary>
	public void inAppBtnClicked_inApp(int bundleIndex)
	{
		Sound_Manager.instance.play_buttonClick_Sound ();

		switch(bundleIndex)
		{
		case 0:				// Play Game for Free
			_ads_manager.Instance.admobRewarded_unity();
			break;
		case 1:				// Share This Game
			shareBtnClicked_menu();
			// Invoke finds addCoinForShare by its name and credits 2000 coins half a second later,
			// so renaming that method silently stops the credit.
			Invoke ("addCoinForShare", 0.5f);
			break;
		case 2:
			_ads_manager.Instance.inAppDeals(1);
			break;
		case 3:
			_ads_manager.Instance.inAppDeals(2);
			break;
		}
		Analytics.CustomEvent ("rewarded_request", new Dictionary<string, object>
			{
				{ "request", true}
			});
	}

	void addCoinForShare()
	{
		Game_Manager.instance.AddCoin (2000);
	}

	// ================================================Acceptance_ALL_BUTTONS=========================================
	// called from acceptance
	public void acceptBtnClicked_acceptance()
	{
		// Runs the same start sequence as startBtnClicked_levelSelection, but without the plane
		// and quality checks and without hiding the level selection panel.
		show_loading_panel (Loading_type.menu_to_gamePlay);
		Sound_Manager.instance.play_buttonClick_Sound ();
		isBooster = false;
		Game_Manager.instance.turboEffect (isBooster);
		speedSlider.value = speedSlider.minValue;
		speedSlider.GetComponent<UnityStandardAssets.CrossPlatformInput.InputAxisScrollbar> ().HandleInput (0);
		Game_Manager.instance.retryLevel_reset ();
		Game_Manager.instance.collectStar_reset ();
		setHeight_gamePlay (0);
		setSpeed_gamePlay (0);
		Game_Manager.instance.particles_reset ();
		Game_Manager.instance.disable_up_down_mobile_control ();
	}

	// ================================================Loading_ALL_BUTTONS=========================================
	// called from loading
	public void AfterLoading_MenuToGamePlay()
	{
		// Level indices above 2 get the demo animation before play, while indices 0 to 2 go
		// straight in. Analytics reports levels one-based, so index 0 is sent as 1.
		hide_loading_panel ();
		if (Game_Manager.levelIndex > 2)
			Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.yes);
		else
			Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.no);
		Analytics.CustomEvent ("level_start"+analyticsVersionString, new Dictionary<string, object>
			{
				{ "level_index", Game_Manager.levelIndex+1 }
			});
	}

	// called from loading
	public void show_menu_after_loading()
	{
		hide_loading_panel ();
		Game_Manager.instance.show_menu_hide_airPort ();
		show_menu_panel ();
		// The next-level path leaves unlockTutorialObj active when a different plane is needed; in
		// that case the menu is skipped and level selection opens instead.
		if (unlockTutorialObj.activeSelf) {
			hide_menu_panel ();
			show_levelSelection_panel ();
		}
	}

	// ================================================GamePlay_ALL_BUTTONS=========================================
	public void pauseBtnClicked_gamePlay()
	{
		// The pause panel appears at once, but timeScale is set to 0 only by pauseAd_delay a
		// quarter second later.
		show_pause_panel ();
		hide_gamePlay_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneAudio> ().stop_Sound ();
		instance.hide_tilt_left_panel ();
		instance.hide_tilt_right_panel ();
		StartCoroutine (pauseAd_delay());
	}


	IEnumerator pauseAd_delay()
	{
		yield return new WaitForSeconds(0.25f);
		// A resume, restart or leave within the delay has already closed the pause panel.
		if (!Pause_panel.activeSelf)
			yield break;
		// WaitForSeconds counts scaled time, so the freeze has to come after the wait; with
		// timeScale already at 0, the delay would never end.
		Time.timeScale = 0;
		_ads_manager.Instance._show_admob_Banner_Smart (AdPosition.Top);
		isPauseConsective2Time++;

		// On the first pause the counter becomes 1 and only the banner shows; on the second it
		// reaches 2, so the interstitial runs and the counter returns to 0.
		if (isPauseConsective2Time == 2) {
			isPauseConsective2Time = 0;
			_ads_manager.Instance.Pause_ad ();
		}
	}



	public void tap_to_hide_leftRight_tutorial()
	{
		Tilt_leftRight_tutorial.SetActive (false);
	}

	public void tap_to_hide_airBaloon_tutorial()
	{
		hit_balloon_tutorial.SetActive (false);
	}

	public void boosterBtnClicked_gamePlay()
	{
		// Any press restores normal time. The booster then alternates between on and off, with a
		// matching sound, and turboEffect receives the new state.
		Time.timeScale = 1;
		// On the first level, pressing the booster while the plane moves faster than 1 sets
		// brakbool, which stays set until completion or a restart.
		if (!brakbool && Game_Manager.levelIndex == 0 && Game_Manager.instance.planeSpeed > 1)
			brakbool = true;
		
		if (!isBooster) {
			isBooster = true;
			Sound_Manager.instance.play_boosterEnable_Sound ();
			if (Game_Manager.levelIndex == 1) {
				// On the second level, the booster tutorial under boosterBtn is hidden when the
				// booster is switched on.
				GamePlay_panel.transform.Find ("boosterBtn").Find ("boosterTutorial").gameObject.SetActive (false);
			}
		} else {
			isBooster = false;
			Sound_Manager.instance.play_boosterDisable_Sound ();
		}
		Game_Manager.instance.turboEffect (isBooster);
	}

	// ================================================Complete_ALL_BUTTONS========================================
	public void menuBtnClicked_complete()
	{
		show_loading_panel (Loading_type.gamePlay_to_menu);
		hide_complete_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		Game_Manager.instance.gamePlay_active_plane.SetActive (false);
		Game_Manager.instance.completeParticle_Show (false);
		// Leaves through the loading panel. Both ad counters reset, and timeScale returns to 1 so
		// the menu runs unpaused.
		Game_Manager.instance.isTitleAnimated = true;
		isPauseConsective2Time = 0;isFailConsective3Time = 0;
        Time.timeScale = 1;
		// completeCameraObj is looked up by name in the scene, and any leftover instance is
		// destroyed on every exit from the complete panel.
		if (GameObject.Find ("completeCameraObj") != null)
			Destroy (GameObject.Find ("completeCameraObj"));
		Sound_Manager.instance.stop_LightingSound ();
	}
	public void restartBtnClicked_complete()
	{
		speedSlider.value = speedSlider.minValue;
		speedSlider.GetComponent<UnityStandardAssets.CrossPlatformInput.InputAxisScrollbar> ().HandleInput (0);
		Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.no);
		hide_complete_panel ();
		brakbool = false;
		show_gamePlay_panel ();
		isBooster = false;
		Game_Manager.instance.turboEffect (isBooster);
		Time.timeScale = 1;
		Game_Manager.instance.particles_reset ();
		Game_Manager.instance.isTitleAnimated = false;
		Game_Manager.instance.retryLevel_reset ();
		Game_Manager.instance.collectStar_reset ();
		setHeight_gamePlay (0);
		setSpeed_gamePlay (0);
		Game_Manager.instance.disable_up_down_mobile_control ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		Game_Manager.instance.completeParticle_Show (false);
		// terrain_Collider.destroyedPlane is static and is cleared directly here, whereas the fail
		// paths call hide_destroyedPlane instead.
		terrain_Collider.destroyedPlane=null;
		isPauseConsective2Time = 0;isFailConsective3Time = 0;
		if (GameObject.Find ("completeCameraObj") != null)
			Destroy (GameObject.Find ("completeCameraObj"));

	}
	public void nextBtnClicked_complete()
	{
		Game_Manager.instance.show_menu_hide_airPort ();
		hide_complete_panel ();
		show_menu_panel ();
		Game_Manager.instance.completeParticle_Show (false);
		Sound_Manager.instance.play_buttonClick_Sound ();
		Time.timeScale = 1;
		isPauseConsective2Time = 0;isFailConsective3Time = 0;
		// Unlike menuBtnClicked_complete, this switches to the menu directly without the loading
		// panel and leaves a top-left banner showing.
		_ads_manager.Instance._show_admob_Banner (AdPosition.TopLeft);
	}
	/// <summary>
	/// After zero-based level 1, 3 or 4, a player without plane 1, 2 or 3 respectively is sent back
	/// through loading with planeSelectIndex stored and the unlock tutorial on;
	/// show_menu_after_loading then opens level selection.
	/// </summary>
	public void nextBtnClicked_complete_new()
	{
		// Levels with special changes
		if (Game_Manager.levelIndex == 1) {
			if (Game_Manager.instance.aeroplaneIndex != 1) {
				menuBtnClicked_complete ();
				planeSelectIndex = 1;
				unlockTutorialObj.SetActive (true);
				return;
			}
		} else if (Game_Manager.levelIndex == 3) {
			if (Game_Manager.instance.aeroplaneIndex != 2) {
				menuBtnClicked_complete ();
				planeSelectIndex = 2;
				unlockTutorialObj.SetActive (true);
				return;
			}
		} else if (Game_Manager.levelIndex == 4) {
			if (Game_Manager.instance.aeroplaneIndex != 3) {
				menuBtnClicked_complete ();
				planeSelectIndex = 3;
				unlockTutorialObj.SetActive (true);
				return;
			}
		}

		// Indices 0 to 9 advance to the next level in place, and from index 10 the all-levels
		// panel replaces the complete panel. For example, finishing index 4 with plane 3 sets
		// levelIndex to 5, shows the demo animation because 5 > 2, and logs level_start with
		// level_index 6.
		if (Game_Manager.levelIndex < 10)
		{
			hide_complete_panel ();
			Game_Manager.instance.completeParticle_Show (false);
			Sound_Manager.instance.play_buttonClick_Sound ();
			Sound_Manager.instance.panelHide_soundEnable ();
			Time.timeScale = 1;
			isPauseConsective2Time = 0;isFailConsective3Time = 0;
			isBooster = false;
			Game_Manager.instance.turboEffect (isBooster);
			speedSlider.value = speedSlider.minValue;
			speedSlider.GetComponent<UnityStandardAssets.CrossPlatformInput.InputAxisScrollbar> ().HandleInput (0);
			Game_Manager.instance.retryLevel_reset ();
			Game_Manager.instance.collectStar_reset ();
			// levelIndex is incremented after the resets but before the demo-animation choice and
			// the analytics event, so both of those use the new level.
			Game_Manager.levelIndex = Game_Manager.levelIndex + 1;
			if (Game_Manager.levelIndex > 2)
				Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.yes);
			else
				Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.no);
			Game_Manager.instance.isTitleAnimated = false;
			brakbool = false;
			Game_Manager.instance.particles_reset ();
			terrain_Collider.destroyedPlane = null;
			setHeight_gamePlay (0);
			setSpeed_gamePlay (0);
			Game_Manager.instance.disable_up_down_mobile_control ();

			if (GameObject.Find ("completeCameraObj") != null)
				Destroy (GameObject.Find ("completeCameraObj"));
			Analytics.CustomEvent ("level_start"+analyticsVersionString, new Dictionary<string, object>
				{
					{ "level_index", Game_Manager.levelIndex+1 }
				});
			
		} 
		else {
			show_completeAllLevel_panel ();
			Complete_panel.SetActive(false);
		}
	}

	// ================================================Fail_ALL_BUTTONS=========================================
	public void menuBtnClicked_fail()
	{
		// Fail exits hide the wreck through terrain_Collider and return through loading. Only the
		// pause counter is cleared, so fails keep counting toward the next Fail_ad.
		terrain_Collider.hide_destroyedPlane();
		Game_Manager.instance.isTitleAnimated = true;
		show_loading_panel (Loading_type.gamePlay_to_menu);
		Game_Manager.instance.gamePlay_active_plane.SetActive (false);
		hide_fail_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		isPauseConsective2Time = 0;
		Sound_Manager.instance.stop_LightingSound ();
		Sound_Manager.instance.panelHide_soundEnable ();
	}
	public void retryBtnClicked_fail()
	{
		terrain_Collider.hide_destroyedPlane();
		Game_Manager.instance.isTitleAnimated = false;
		speedSlider.value = speedSlider.minValue;
		speedSlider.GetComponent<UnityStandardAssets.CrossPlatformInput.InputAxisScrollbar> ().HandleInput (0);
		Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.no);
		brakbool = false;
		hide_fail_panel ();
		show_gamePlay_panel ();
		// Retries call Game_Manager.retryLevel, while the fresh-start and complete-panel restart
		// paths call retryLevel_reset.
		Game_Manager.instance.retryLevel ();
		isBooster = false;
		Game_Manager.instance.turboEffect (isBooster);
		Game_Manager.instance.particles_reset ();
		Game_Manager.instance.collectStar_reset ();
		setHeight_gamePlay (0);
		setSpeed_gamePlay (0);
		Game_Manager.instance.disable_up_down_mobile_control ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		isPauseConsective2Time = 0;
		Analytics.CustomEvent ("level_restart"+analyticsVersionString, new Dictionary<string, object>
			{
				{ "restart", Game_Manager.levelIndex+1 }
			});
	}

	public void collectCoinBtnClicked()
	{
	}

	// ================================================Pause_ALL_BUTTONS=========================================
	public void menuBtnClicked_pause()
	{
		show_loading_panel (Loading_type.gamePlay_to_menu);
		Game_Manager.instance.gamePlay_active_plane.SetActive (false);
		hide_pause_panel ();
		Game_Manager.instance.isTitleAnimated = true;
		Sound_Manager.instance.play_buttonClick_Sound ();
		Time.timeScale = 1;
		isPauseConsective2Time = 0; isFailConsective3Time = 0;
		Sound_Manager.instance.stop_LightingSound ();
		Sound_Manager.instance.panelHide_soundEnable ();
	}
	public void restartBtnClicked_pause()
	{
		// Time is restored first because pause left timeScale at 0. The retry sequence then runs,
		// and the engine sound restarts if sound is on.
		Time.timeScale = 1;
		Game_Manager.instance.isTitleAnimated = false;
		brakbool = false;
		speedSlider.value = speedSlider.minValue;
		speedSlider.GetComponent<UnityStandardAssets.CrossPlatformInput.InputAxisScrollbar> ().HandleInput (0);
		Game_Manager.instance.show_airPort_hide_menu (ShowDemoAnimation.no);
		hide_pause_panel ();
		show_gamePlay_panel ();
		Game_Manager.instance.retryLevel ();
		isBooster = false;
		Game_Manager.instance.turboEffect (isBooster);
		Game_Manager.instance.particles_reset ();
		terrain_Collider.destroyedPlane=null;
		Game_Manager.instance.collectStar_reset ();
		setHeight_gamePlay (0);
		setSpeed_gamePlay (0);
		Game_Manager.instance.disable_up_down_mobile_control ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		isPauseConsective2Time = 0;
		if(Sound_Manager.isSound)
		Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneAudio> ().play_Sound ();
		Analytics.CustomEvent ("level_restart"+analyticsVersionString, new Dictionary<string, object>
			{
				{ "restart", Game_Manager.levelIndex+1 }
			});
	}
	public void resumeBtnClicked_pause()
	{
		Time.timeScale = 1;
		hide_pause_panel ();
		show_gamePlay_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		if(Sound_Manager.isSound)
		Game_Manager.instance.gamePlay_active_plane.GetComponent<AeroplaneAudio> ().play_Sound ();
		Sound_Manager.instance.panelHide_soundEnable ();
		_ads_manager.Instance.hideBanner ();
	}

	// ================================================Quit_ALL_Buttons========================================
	public void yesBtnClicked_quit()
	{
		Sound_Manager.instance.play_buttonClick_Sound ();
		Analytics.CustomEvent ("quitBtn", new Dictionary<string, object>
			{
				{ "exit", true}
			});
		Application.Quit ();
		// The analytics event is sent before quitting, and the kill after Application.Quit ends
		// the process at once, so nothing after it runs.
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}
	public void noBtnClicked_quit()
	{
		hide_quit_panel ();
		Sound_Manager.instance.play_buttonClick_Sound ();
		_ads_manager.Instance.hideBanner ();
	}

	// ================================================SET_WORKS=========================================
	public void set_aeroPlaneInfo(float maxSpeed, float control, float weight, bool isLock, int unlockPrice, int upgradePrice)
	{
		// Bars take the stats as fill amounts from 0 to 1, and labels show them as whole
		// percentages rounded down. For example, maxSpeed 0.756 fills about three quarters of the
		// bar and shows 75.
		this.maxSpeed.fillAmount = maxSpeed;
		speedTxt.text = Mathf.FloorToInt(maxSpeed * 100).ToString();
		handling.fillAmount = control;
		handlingTxt.text = Mathf.FloorToInt(control * 100).ToString();
		this.weight.fillAmount = weight;
		weightTxt.text = Mathf.FloorToInt(weight * 100).ToString();
		// A locked plane shows the unlock child of next_or_unlock_btn, and an unlocked plane shows
		// the proceed child.
		if (isLock) {
			next_or_unlock_btn.transform.GetChild (0).gameObject.SetActive (false);
			next_or_unlock_btn.transform.GetChild (1).gameObject.SetActive (true);
		} else {
			next_or_unlock_btn.transform.GetChild (0).gameObject.SetActive (true);
			next_or_unlock_btn.transform.GetChild (1).gameObject.SetActive (false);
		}
	}

	public void setHeight_gamePlay(float height)
	{
		// Negative heights display as positive: -12.6 sets the slider to 12.6 and the label to 13
		// M.
		heightSlider.value = Mathf.Abs(height);
		heightSliderTxt.text=Mathf.RoundToInt(Mathf.Abs(height))+" M";
	}

	public void setSpeed_gamePlay(float speed)
	{
		// The label rounds the speed to a whole number, and the needle is updated from the same
		// unrounded value.
		speedFlyingTxt.text=Mathf.RoundToInt(speed)+" KM/S";
		set_speedNeedle (speed);
	}

	// ================================================ON_OFF_PANEL=========================================
	//Menu_Panel
	public void show_menu_panel()
	{
		Menu_panel.SetActive (true);
		// Showing the menu is one of the places that restore timeScale to 1, so any paused state
		// is cleared on the way back.
		Time.timeScale = 1;
	}
	public void hide_menu_panel()
	{
		Menu_panel.SetActive (false);
	}
	//Garaj_Panel
	public void show_garaj_panel()
	{
		Garaj_panel.SetActive (true);
	}
	public void hide_garaj_panel()
	{
		Garaj_panel.SetActive(false);
	}

	public void show_inApp_panel()
	{
		InApp_panel.SetActive (true);
		_ads_manager.Instance._show_admob_Banner_Smart (AdPosition.Bottom);
	}

	public void hide_inApp_panel()
	{
		InApp_panel.SetActive (false);
	}


	//Complete_Panel
	public void show_complete_panel()
	{
		// Rewards are computed and their count-up started before the panel becomes visible. The
		// next level is unlocked only for indices 0 to 9, so finishing index 10 unlocks nothing
		// further.
		completeComparision ();
		Complete_panel.SetActive (true);
		brakbool = false;
		if (Game_Manager.levelIndex <= 9) {
			Prefrences.instance.setUnlockLevel (Game_Manager.levelIndex + 1);
		}
		Analytics.CustomEvent ("level_complete"+analyticsVersionString, new Dictionary<string, object>
			{
				{ "level_index", Game_Manager.levelIndex+1 }
			});
		StartCoroutine (completeAd_delay());
		if(RateUS_panel.activeSelf)
			RateUS_panel.SetActive(false);
	}

	IEnumerator completeAd_delay()
	{
		yield return new WaitForSeconds(0.25f);
		_ads_manager.Instance._show_admob_Banner_Smart (AdPosition.Top);
		// There is no interstitial after the first level; from level index 1 on, every completion
		// requests Comp_ad after the banner.
		if(Game_Manager.levelIndex > 0)
		_ads_manager.Instance.Comp_ad ();
	}

	public void hide_complete_panel()
	{
		Complete_panel.SetActive (false);
	}

	//Fail_Panel
	public void show_fail_panel()
	{
		// A fail reported after the level was completed shows no fail panel and no ad, but the
		// tilt and balloon tutorials are still closed.
		if (!Game_Manager.isLevelCompleted) {
			Fail_panel.SetActive (true);
			StartCoroutine (failAd_delay());
			Sound_Manager.instance.panelShow_soundDisable ();
		}
		if (Tilt_panel.activeSelf)
			Tilt_panel.SetActive (false);
		if (Tilt_leftRight_tutorial.activeSelf)
			Tilt_leftRight_tutorial.SetActive (false);
		if (hit_balloon_tutorial.activeSelf)
			hit_balloon_tutorial.SetActive (false);
	}

	IEnumerator failAd_delay()
	{
		yield return new WaitForSeconds(0.25f);
		_ads_manager.Instance._show_admob_Banner_Smart (AdPosition.Top);
		if(Game_Manager.levelIndex > 0)
		{
			// Only levels past the first are counted; the third fail there triggers Fail_ad and
			// sets the count back to 0.
			isFailConsective3Time++;
			if (isFailConsective3Time == 3) {
				isFailConsective3Time = 0;
				_ads_manager.Instance.Fail_ad ();
			}
		}
	}

	public void hide_fail_panel()
	{
		Fail_panel.SetActive (false);
	}
	//Pause_Panel
	public void show_pause_panel()
	{
		Pause_panel.SetActive (true);
		if (Tilt_panel.activeSelf)
			Tilt_panel.SetActive (false);
		if (Tilt_leftRight_tutorial.activeSelf)
			Tilt_leftRight_tutorial.SetActive (false);
		if (hit_balloon_tutorial.activeSelf)
			hit_balloon_tutorial.SetActive (false);
		Sound_Manager.instance.panelShow_soundDisable ();
	}
	public void hide_pause_panel()
	{
		Pause_panel.SetActive (false);
	}
	//Quit_Panel
	public void show_quit_panel()
	{
		Quit_panel.SetActive(true);
	}
	public void hide_quit_panel()
	{
		Quit_panel.SetActive(false);
	}

	//LevelSelection_Panel
	public void show_levelSelection_panel()
	{
		LevelSelection_panel.SetActive (true);
		startLvlSelectionLineClr ();
	}
	public void hide_levelSelection_panel()
	{
		LevelSelection_panel.SetActive (false);
	}

	//GamePlay_Panel
	public void show_gamePlay_panel()
	{
		GamePlay_panel.SetActive (true);
	}
	public void hide_gamePlay_panel()
	{
		GamePlay_panel.SetActive (false);
	}

	//Loading_Panel
	public void show_loading_panel(Loading_type type)
	{
		// The Loading_type is assigned before the panel is activated, so it is already in place
		// when the panel switches on for this load.
		Loading_panel.GetComponent<Loading> ().loadingType=type;
		Loading_panel.SetActive (true);
	}
	public void hide_loading_panel()
	{
		Loading_panel.SetActive (false);
	}
	//Skip_Panel
	public void show_skip_panel()
	{
		Skip_panel.SetActive (true);
		_ads_manager.Instance._show_admob_Banner(AdPosition.BottomLeft);
	}
	//Target_Panel
	public void show_target_panel()
	{		
		// The text comes from the current level's Description, and time stays stopped until
		// hide_target_panel sets timeScale back to 1.
		targetText_targetPanel.text=levelParentUI.transform.GetChild (Game_Manager.levelIndex).GetComponent<Levels> ().Description;
		target_panel.SetActive (true);
		Sound_Manager.instance.panelShow_soundDisable ();
		Time.timeScale = 0;
	}
	public void hide_target_panel()
	{
		target_panel.SetActive (false);
		Sound_Manager.instance.panelHide_soundEnable ();
		Time.timeScale = 1;
		_ads_manager.Instance.hideBanner ();
	}
	public void hide_skip_panel()
	{
		Skip_panel.SetActive (false);
	}
	//Tilt_Panel
	public void show_tilt_panel()
	{
		Tilt_panel.SetActive (true);
		// checkIsTiltHide closes the panel after five seconds of scaled time, and the banner is
		// hidden while the panel shows.
		StartCoroutine(checkIsTiltHide());
		_ads_manager.Instance.hideBanner ();
	}
	//Quality_Panel
	public void show_quality_panel()
	{
		quality_panel.SetActive(true);
		// The flag is set when the panel opens, so later start presses skip the panel until
		// something clears the flag.
		Game_Manager.isQualitySet = true;
	}
	public void hide_quality_panel()
	{
		// The quality choice is applied only when the panel closes, not when an option is tapped.
		Game_Manager.instance.applyQuality ();
		quality_panel.SetActive (false);
	}

	IEnumerator checkIsTiltHide()
	{
		yield return new WaitForSeconds (5f);
		hide_tilt_panel ();
	}
	public void hide_tilt_panel()
	{
		Tilt_panel.SetActive (false);
	}
	//RateUS_Panel
	public void show_rateUs_panel()
	{
		RateUS_panel.SetActive (true);
		_ads_manager.Instance.hideBanner ();
		if (Complete_panel.activeSelf)
			Complete_panel.SetActive (false);
	}

	public void hide_rateUs_panel()
	{
		RateUS_panel.SetActive (false);
	}
	//noRewarded_Panel
	public void show_noRewarded_panel()
	{
		noRewarded_panel.SetActive (true);
		_ads_manager.Instance.hideBanner ();
	}
	public void hide_noRewarded_panel()
	{
		noRewarded_panel.SetActive (false);
	}
	//changeSpecificAeroPlane_Panel
	public void show_specificAeroplane_panel()
	{
		changeSpecificAeroPlane.SetActive (true);
	}
	public void hide_specificAeroplane_panel()
	{
		changeSpecificAeroPlane.SetActive(false);
	}
   //holdYourMobile_Panel
	public void show_holdYourMobile_panel()
	{
		holdYourMobile_panel.SetActive (true);
	}
	public void hide_holdYourMobile_panel()
	{
		// Acts only while the panel is open, and first resets the angles of both tilt inputs. On
		// the second level it lifts the plane's Rigidbody constraints and enables both tilt axes;
		// on the first level it shows the speed slider tutorial instead.
		if (holdYourMobile_panel.activeSelf) {
			Game_Manager.instance.tiltInputV.resetTiltAngle_SidewayAxis ();
			Game_Manager.instance.tiltInputH.resetTiltAngle_ForwardAxis ();
			if (Game_Manager.levelIndex == 1) {
				if (Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody> ().constraints != RigidbodyConstraints.None) {
					Game_Manager.instance.gamePlay_active_plane.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
				}
				Game_Manager.instance.tiltInputH.isLeftRightEnable = true;
				Game_Manager.instance.tiltInputV.isUpDownEnable = true;
			} else if(Game_Manager.levelIndex==0){
				showSpeedSliderTutorial ();
			}
			holdYourMobile_panel.SetActive (false);
		}
	}
	//completeAllLevel_Panel
	public void show_completeAllLevel_panel()
	{
		completeAllLevels_panel.SetActive (true);
		if (Tilt_panel.activeSelf)
			Tilt_panel.SetActive (false);
		if (Tilt_leftRight_tutorial.activeSelf)
			Tilt_leftRight_tutorial.SetActive (false);
		if (hit_balloon_tutorial.activeSelf)
			hit_balloon_tutorial.SetActive (false);
	}
	public void hide_completeAllLevel_panel()
	{
		completeAllLevels_panel.SetActive(false);
	}

	//TILT_RIGHT_TUTORIAL
	public void show_tilt_right_panel()
	{
		tilt_right_tutorial.SetActive (true);
	}
	public void hide_tilt_right_panel()
	{
		tilt_right_tutorial.SetActive (false);
	}

	//TILT_LEFT_TUTORIAL
	public void show_tilt_left_panel()
	{
		tilt_left_tutorial.SetActive (true);
	}
	public void hide_tilt_left_panel()
	{
		tilt_left_tutorial.SetActive (false);
	}
		
	// ================================================STARTING_UI=========================================
	void starting_UI()
	{
		// Only the menu stays visible, and every panel hidden here is switched off whatever its
		// state in the scene.
		show_menu_panel ();
		hide_quit_panel ();
		hide_garaj_panel ();
		hide_levelSelection_panel ();
		hide_inApp_panel ();
		hide_gamePlay_panel ();
		hide_pause_panel ();
		hide_fail_panel ();
		hide_complete_panel ();
		hide_skip_panel ();
	}

	public void update_all_coin_txt()
	{
		// Every label in coinText gets the same total from Game_Manager.get_coin, so the garage,
		// menu and other counters stay in step.
		for (int i = 0; i < coinText.Length; i++) {
			coinText [i].text = Game_Manager.instance.get_coin ().ToString ();
		}
	}
	public void update_all_star_txt()
	{
		for (int i = 0; i < starText.Length; i++) {
			starText [i].text = Game_Manager.instance.get_star ().ToString ();
		}
	}

	/// <summary>
	/// One star is given for completing the level, one for the star (granted automatically on the
	/// first two levels) and one for not retrying, so the count is 1 to 3. For example, on level 5
	/// with the star found but a retry used, the run earns 2 stars and coin_completeMission plus
	/// coin_getStar.
	/// </summary>
	void completeComparision()
	{
		int noOfStars = 1;
		Levels level = levelParentUI.transform.GetChild (Game_Manager.levelIndex).GetComponent<Levels> ();
		int coinCompleteTemp = level.coin_completeMission;
		int coinStarTemp=0;
		if (Game_Manager.isFindStarforCoin || Game_Manager.levelIndex<2) {
			coinStarTemp = level.coin_getStar;
			noOfStars++;
		}
		int coinretryTemp=0;
		if (!Game_Manager.isRetryforCoin) {
			coinretryTemp = level.coin_dontRetry;
			noOfStars++;
		}
		show_stars (noOfStars);
		// Replaying a level below the saved unlock level halves each reward with integer division,
		// so 75 becomes 37.
		if (Prefrences.instance.getUnlockLevel() > Game_Manager.levelIndex) {
			coinCompleteTemp /= 2;
			coinStarTemp /= 2;
			coinretryTemp /= 2;
		}
		StartCoroutine (addCoinLevelComplete(coinCompleteTemp, coinCompleteTxt));
		StartCoroutine (addCoinLevelComplete(coinStarTemp, coinStarTxt));
		StartCoroutine (addCoinLevelComplete(coinretryTemp, coinDontRetryTxt));

		// The lifetime star total changes only when this run beats the stored best for the level:
		// the old best is subtracted and the new count added. For example, a best of 1 followed by
		// a run of 3 adds 2.
		if (Prefrences.instance.get_levels_stars ("level_" + Game_Manager.levelIndex) < noOfStars) 
		{
			Game_Manager.instance.set_star (Game_Manager.instance.get_star () - Prefrences.instance.get_levels_stars ("level_" + Game_Manager.levelIndex));
			Game_Manager.instance.set_star (Game_Manager.instance.get_star () + noOfStars);
			Prefrences.instance.set_levels_stars ("level_" + Game_Manager.levelIndex, noOfStars);
			update_all_star_txt ();
			Prefrences.instance.set_star (Game_Manager.instance.get_star ());
		}
	}

	/// <summary>
	/// Shows 0, waits two seconds, then counts up in chunks chosen by the amount: 500s from 1000,
	/// 100s from 500, 10s from 100, and otherwise one jump. For example, 1250 takes two steps of
	/// 500 and then 25 steps of 10 for the 250 remainder, and 600 takes six steps of 100. A coin
	/// sound plays on every second step.
	/// </summary>
	IEnumerator addCoinLevelComplete(int noOfCoin,Text text)
	{
		text.text="0";
		yield return new WaitForSeconds (2f);
		int totalCoins = 0;
		int adding=noOfCoin;
		int multiplying = 0;
		int reminder = 0;
		if (adding >= 1000) {
			adding = noOfCoin / 500;
			multiplying = 500;
			reminder = noOfCoin % 500;
		} else if (adding >= 500) {
			adding = noOfCoin / 100;
			multiplying = 100;
			reminder = noOfCoin % 100;
		} else if (adding >= 100) {
			adding = noOfCoin / 10;
			multiplying = 10;
			reminder = noOfCoin % 10;
		} else {
			adding = 1;
			multiplying = noOfCoin;
		}

		bool isSound = true;
		for (int i = 0; i < adding; i++) {			
			totalCoins += multiplying;
			text.text = totalCoins.ToString ();
			isSound = !isSound;
			if(isSound)
			{
				Sound_Manager.instance.play_coinADD_Sound ();
			}
			yield return new WaitForSeconds (0.000001f);
		}
		// The remainder is counted up in tens; the credited amount below uses noOfCoin.
		for (int i = 0; i < reminder/10; i++) {			
			totalCoins += 10;
			text.text = totalCoins.ToString ();
			isSound = !isSound;
			if(isSound)
			{
				Sound_Manager.instance.play_coinADD_Sound ();
			}
			yield return new WaitForSeconds (0.000001f);
		}
		// Each of the three coroutines credits its own amount and saves the new total when it
		// finishes, so the balance rises in three separate updates after a completion.
		Game_Manager.instance.set_coin (Game_Manager.instance.get_coin () + noOfCoin);
		update_all_coin_txt ();
		Prefrences.instance.set_coin (Game_Manager.instance.get_coin ());
	}
	// =============================================================================================================
	public void set_speedNeedle(float speed)
	{
		// The needle angle is 108 minus the speed, clamped to the range -108 to 108 degrees. For
		// example, speed 0 sits near +108, speed 50 near 58, and any speed of about 216 or more
		// pins the needle at -108.
		speedNeedle.localRotation = Quaternion.Euler (new Vector3 (speedNeedle.localRotation.x, speedNeedle.localRotation.y, Mathf.Clamp(108 - (speedNeedle.localRotation.z + speed),-108,108)));
	}

	public void set_targetDistance(float distance)
	{
		targetDistance.text = Mathf.RoundToInt (distance) + " Mtr";
	}

	public void boosterEnable()
	{
		boosterTxt.text = "x2";
	}

	public void boosterDisable()
	{
		boosterTxt.text = "x1";
	}
	// =============================================================================================================
	public void skipBtnClicked_skip()
	{
		// Skipping the demo shows the level stored in Game_Manager.tempIndexUseAfterAnimation and
		// switches to the gameplay camera before the HUD returns.
		Game_Manager.instance.showLevel (Game_Manager.tempIndexUseAfterAnimation);
		Game_Manager.instance.enableGamePlayCamera ();
		show_gamePlay_panel ();
		hide_skip_panel ();
	}
	public void showSpeedSliderTutorial()
	{
		tutorial_slider.SetActive (true);
	}
	public void hideSpeedSliderTutorial()
	{
		tutorial_slider.SetActive (false);
	}
	// =============================================================================================================
	public void openURL(string url)
	{
		Sound_Manager.instance.play_buttonClick_Sound ();
		Application.OpenURL (url);
	}

	// =============================================================================================================
	public void laterBtnClicked_rateUs()
	{
		hide_rateUs_panel ();
		show_complete_panel ();
	}
	public void nowBtnClicked_rateUs()
	{
		rateUsBtnClicked_menu ();
		hide_rateUs_panel ();
		// Invoke calls show_complete_panel by name 0.4 seconds after the store page is requested.
		Invoke ("show_complete_panel",0.4f);
		PlayerPrefs.SetInt ("rateUs", 1);
	}
	public void okBtnClicked_noRewarded()
	{
		hide_noRewarded_panel ();			
		_ads_manager.Instance._show_admob_Banner (AdPosition.Bottom);
	}

	public void  changeBtnClicked_changePlane()
	{
		hide_specificAeroplane_panel ();
		hide_levelSelection_panel ();
		show_garaj_panel ();
		// Uses the planeSelectIndex stored by the level-start or next-level check, so one of those
		// checks must have set it away from -1 first.
		planeSelectionBtnClicked_garaj_blackImg (planeSelectIndex);
		unlockTutorialObj.SetActive (true);
	}

	public void okBtnClicked_completeAllLevel()
	{
		hide_completeAllLevel_panel ();
		// Closing the all-levels panel returns straight to the menu through
		// nextBtnClicked_complete.
		nextBtnClicked_complete ();	
	}

	public void nextBtnClicked_garaj()
	{
		// The same button either proceeds or buys: when the unlock child is showing, it runs
		// upgradeBtnClicked, which unlocks the plane if it is affordable.
		if (next_or_unlock_btn.transform.GetChild (0).gameObject.activeSelf) {
			hide_garaj_panel ();
			show_levelSelection_panel ();
		} else {
			upgradeBtnClicked ();
		}
		unlockTutorialObj.SetActive (false);
		Sound_Manager.instance.play_buttonClick_Sound ();
	}
	// =============================================================================================================
	public void tap_to_hide_up_down_tutorial()
	{
	}

	// =============================================================================================================

	[HideInInspector]
	public Text targetText_targetPanel;
	[HideInInspector]
	public Text coinCompleteTxt;
	[HideInInspector]
	public Text coinStarTxt;
	[HideInInspector]
	public Text coinDontRetryTxt;
	[HideInInspector]
	public Text infoTxt;
	private IEnumerator lineClrCoroutine;
	public void bannerInfoShow(string info,bool isIndividual=true)
	{
		// Writes only when infoTxt is assigned. With isIndividual false, the text is appended to
		// the current contents instead of replacing them.
		if (infoTxt != null) {
			if (isIndividual)
				infoTxt.text = info;
			else
				infoTxt.text += info;
		}
	}

	public void hideThisGameObject(GameObject obj)
	{
		obj.SetActive (false);
	}

	public void showMsgTrigger(string msg)
	{
		// The message is written to a child named msgTxt before the object is shown.
		msgTriggerObj.transform.Find ("msgTxt").GetComponent<Text>().text=msg;
		msgTriggerObj.SetActive (true);
	}


	/// <summary>
	/// ////////  LevelSelection_UI_Along_Line_color_change
	/// </summary>
	/// 
	///

	public void startLvlSelectionLineClr()
	{
		// Restarts the path animation from the beginning each time level selection opens, stopping
		// any earlier run.
		if (lineClrCoroutine != null) {
			StopCoroutine (lineClrCoroutine);
			lineClrCoroutine = null;
		}
		lineClrCoroutine=lvlSelectionLineClr_coroutine();
		StartCoroutine(lineClrCoroutine);
	}


	IEnumerator lvlSelectionLineClr_coroutine()
	{
		// Each step waits about one frame. First every dot turns white, and the stars under every
		// entry whose name contains level_ are hidden.
		float waitingTime = 0.001f;
		// Making every light white;
		for (int i = 0; i < dotedLinesObj_lvlSelection.Length; i++) {
			dotedLinesObj_lvlSelection [i].color = Color.white;
			if (dotedLinesObj_lvlSelection [i].name.Contains ("level_")) {
				Transform starParent = dotedLinesObj_lvlSelection [i].transform.Find ("starParent");
				for (int j = 0; j < starParent.childCount; j++) {
					starParent.GetChild (j).gameObject.SetActive (false);
				}
			}
		}
		// The info panel, targetBG and Game_Manager.levelIndex all default to the level at
		// Levels.unlockLevels.
		Levels lvl = levelParentUI.transform.GetChild (Levels.unlockLevels).GetComponent<Levels> ();
		level_info_set (lvl.name, lvl.coin_completeMission, lvl.coin_getStar, lvl.coin_dontRetry, lvl.Description, lvl.levelIndex);
		if (Levels.unlockLevels > -1) {
			targetBG.target = levelParentUI.transform.GetChild (Levels.unlockLevels).transform;
		} else {
			targetBG.target = levelParentUI.transform.GetChild (0).transform;
		}
		Game_Manager.levelIndex = Levels.unlockLevels;
		if (Levels.unlockLevels > 0) {
			Transform firstStarParent=LevelSelection_panel.transform.Find ("ScrollRect").Find ("content").Find ("level_0").Find ("starParent");
			// The stars for level_0 are lit separately, before the path is colored.
			for (int i = 0; i < Prefrences.instance.get_levels_stars ("level_0"); i++) {
				firstStarParent.GetChild(i).gameObject.SetActive (true);
				yield return new WaitForSeconds (waitingTime);
			}
			int lastIndex=-1;
			// Five dot entries are colored for each unlocked step. With unlockLevels 3, entries 0
			// to 9 turn green, each level_ entry on the way lights its stored stars, and entries
			// 10 to 14 turn yellow.
			for (int i = 0; i < Levels.unlockLevels * 5-5; i++) {	
				dotedLinesObj_lvlSelection [i].color = Color.green;
				yield return new WaitForSeconds (waitingTime);
				lastIndex = i;
				if (dotedLinesObj_lvlSelection [i].name.Contains ("level_")) {
					Transform starParent = dotedLinesObj_lvlSelection [i].transform.Find ("starParent");
					for (int j = 0; j < Prefrences.instance.get_levels_stars (dotedLinesObj_lvlSelection [i].name); j++) {
						starParent.GetChild (j).gameObject.SetActive (true);
						yield return new WaitForSeconds (waitingTime);
					}
				}
			}
			lastIndex = lastIndex + 1;
			for (int i = lastIndex; i < lastIndex+5; i++) {	
				dotedLinesObj_lvlSelection [i].color = Color.yellow;
				yield return new WaitForSeconds (waitingTime);
			}
		}
		// The stars for level_10 are lit separately once every level through index 9 is unlocked.
		if(Levels.unlockLevels>9)
		{
			Transform lastStarParent=LevelSelection_panel.transform.Find ("ScrollRect").Find ("content").Find ("level_10").Find ("starParent");
			for (int i = 0; i < Prefrences.instance.get_levels_stars ("level_10"); i++) {
				lastStarParent.GetChild(i).gameObject.SetActive (true);
				yield return new WaitForSeconds (waitingTime);
			}
		}
		yield return null;
	}

	public void level_info_set(string heading,int star_1,int star_2,int star_3,string description,int level)
	{
		lvl_heading.text = heading;
		lvl_description.text = description; 
		// Rewards for levels below Levels.unlockLevels are shown halved with integer division, the
		// same halving completeComparision applies to replays, so 301 shows as 150.
		if (Levels.unlockLevels > level) {
			lvl_star_1.text=(star_1/2).ToString();
			lvl_star_2.text=(star_2/2).ToString();
			lvl_star_3.text=(star_3/2).ToString();
		} else {
			lvl_star_1.text=star_1.ToString();
			lvl_star_2.text=star_2.ToString();
			lvl_star_3.text=star_3.ToString();
		}
	}
	// =============================================================================================================
	public void show_stars(int noOfStars)
	{
		// The star object is switched off before its count and end flag change, every child star
		// is hidden, and the object is then switched on again.
		starObj.gameObject.SetActive (false);
		starObj.NoOfStars = noOfStars;
		starObj.isEnd = false;
		for (int i = 0; i < starObj.transform.childCount; i++) {
			starObj.transform.GetChild (i).gameObject.SetActive (false);
		}

		starObj.gameObject.SetActive (true);
	}

	public void qualityChangeBtnClicked(int qualityIndex)
	{
		// Index 0 passes true to Game_Manager.setQuality, and any other index passes false.
		bool isChecked = true;
		if (qualityIndex == 0)
			isChecked = true;
		else
			isChecked = false;


		Game_Manager.instance.setQuality (isChecked);
	}

}
