/*
 * Switches between two level-selection panels with left and right buttons. On wake it hides the
 * left button and jumps to the second panel when the saved Star total is 14 or more.
 */
using UnityEngine;

public class levelSelectionPanels : MonoBehaviour {
	public GameObject leftBtn,RightBtn,Panel1,Panel2;
   
    void Awake () {
		leftBtn.SetActive (false);
        if (PlayerPrefs.GetInt("Star") >= 14)
        {
            OnNext(); //check for which panel need to enable
        }
    }
    public void OnNext()
    {
       
        Panel1.SetActive(false);
        Panel2.SetActive(true);
        leftBtn.SetActive(true);
        RightBtn.SetActive(false);
    }
    public void OnPrev()
    {
        
        Panel1.SetActive(true);
        Panel2.SetActive(false);
        leftBtn.SetActive(false);
        RightBtn.SetActive(true);
    }
  
}
