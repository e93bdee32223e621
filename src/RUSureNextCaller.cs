/*
 * Stages the question, button texts and command for a following confirmation popup in a
 * CommandControl's public fields. That CommandControl's command 3 then opens the popup using them.
 */
using UnityEngine;

public class RUSureNextCaller : MonoBehaviour {

    [TextArea]
    public string QMessage;
    public string yesMessage;
    public string noMessage;
    public string inputCommand;
    public GameObject commandControl;
    public GameObject motherYesPost;

    public void IsiNextRUSure ()
    {
        Debug.Log("RUSureNextCaller, IsiNextRUSure()");
        CommandControl tempCommandControlscript;
        tempCommandControlscript = commandControl.GetComponent<CommandControl>();
        tempCommandControlscript.questionRUSureFillText = QMessage;
        tempCommandControlscript.yesButtonFillText = yesMessage;
        tempCommandControlscript.noButtonFillText = noMessage;
        tempCommandControlscript.inputRUSureCommand = inputCommand;
    }
}
