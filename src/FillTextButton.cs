/*
 * Copies displayText onto the button's label once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillTextButton : MonoBehaviour {
    public Text thisButtonText;
    public string displayText;

    void Start ()
    {
        thisButtonText.text = displayText;
    }
}
