/*
 * Runs a loading screen. For splash_to_gamePlay it loads Game_Play asynchronously while Update
 * eases the slider toward the real progress. For other types it fills the slider step by step,
 * then hands the transition named by loadingType to UI_Manager. It also shows an AdMob banner at
 * the top right on enable.
 */
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

    /// <summary>
    /// splash_to_gamePlay loads "Game_Play" asynchronously and shows real progress; every other type
    /// runs a timed fill instead.
    /// </summary>
    public Loading_type loadingType;
    public Slider slider;
    public Text loadingTxt;
    float progressUpdateValue;
    void OnEnable()
    {
        if (loadingType == Loading_type.splash_to_gamePlay)
        {
            StartCoroutine(changeScene());
        }
        else
        {
            StartCoroutine(sliderIncrease());
        }

        _ads_manager.Instance._show_admob_Banner(AdPosition.TopRight);
    }

    IEnumerator sliderIncrease()
    {
        slider.value = 0f;
        while (slider.value < slider.maxValue)
        {
            slider.value = slider.value + 1f;
            loadingTxt.text = "Loading... ( " + (Mathf.FloorToInt(slider.value) + "% )");
            // Waiting zero seconds still yields to a later frame, so a slider with maxValue 100
            // fills over about 100 frames.
            yield return new WaitForSeconds(0.00f);
        }
        afterLoading_set_UI();
    }

    public void afterLoading_set_UI()
    {
        if(loadingType == Loading_type.menu_to_gamePlay)
        {
            UI_Manager.instance.AfterLoading_MenuToGamePlay();
            // Menu to gameplay moves the banner to the top left and gameplay to menu hides it,
            // while any other type leaves the top-right banner in place.
            _ads_manager.Instance._show_admob_Banner(AdPosition.TopLeft);
        }
        else if(loadingType == Loading_type.gamePlay_to_menu)
        {
            UI_Manager.instance.show_menu_after_loading();
            _ads_manager.Instance.hideBanner();
        }

        if (UI_Manager.instance != null)
        UI_Manager.instance.hide_loading_panel();
    }

    IEnumerator changeScene()
    {
        slider.value = 0;
        loadingTxt.text = "Loading... ( 0% )";
        progressUpdateValue = 0;

        yield return new WaitForSeconds(0.2f);

        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync("Game_Play");
        asyncOperation.allowSceneActivation = false; // the scene is only activated once loading reaches 90%
        while (!asyncOperation.isDone)
        {
            progressUpdateValue = asyncOperation.progress * 100;
            // With activation held, loading stops at progress 0.9, so this check is what lets the
            // loop ever reach isDone.
            if (asyncOperation.progress >= 0.9f)
            {
                asyncOperation.allowSceneActivation = true;
            }
            yield return null;
        }
        progressUpdateValue = 100;
    }

    void Update ()
	{
        if (loadingType == Loading_type.splash_to_gamePlay)
        {
            // Lerping by 0.5 times deltaTime closes only part of the gap each frame, about 0.8% at
            // 60 fps, so the slider trails behind the real progress.
            slider.value = Mathf.Lerp(slider.value, progressUpdateValue, 0.5f * Time.deltaTime);
            loadingTxt.text = "Loading... ( " + (Mathf.FloorToInt(slider.value) + "% )");
        }
	}

}
