/*
 * Drives one level button. On enable it compares the saved unlocked-level count with levelIndex to
 * set isLock, then shows one star child per earned star, or hides every star when locked. The coin
 * fields are per-level rewards read through the getters.
 */
using UnityEngine;

public class Levels : MonoBehaviour {
    public static int unlockLevels = 0;
    public bool isLock;
    int noOfStars;
    public int levelIndex;
    public string name = "Sample Name";
    public string Description = "Sample Description Shown Here";
    public int coin_completeMission = 5000, coin_getStar = 200, coin_dontRetry = 300;
    Transform starParent;

    void OnEnable () {
        unlockLevels = Prefrences.instance.getUnlockLevel();
        // A level is open when its index is at most the saved count, so with a count of 3, levels
        // 0 through 3 are open.
        if (unlockLevels >= levelIndex)
            isLock = false;
        else
            isLock = true;
        starParent = transform.Find("starParent");
        if (isLock) {
            for (int i = 0; i < starParent.childCount; i++)
                starParent.GetChild(i).gameObject.SetActive(false);
        } else {
            // Stars are looked up by this component's name field, not by levelIndex.
            noOfStars = Prefrences.instance.get_levels_stars(name);
            for (int i = 0; i < starParent.childCount; i++) {
                // With 2 stars and three star children, children 0 and 1 show and child 2 hides.
                if (noOfStars > i)
                    starParent.GetChild(i).gameObject.SetActive(true);
                else
                    starParent.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public int get_coin_completeMission() {
        return coin_completeMission;
    }

    public int get_coin_getStar()
    {
        return coin_getStar;
    }

    public int get_coin_dontRetry()
    {
        return coin_dontRetry;
    }

}
