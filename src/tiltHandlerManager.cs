/*
 * Sets the child Animator's isTop flag from the parent slider, true only when its value exceeds
 * 17.
 */
using UnityEngine;

public class tiltHandlerManager : MonoBehaviour {

	private void OnEnable()
	{
        if (transform.parent.GetComponent<UnityEngine.UI.Slider>().value > 17)
            transform.GetChild(0).GetComponent<Animator>().SetBool("isTop", true);
        else
            transform.GetChild(0).GetComponent<Animator>().SetBool("isTop", false);

    }

}
