using UnityEngine;

/// <summary>
/// Starts the opening conversation for the scene and reveals the play button when DialogueTrigger
/// finishes the chat.
/// </summary>
public class DialogueTester : MonoBehaviour
{
    public DialogueTrigger dialogueTriggerscript;   //digunakan untuk script DialogueTrigger 

    //canvas panel yang harus di aktfikan oleh script untuk percakapan
    public GameObject dialoguePanel;
    public GameObject exitButton;
    public GameObject playButton;

    public AudioClip openingSFX;

    //dipanggil saat scenen play di open
    void Start()
    {
        Debug.Log("DialogueTester, Start()");
        SoundManager.instance.PlaySingle(openingSFX);
        dialogueTriggerscript.talkerName = "Loyal Slave";
        // Starts the talker at sentence 0; the Dialogue's counter goes on from the sentence shown.
        dialogueTriggerscript.noSentence = 0;

        // The 3 second delay lets the opening sound play before the panel appears.
        Invoke("StartDialogue", 3f);
    }

    public void StartDialogue()
    {
        dialoguePanel.SetActive(true);
        dialogueTriggerscript.DialogueOnClick();
        exitButton.SetActive(true);
    }

    public void EnablePlayButton()
    {
        playButton.SetActive(true);
    }
}
