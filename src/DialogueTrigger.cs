using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows one sentence for each click. A click during typing completes the sentence instead of
/// moving on.
/// </summary>
public class DialogueTrigger : MonoBehaviour
{
    public string talkerName;   //digunakan untuk menentukan nama talker yang ingin di ambil dari DialogueManager
    private int noTalker;  //nomor Talker di dari SourceDialogue yang di gunakan
    public int noSentence;  //menggunakan nomor kalimat dari SourceDialogue talker yang dipilih

    public Dialogue dialogue; //digunakan untuk mengambil scriptable object dari Dialogue yang ada di Inspector game object ini
    private bool endChat; // digunakan untuk mengisikan SharedEndChat di Script Dialogue, jadi akan di panggil juga di DialogueTester. Tapi yang sekarang jarang di kasih true.

    // Parameter yang ada di Inspector
    public Animator animator; // animator ini berada di tengah box dialogue
    public Image dialogueTalkerPhoto;
    public Text dialogueTalkerName;
    public Text dialogueText;
    public GameObject nextChat;

    public GameObject mainDialoguePanel;

    public DialogueTester dialogueTesterscript;
    private bool typingChat = false; // checker apakah lagi ngetik satu kalimat, digunakan supaya ketika kita tekan next saat lagi ngetik kalimat, percakapannya bisa langsung jadi
    private bool startChat = true;  // checker apakah kalimat ini awal dari chat, digunakan supaya animasi IntoChat terpencet sekali saja

    //Menfungsikan DialogueOnClick menggunakan delay berdasarkan invokeTime
    public void InvokeDialogueOnClick(float invokeTime)
    {
        Debug.Log("DialogueTrigger, InvokeDialogueOnClick()");

        Invoke("DialogueOnClick", invokeTime);
    }

    public void DialogueOnClick()
    {
        Debug.Log("DialogueTrigger, DialogueOnClick()");
        StartCoroutine(IsiDialogue());
    }


    /// <summary>
    /// Looks up the speaker by name on every click, because PindahTalker can change talkerName
    /// between clicks.
    /// </summary>
    private IEnumerator IsiDialogue()
    {
        Debug.Log("DialogueTrigger,IsiDialogue()");

        for (int i = 0; i < DialogueManager.instance.sourceDialogue.Length; i++)
        {
            // If no name matches, noTalker keeps its earlier value, which is 0 at first.
            if (DialogueManager.instance.sourceDialogue[i].name == talkerName)
            {
                Debug.Log("sourcetalkername : " + DialogueManager.instance.sourceDialogue[i].name);
                Debug.Log("sourcetalkername : " + DialogueManager.instance.sourceDialogue[i].sentences[0]);
                noTalker = i;
            }
        }

        // The first click after a sentence ends either closes the chat or shows the next sentence;
        // a click during typing takes the else branch.
        if (typingChat == false)
        {
            //CHECK UMUM END OF A CHAT
            if (DialogueManager.instance.sourceDialogue[noTalker].SharedEndChat())
            {
                StartCoroutine(EndChat(DialogueManager.instance.sourceDialogue[noTalker]));
            }
            else
            {
                Debug.Log("Notalker : " + noTalker);
                Debug.Log("NoSentence : " + noSentence);
                Debug.Log("sourceDialogue[noTalker].sentences [noSentence] : " + DialogueManager.instance.sourceDialogue[noTalker].sentences[noSentence]);

                //mengambi; teks dari DialogueManager
                dialogue.sentences[0] = DialogueManager.instance.sourceDialogue[noTalker].sentences[noSentence];
                dialogueTalkerName.text = talkerName;

                //Pergantian foto
                for (int i = 0; i < DialogueManager.instance.sourceDialogue[noTalker].nosSentenceChangePhoto.Length; i++)
                {
                    // Several entries may match the same sentence; the last match decides the
                    // photo.
                    if (DialogueManager.instance.sourceDialogue[noTalker].nosSentenceChangePhoto[i] == noSentence)
                    {
                        AmbilFoto(i);
                    }
                }

                //mengtriger slide percakapan
                //bergerak masuk
                if (startChat)
                {
                    animator.SetTrigger("StartDialogue");
                    // Waits for the slide-in animation before typing; startChat makes this happen
                    // only once per conversation.
                    yield return new WaitForSeconds(.25f);
                    startChat = false;
                }

                // Stops earlier typing so two coroutines never write to dialogueText at once. This
                // also stops the coroutine that is running at its next yield, so on this path the
                // endChat check below runs only up to its wait.
                StopAllCoroutines();
                //memanggil coroutine najdi efek jalan
                StartCoroutine(TypeSentence());
                //menambah noSentence pada Dialogue yang di panggil

                DialogueManager.instance.sourceDialogue[noTalker].nextChat();
            }
        }
        //Jika sedang chatting dan di pencet kembali maka percakapan yang sedang berjalan di matikan
        else
        {
            // Ends the typing coroutine and shows the whole sentence at once.
            StopAllCoroutines();
            nextChat.SetActive(true);
            dialogueText.text = dialogue.sentences[0];
            typingChat = false;
        }
        // Set by PindahTalker or the sentence-100 branch, so the panel slides out before the new
        // speaker's first line.
        if(endChat)
        {
            //mengendcek atau mengclose DialoguePanel
            animator.SetTrigger("EndDialogue");
            //merevert si endchat pada script Dialogue menjadi false , digunakan pada saat kita mau load scene buat dialogueTester
            // Reset before the wait: StopAllCoroutines above ends this coroutine at its next yield.
            endChat = false;
            yield return new WaitForSeconds(.25f);
        }
    }

    //IEnumerator untuk efek type dari di warnanya font
    private IEnumerator TypeSentence()
    {
        typingChat = true;

        //mematikan visibility done dan di selectnya next chat selama percakapan running
        nextChat.SetActive(false);

        //mereset teks
        dialogueText.text = string.Empty;

        //looping setiap karakter, 
        foreach (char letter in dialogue.sentences[0].ToCharArray())
        {
            //memasukkan si letter masing2 terus di tambah , karakter pertama sampai karater terakhir   
            dialogueText.text += letter;

            //delay pada pergantian letter
            yield return new WaitForSeconds(0.075f);
        }

        typingChat = false;

        //mengenable visibility done dan di selectnya next chat slelesai percakapan running
        nextChat.SetActive(true);
    }

    /// <summary>
    /// Waits 0.25 s for the close animation, then resets every flag so the next conversation plays
    /// its intro again.
    /// </summary>
    private IEnumerator EndChat(Dialogue endedDialogue)
    {
        Debug.Log("DialogueTrigger, EndChat()");
        //mengendcek atau mengclose DialoguePanel
        animator.SetTrigger("EndDialogue");

        //nunggu animasi di close untuk benar2 clos 0.25 detik, animasi kita 
        yield return new WaitForSeconds(0.25f);

        endedDialogue.SharedInputEndChat(false);
        endChat = false;
        startChat = true;
        mainDialoguePanel.SetActive(false);

        dialogueTesterscript.EnablePlayButton();
    }

    /// <summary>
    /// Only sets the state; the new speaker is shown on the next click. Setting startChat again
    /// makes the panel slide in again.
    /// </summary>
    public void PindahTalker(string nextTalkerName, int nextChatKe)
    {
        Debug.Log("DialogueTrigger, PindahTalker()");
        talkerName = nextTalkerName;
        noSentence = nextChatKe;
        endChat = true;
        startChat = true;
    }

    public void AmbilFoto(int urutanSentencePhoto)
    {
        Debug.Log("DialogueTrigger, AmbilFoto()");
        dialogueTalkerPhoto.sprite = DialogueManager.instance.sourceDialogue[noTalker].talkerPhotos[DialogueManager.instance.sourceDialogue[noTalker].nosChangePhoto[urutanSentencePhoto]];
    }

    public void InputSharedEndChat(bool inputEndChat)
    {
        endChat = inputEndChat;
    }
}
