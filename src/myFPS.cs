using UnityEngine;
using UnityEngine.UI;


public class myFPS : MonoBehaviour {
	public Text myText;

	void Update ()
	{
        // Floors the reciprocal of the smoothed frame time, so 0.016 seconds shows as 62.
        int myFramePerSeconds = Mathf.FloorToInt(1 / Time.smoothDeltaTime);
		myText.text = myFramePerSeconds.ToString();
	}
}
