/*
 * A shared helper whose behaviour is chosen by flags, the object's tag and substrings of its name.
 * It can delay a splash scene change, run a collectable balloon that shrinks toward the plane and
 * awards a star, and push a player caught inside a tornado. It also aims a completion camera at
 * the player, reports the front wheel's height above ground, and offers small methods for
 * animation events and UI. Most of its work goes through the Game_Manager, UI_Manager and
 * Sound_Manager singletons.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class helping_function_myScript : MonoBehaviour
{
    //...... value for camera target to look at and wheel smoke or animations
    RaycastHit hitRaycast;
    IEnumerator coroutine;
    Transform targetPlayer;
    //.... value set from controlling objects
    [HideInInspector]
    public bool isAccountSplash, isStarCompleteSound;
    [HideInInspector]
    public GameObject[] tyreSmokeObjects;
    [HideInInspector]
    public int tutorialIndex = -1;
    //.... For balloon fly high
    CapsuleCollider capsuleCollForBaloon;
    Color colorForBaloon;

    #region "for tornado and fly"
    Rigidbody playerBody;
    private float forceSpeed = 200f;
    #endregion

    private void OnEnable()
    {
        // The account-splash flag comes first and returns early, so the balloon and star-sound
        // branches never run for a splash object.
        if (isAccountSplash)
        {
            StartCoroutine(changeScene());
            return;
        }
        else if (gameObject.tag == "airBaloon")
        {
            // Enabling a balloon resets star collection and turns its trigger back on, since
            // move_airBaloon turns it off during a pickup.
            Game_Manager.instance.collectStar_reset();
            capsuleCollForBaloon = GetComponent<CapsuleCollider>();
            colorForBaloon = GetComponent<MeshRenderer>().material.color;
            capsuleCollForBaloon.enabled = true;
            colorForBaloon = Color.white;
        }
        if (isStarCompleteSound)
        {
            Sound_Manager.instance.play_starComplete_Sound();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (gameObject.tag == "airBaloon")
        {
            if (other.gameObject.tag == "Player")
            {
                // Turning the collider off first stops further triggers from starting a second
                // move coroutine for the same balloon.
                capsuleCollForBaloon.enabled = false;
                StartCoroutine(move_airBaloon());
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (gameObject.name.Contains("tornado"))
        {
            if (other.tag == "Player")
            {
                // The body is cached from the first player inside and fetched again when the
                // cached one is inactive.
                if (playerBody == null || !playerBody.gameObject.activeSelf)
                    playerBody = other.gameObject.GetComponent<Rigidbody>();

                // Force and torque are added on every physics step the player stays inside, so the
                // push builds up the longer it remains.
                playerBody.AddForce(Vector3.left * forceSpeed);
                playerBody.AddTorque(Vector3.left * forceSpeed);
            }
        }
    }
    //#################################################################################//

    private void hide_tiltPanel()
    {
        if (UI_Manager.instance.Tilt_leftRight_tutorial.activeSelf)
        {
            UI_Manager.instance.tap_to_hide_leftRight_tutorial();
        }
    }

    private void hideBaloonTutorial()
    {
        if (UI_Manager.instance.hit_balloon_tutorial.activeSelf)
            UI_Manager.instance.tap_to_hide_airBaloon_tutorial();
    }

    IEnumerator hide_airBaloon()
    {
        Material material = GetComponent<MeshRenderer>().material;
        // Alpha drops from 1 by 0.1 per step, about ten frames, before the object is disabled.
        for (float i = 1f; i >= 0; i -= 0.1f)
        {
            material.color = new Color(material.color.r, material.color.g, material.color.b, i);
            yield return new WaitForSeconds(0.00001f);
        }
        gameObject.SetActive(false);
    }
    IEnumerator move_airBaloon()
    {
        Vector3 Lastposition = transform.parent.localPosition;
        float LastScale = transform.parent.localScale.x;
        float reduceSize = 1000, movingSpeed = 30;
        Transform PlayerFollowObj = Game_Manager.instance.gamePlay_active_plane.transform.Find("BaloonAttract");

        // Each frame the parent shrinks by 1000 on every axis and moves up to 30 units toward the
        // plane's BaloonAttract child. A parent at scale 5000 reaches 0 after five steps.
        while (transform.parent.localScale.x > 1)
        {
            transform.parent.localScale = new Vector3((transform.parent.localScale.x - reduceSize), (transform.parent.localScale.y - reduceSize), (transform.parent.localScale.z - reduceSize));
            yield return new WaitForSeconds(0f);
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, PlayerFollowObj.position, movingSpeed);
        }
        Sound_Manager.instance.play_collectBaloon_Sound();

        // Position and scale are restored before the parent is disabled, so the balloon reappears
        // in its original spot when enabled again.
        transform.parent.localPosition = Lastposition;
        transform.parent.localScale = new Vector3(LastScale, LastScale, LastScale);

        Game_Manager.instance.collectStar();
        for (int i = 0; i < PlayerFollowObj.transform.childCount; i++)
            PlayerFollowObj.transform.GetChild(i).gameObject.SetActive(true);

        transform.parent.gameObject.SetActive(false);

    }

    void Start()
    {
        // The completion camera aims at the first object tagged Player and removes itself through
        // destroyMySelf, while a WaterShower object removes itself after 1.7 seconds.
        if (gameObject.name.Contains("completeCameraObj"))
        {
            targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
            StartCoroutine(destroyMySelf());
        }
        else if (gameObject.name.Contains("WaterShower"))
        {
            StartCoroutine(destroyMySelfOnly(1.7f));
        }
    }
    private void LateUpdate()
    {
        if (gameObject.name.Contains("WheelFront"))
        {
            if (Physics.Raycast(transform.position, -Vector3.up, out hitRaycast))
                UI_Manager.instance.setHeight_gamePlay(hitRaycast.distance - 1.18f);
        }
        else if (gameObject.name.Contains("completeCameraObj"))
        {
            if (targetPlayer != null)
                transform.LookAt(targetPlayer); //...... change rotation towards to target  
        }
    }

    private void OnDisable()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }

    IEnumerator destroyMySelf()
    {
        // The gameplay panel hides at once, the game completes after two seconds, and the camera
        // objects are destroyed 0.1 seconds later.
        UI_Manager.instance.hide_gamePlay_panel();
        yield return new WaitForSeconds(2f);
        Game_Manager.instance.completeGame();
        yield return new WaitForSeconds(.1f);
        // Any object named exactly completeCameraObj is destroyed as well, and then this object.
        if (GameObject.Find("completeCameraObj") != null)
        {
            Destroy(GameObject.Find("completeCameraObj"));
        }
        Destroy(gameObject);
    }

    IEnumerator destroyMySelfOnly(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    public void play_swipe_sound()
    {
        Sound_Manager.instance.play_swipe_Sound();
    }
    public void play_popUp_sound()
    {
        Sound_Manager.instance.play_popUp_Sound();
    }

    IEnumerator changeScene()
    {
        yield return new WaitForSeconds(3f);
        // The splash waits three seconds and then loads the Ads_Initialization scene.
        SceneManager.LoadScene("Ads_Initialization");
    }


    //################  New Addition Lobby ##############################//
    public void disalbe_animation_enable_levelItems()
    {
        // Shows the level held in Game_Manager.tempIndexUseAfterAnimation, switches to the
        // gameplay camera, then hides this object's parent.
        Game_Manager.instance.showLevel(Game_Manager.tempIndexUseAfterAnimation);
        Game_Manager.instance.enableGamePlayCamera();
        transform.parent.gameObject.SetActive(false);
    }

    public void hide_my_parent()
    {
        transform.parent.gameObject.SetActive(false);
    }

    public void hide_mySelf()
    {
        gameObject.SetActive(false);
    }

    public void tiltInputEnable()
    {
        UnityStandardAssets.CrossPlatformInput.TiltInput.isReadyForLevel1 = true;
    }

    public void startTyreSmokeObject()
    {
        // Each smoke object in the array is switched on, and an empty array does nothing.
        if (tyreSmokeObjects.Length > 0)
        {
            for (int i = 0; i < tyreSmokeObjects.Length; i++)
            {
                tyreSmokeObjects[i].SetActive(true);
            }
        }
    }

    public void stopTyreSmokeObject()
    {
        if (tyreSmokeObjects.Length > 0)
        {
            for (int i = 0; i < tyreSmokeObjects.Length; i++)
            {
                tyreSmokeObjects[i].SetActive(false);
            }
        }
    }
}
