/*
 * Turns a crash into a level failure: when the player or one of its collider parts hits this
 * object before the level is completed, the plane is hidden and replaced by its destroyed model
 * plus an explosion. The fail panel and sound follow 0.7 seconds later, analytics are sent and a
 * fail interstitial is requested. The static destroyedPlane is shared by every instance, so only
 * the first hit counts until it is reset on enable or by hide_destroyedPlane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class terrain_Collider : MonoBehaviour
{
    public static GameObject destroyedPlane = null;


    private void OnEnable()
    {
        destroyedPlane = null;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (Game_Manager.isLevelCompleted)
            return;

        // Parts tagged planeCollider sit two levels below the plane root, so the grandparent is
        // the object hidden.
        if (collision.gameObject.tag == "Player")
            fail_call(collision.gameObject);
        else if (collision.gameObject.tag == "planeCollider")
            fail_call(collision.gameObject.transform.parent.parent.gameObject);
    }

    void fail_call(GameObject hideObj)
    {
        if (destroyedPlane == null)
        {
            Sound_Manager.instance.play_destroyPlane_Sound();
            destroyedPlane = Instantiate(Game_Manager.instance.destroyed_plane[Game_Manager.instance.aeroplaneIndex], hideObj.transform.position, hideObj.transform.rotation);
            UI_Manager.instance.hide_gamePlay_panel();
            Instantiate(Game_Manager.instance.getExplosion(), hideObj.transform.position, hideObj.transform.rotation);

            // The delay runs on this object, so hiding the plane on the next line does not stop
            // it.
            StartCoroutine(failShowLater());
            hideObj.SetActive(false);

            #region analytics__level_fail_individual
            // The flag key is per level, e.g. levelIndex 0 gives level_fail_individual_1, so this
            // event is sent once per level on a device.
            if (PlayerPrefs.GetInt("level_fail_individual_" + (Game_Manager.levelIndex + 1), 0) == 0)
            {
                Analytics.CustomEvent("level_fail_individual", new Dictionary<string, object>
                {
                    { "fail", (Game_Manager.levelIndex + 1)}
                });
                PlayerPrefs.SetInt("level_fail_individual_" + (Game_Manager.levelIndex + 1), 1);
            }

            Analytics.CustomEvent("Level_Fail" + UI_Manager.instance.analyticsVersionString, new Dictionary<string, object>
                {
                    { "fail", (Game_Manager.levelIndex + 1)}
                });
            #endregion

            _ads_manager.Instance.CustomInterstitialRequest(_ads_manager.InterstitialType.fail_interstitial);
        }
    }

    IEnumerator failShowLater()
    {
        yield return new WaitForSeconds(.7f);

        UI_Manager.instance.show_fail_panel();
        Sound_Manager.instance.play_levelFail_Sound();
    }

    public static void hide_destroyedPlane()
    {
        if (destroyedPlane != null)
        {
            Destroy(destroyedPlane);
            destroyedPlane = null;
        }
    }
}
