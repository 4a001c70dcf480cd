/*
 * Shows a timed tutorial hint when the player enters this trigger, with noOfTriggers choosing
 * which hint or object to reveal. Most branches activate a UI object and start hideGameObject to
 * deactivate it again after three or four seconds. When enabled in the first level (index 0), it
 * also clears the level-completed flag and stops the plane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialTriggers : MonoBehaviour
{

    public int noOfTriggers;

    [HideInInspector]
    public GameObject slope_Lvl2;

    void OnEnable()
    {
        if (Game_Manager.levelIndex == 0)
        {
            Game_Manager.isLevelCompleted = false;
            Game_Manager.instance.planeSpeed = 0;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Values with no branch here, such as 3, make entering the trigger do nothing.
            if (noOfTriggers == 0)
            {
                // The hint is looked up by name under the speed slider, so renaming that child
                // breaks this lookup.
                GameObject tut = UI_Manager.instance.speedSlider.transform.Find("tutorialLvl1").gameObject;
                tut.SetActive(true);
                StartCoroutine(hideGameObject(tut, 4));
            }
            else if (noOfTriggers == 1)
            {
                // This branch only enables the slope; nothing here hides it again.
                slope_Lvl2.gameObject.SetActive(true);
            }
            else if (noOfTriggers == 2)
            {
                GameObject cam360pan = UI_Manager.instance.camera360Tutorial;
                cam360pan.SetActive(true);
                StartCoroutine(hideGameObject(cam360pan, 3));
            }
            else if (noOfTriggers == 4)
            {
                UI_Manager.instance.showMsgTrigger("Follow Checkpoints.");
            }
            else if (noOfTriggers == 5)
            {
                // The booster hint is skipped while UI_Manager.isBooster is set.
                if (!UI_Manager.isBooster)
                {
                    GameObject boos = UI_Manager.instance.GamePlay_panel.transform.Find("boosterBtn").Find("boosterTutorial").gameObject;
                    boos.SetActive(true);
                    StartCoroutine(hideGameObject(boos, 4));
                }
            }
            else if (noOfTriggers == 6)
            {
                // Both slider-reduce hints are shown together and hidden after the same 3 seconds,
                // so the array needs at least two entries.
                GameObject tutorialObj = UI_Manager.instance.tutorial_slider_reduce[0];
                tutorialObj.SetActive(true);
                StartCoroutine(hideGameObject(tutorialObj, 3));

                tutorialObj = UI_Manager.instance.tutorial_slider_reduce[1];
                tutorialObj.SetActive(true);
                StartCoroutine(hideGameObject(tutorialObj, 3));
            }
            else if (noOfTriggers == 7)
            {
                GameObject tutorialObj = UI_Manager.instance.tilt_right_tutorial;
                tutorialObj.SetActive(true);
                StartCoroutine(hideGameObject(tutorialObj, 3));
            }
            else if (noOfTriggers == 8)
            {
                GameObject tutorialObj = UI_Manager.instance.tilt_left_tutorial;
                tutorialObj.SetActive(true);
                StartCoroutine(hideGameObject(tutorialObj, 3));
            }
        }
    }

	/// <summary>
	/// Runs on this component, so deactivating the trigger's object before the time elapses leaves
	/// obj active.
	/// </summary>
	IEnumerator hideGameObject(GameObject obj,float time)
	{
        yield return new WaitForSeconds(time);
        obj.SetActive(false);
    }

    void hide_tiltPanel()
    {
        UI_Manager.instance.Tilt_leftRight_tutorial.SetActive(false);

    }

    void destroythat()
    {
        // Destroys the scene object named completeCameraObj when one is found.
        if(GameObject.Find("completeCameraObj") != null)
        {
            Destroy(GameObject.Find("completeCameraObj"));
        }
    }
    
}
