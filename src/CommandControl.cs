/*
 * Runs a command chosen by the string in inputCommand. The position of the matching entry in
 * allCommands picks the action: delete saved data, load a scene, reload the current scene, open a
 * confirmation popup, or quit. On Start it gets its helper components from the same object, and
 * hands the scene's LoadingPanel and itself to the AdMobManager singleton, which reads
 * inputCommand when deciding whether to show an ad. RUSureNextCaller stages the strings for the
 * next confirmation popup in its public fields before command 3 runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CommandControl : MonoBehaviour {
    /// <summary>
    /// Order matters here: ActivateCommand picks the action from the index of the matching entry,
    /// not from its text.
    /// </summary>
    public string[] allCommands;

    DeleteFile deleteFilescript;

    LoadSceneOnClick loadSceneOnClickscript;

    public string inputCommand;

    public string questionRUSureFillText;
    public string inputRUSureCommand;
    public string yesButtonFillText;
    public string noButtonFillText;

    RUSureCaller rUSureCallerscript;

    public GameObject motherYesPost;

    GameObject testFindObjectLoadingPanel;

	void Start () {
        Debug.Log("CommandControl, Start()");

        if (GetComponent<DeleteFile>() != null)
        {
            deleteFilescript = GetComponent<DeleteFile>();
        }

        if (GetComponent<LoadSceneOnClick>() != null)
        {
            loadSceneOnClickscript = GetComponent<LoadSceneOnClick>();
        }

        if (GetComponent<RUSureCaller>() != null)
        {
            rUSureCallerscript = GetComponent<RUSureCaller>();
        }

        // Needs an active object named LoadingPanel in the scene. It is handed to AdMobManager and
        // starts hidden.
        testFindObjectLoadingPanel = GameObject.Find("LoadingPanel").gameObject;
        Debug.Log("testFindObjectLoadingPanel : " + testFindObjectLoadingPanel.name);

        AdMobManager.instance.loadingPanel = testFindObjectLoadingPanel.gameObject;


        AdMobManager.instance.loadingPanel = GameObject.Find("LoadingPanel").gameObject;
        AdMobManager.instance.loadingPanel.SetActive(false);

        AdMobManager.instance.commandControlscriptAd = gameObject.GetComponent<CommandControl>();
    }
    void OnLevelWasLoaded(int level)
    { 
        Debug.Log("AdMobManger, OnLevelWasLoaded(int level) : " + level);
           
    }

    public void ActivateCommand ()
    {
        Debug.Log("CommandControl, ActivateCommand()");
        // Each matching entry runs its action. Only command 0 returns at once.
        for (int i = 0; i<allCommands.Length; i++)
        {
            if (inputCommand == allCommands[i])
            {
                Debug.Log("CommandNumber : " + i);
                if (i == 0)
                {
                    deleteFilescript.DeleteFileOnClick();
                    return;
                }

                if (i == 1)
                {
                    Debug.Log("SUB STRING LOADSCENEONCLICK : " + inputCommand.Substring(inputCommand.Length - 1, 1));
                    // The last character of the command is the scene index, so a command ending in
                    // "3" loads index 3. That character must be a digit.
                    loadSceneOnClickscript.LoadByIndex(int.Parse(inputCommand.Substring(inputCommand.Length - 1, 1)));
                }

                if (i == 2)
                {
                    Application.LoadLevel(Application.loadedLevel);
                    SoundManager.instance.PlayMusicScene(Application.loadedLevel);
                    
                }
                
                if (i == 3)
                {
                    rUSureCallerscript.questionMessageRUSure = questionRUSureFillText;
                    rUSureCallerscript.yesButtonText = yesButtonFillText;
                    rUSureCallerscript.noButtonText = noButtonFillText;
                    rUSureCallerscript.inputCommand = inputRUSureCommand;
                    if (motherYesPost != null)
                    {
                        // Places the popup 20 units above motherYesPost. A zero offset makes
                        // RUSurePopUp use its default spot instead.
                        rUSureCallerscript.offset = motherYesPost.transform.position + new Vector3(0, 20);
                        
                    }
                    rUSureCallerscript.RUSurePopUpOnClick();
                }

                if (i == 4)
                {
                    Application.Quit();
                }

            }
        }
    }

    void ClearNextRUSure ()
    {
        inputRUSureCommand = string.Empty;
        yesButtonFillText = string.Empty;
        noButtonFillText = string.Empty;
        questionRUSureFillText = string.Empty;
    }
}
