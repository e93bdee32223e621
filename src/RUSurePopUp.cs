/*
 * Places and fills the confirmation popup. A zero offset puts it back where it sat at Awake, and
 * any other offset places it relative to motherPost. Each non-null text replaces the matching
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class RUSurePopUp : MonoBehaviour {
    public GameObject  motherPost;
    public Text questionMessageText;
    public Text yesTextButton;
    public Text noTextButton;
    Vector3 defaultPopUpPosition;

    void Awake()
    {
        // Saved once, at Awake, so later moves by offset never change the default spot.
        defaultPopUpPosition = transform.position;
    }
    public void RUSureOnCall (string questionMessage, string yesText, string noText, Vector3 offset)
    {
        Debug.Log(" RUSurePopUp, RUSureOnCall()");
        Vector3 defaultVector3 = new Vector3(0, 0, 0);
        if (offset == defaultVector3)
        {
            transform.position = defaultPopUpPosition;
        }

        else
        {
            Debug.Log("OFFSET POSITION ~~~~~~~~~~~~~~~~");
            transform.position = motherPost.transform.position + offset;
        }
        Debug.Log("this transform position---------------------------: " + transform.position);
        // A null argument keeps the label's previous text.
        if (questionMessage != null)
        {
            questionMessageText.text = questionMessage;
        }

        if (yesText != null)
        {
            yesTextButton.text = yesText;
        }

        if (noText != null)
        {
            noTextButton.text = noText;
        }   
    }
}
