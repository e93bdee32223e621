/*
 * The popup's yes button. It runs whatever command the linked CommandControl currently holds in
 * inputCommand.
 */
using UnityEngine;

public class RUSureYesButton : MonoBehaviour {
    public CommandControl commandControlscript;

    public void RUSureYesOnClick ()
    {
        Debug.Log("RUsureYesButton, RUSureYesOnClick()");
        commandControlscript.ActivateCommand();
    }
	// Use this for initialization
	void Start ()
    {
        Debug.Log("RUSureYesButton, Start()");
        commandControlscript.GetComponent<CommandControl>();
	
	}
}
