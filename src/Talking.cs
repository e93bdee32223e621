using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types a sentence one character per frame, then hides the bubble displayTime seconds after the
/// last character.
/// </summary>
public class Talking : MonoBehaviour {

    public Text outputText;

    private string sentence;

    private float displayTime;

    public void InputTalk(string inputString, float toDisplayTime)
    {
        Debug.Log("Talking, InputTalk(inputstring, todisplaytime ): " +inputString +" , "+ toDisplayTime);
        
        sentence = inputString;
        displayTime = toDisplayTime;
        // A new call cancels a typing run already in progress and the earlier sentence's hide.
        StopAllCoroutines();
        CancelInvoke("NonAktifkan");
        StartCoroutine(TypeSentence());
    }

    private void NonAktifkan()
    {
        Debug.Log("Talking, NonAktifkan()");
        Debug.Log("this.gameobject.name : " + transform.parent.gameObject);

        Debug.Log("displaytime : " + displayTime);
        gameObject.SetActive(false);
    }
	
    IEnumerator TypeSentence()//panggil buat yg butuh animation text
    {
        // The text is cleared first so a new sentence never appends to the previous one.
        outputText.text = string.Empty;//text dikosongkan dulu
            foreach (char letter in sentence.ToCharArray())
            {
                outputText.text += letter;//diubah outputnya saja
                yield return null;
            }

        Invoke("NonAktifkan", displayTime);
    }

    void Update()
    {
    
    }
}
