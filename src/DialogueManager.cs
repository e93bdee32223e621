using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// One speaker's script, filled in the inspector and looked up by name; the arrays below are read
/// by DialogueTrigger, which indexes them directly.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public Sprite[] talkerPhotos;  // Kumpulan foto object Dialogue
    /// <summary>
    /// Paired by position with nosChangePhoto: entry i names a sentence number, and
    /// nosChangePhoto[i] is the index into talkerPhotos to show at that sentence.
    /// </summary>
    public int[] nosSentenceChangePhoto; //Nomor kalimat yang di ganti fotonya
    public int[] nosChangePhoto; // nomor urut foto mana yang mau di tampilkan
    public string name; //nama object Dialogue


    //text yang mau di tampilin di dialogue
    [TextArea(3, 10)]
    public string[] sentences;
    /// <summary>
    /// The sentence after the one DialogueTrigger last showed for this speaker.
    /// </summary>
    private int noSentence;

    /// <summary>
    /// A sentence number listed here ends the conversation once the counter reaches it.
    /// </summary>
    public int[] noEndSentence;  // Kumpulan nosentence yang bisa akhirin percakapan

    public DialogueTrigger dialogueTriggerscript; // script DIalogueTrigger

    private bool endChat; // endChat di shared ke script Dialoguetester

    /// <summary>
    /// Advances the counter from the sentence DialogueTrigger just showed and mirrors it back, so a
    /// speaker that PindahTalker starts at a later sentence goes on from there.
    /// </summary>
    public void nextChat()  // Membuat supaya noSentence dan noSentence di DialogueTrigger bisa bertambah saat kalimat berikutnya
    {
        Debug.Log("Dialogue, nextChat()");
        // Incremented before the end check, so an end number of 3 ends the chat after sentence 2
        // has been shown.
        noSentence = dialogueTriggerscript.noSentence + 1;
        dialogueTriggerscript.noSentence = noSentence;

        
        //mengecek kalau noSentence sudah mencapai noEndSentence
        for (int i = 0; i < noEndSentence.Length; i++)
        {
            if (noSentence == noEndSentence[i])
            {
                endChat = true;
            }

            // Pushes i to the last index so the loop stops once a match is found.
            if(endChat)
            {
                //keluar ifnya
                i = noEndSentence.Length - 1;
            }
        }



        //MENGECEK DIALOGUE CABANG DI AKHIR DIALOGUE
        if (endChat == false
            && noSentence == 100)
        {
            dialogueTriggerscript.PindahTalker("Diana", 2);
            dialogueTriggerscript.InputSharedEndChat(true);
        }
    }

    public bool SharedEndChat()
    {
        Debug.Log("Dialogue, SharedEndChat()");
        return endChat;
    }

    public void SharedInputEndChat(bool inputEndchat)
    {
        Debug.Log("Dialogue, SharedInputEndChat(bool inputEndchat) : " + inputEndchat);
        endChat = inputEndchat;
    }
}







//ini script untuk nyimpen Scriptable Object dari script Dialogue
public class DialogueManager : MonoBehaviour
{
    // Script ini digunakan untuk memasukan daftar percakapan dari scriptable object yang di buat di editor yang berbentuk script Dialogue
    //mereka di masukkan ke array sourceDialogue


    //SINGLETON
    public static DialogueManager instance = null;


    //daftar percakapan yang di ambil dari scriptable object di editor untuk di gunakan di open dan load Scene Dialogue
    public Dialogue[] sourceDialogue;



    /// <summary>
    /// Keeps a single DialogueManager across scenes; a duplicate created when a scene reloads
    /// destroys itself and the first one's data stays.
    /// </summary>
    void Awake()
    {
        Debug.Log("DialogueManager, Awake()");
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        // This also runs on a duplicate that is being destroyed; Destroy takes effect at the end
        // of the frame, so that is harmless.
        DontDestroyOnLoad(gameObject);
    }
}
