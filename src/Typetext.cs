using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Typetext : MonoBehaviour
{
    public float letterPause;
    public AudioClip typeSound1;
    public AudioSource planesource;

    string message;
    Text textComp;

    /// <summary>
    /// This toggles on every letter, so a sound plays on every other letter, starting with the
    /// first.
    /// </summary>
    bool isTypingSound = true;

    void OnEnable()
    {
        textComp = GetComponent<Text>();
        // The text already set in the label is stored as the message, and the label is cleared
        // before typing starts.
        message = textComp.text;
        textComp.text = string.Empty;

        StartCoroutine(TypeText());

        isTypingSound = true;
    }

    // Puts the whole message back, so typing starts over from it when the label is enabled again.
    void OnDisable()
    {
        textComp.text = message;
    }

    IEnumerator TypeText()
    {
        // Waits half a second before the first letter appears.
        yield return new WaitForSeconds(0.5f);
        foreach (char letter in message.ToCharArray())
        {
            if (isTypingSound)
            {
                //Play typing sound for every alternate letter
                planesource.PlayOneShot(typeSound1, .8f);
            }
            textComp.text += letter;
            yield return new WaitForSeconds(letterPause);
            //Reverse boolean (typing sounds toggle) on every letter
            isTypingSound = !isTypingSound;
        }

    }
}
