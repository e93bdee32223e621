/*
 * Opens the confirmation popup. It passes the command to run on yes to CommandControl, gives
 * AdMobManager a chance to show an ad, and then places and fills the popup.
 */
using UnityEngine;

public class RUSureCaller : MonoBehaviour {
    public RUSurePopUp rUSurePopUpscript;

    public Vector3 offset;

    [TextArea]
    public string questionMessageRUSure;
    public string yesButtonText;
    public string noButtonText;

    public string inputCommand;

    public CommandControl commandControlscript;
    void Start()
    {
        Debug.Log("RUSureCaller, Start()");
        commandControlscript.GetComponent<CommandControl>();

        rUSurePopUpscript.gameObject.SetActive(false);
    }
    public void RUSurePopUpOnClick()
    { 
        Debug.Log("RUSureCaller, RUSurePopUpOnClick()");

        commandControlscript.inputCommand = inputCommand;
        // With 3, the ad shows one time in three, unless the command is listed in inputForAd,
        // which sets the chance to 0 so Random.Range returns 0 and the ad always shows.
        AdMobManager.instance.PanggilRandomAdRUSure(3);
        rUSurePopUpscript.gameObject.SetActive(true);
        rUSurePopUpscript.motherPost = gameObject;
        rUSurePopUpscript.RUSureOnCall(questionMessageRUSure, yesButtonText, noButtonText, offset);
    }
}
