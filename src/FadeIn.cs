using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Fades a panel image (and optional canvas group) toward lastAlpha after waiting displayTime; runs
/// on both Awake and OnEnable.
/// </summary>
public class FadeIn : MonoBehaviour {

    public bool fadeIn;
    public float lastAlpha;
    public float displayTime;
    public float fadeTime;
    public Image displayPanel;
    private IEnumerator fadeAlpha;//buat objek Coroutine 

    public CanvasGroup canvasGroup;//buat efek ini tidak memblok interaksi pada Button di scene
    
    public Button thisButton; //interactable, menghilangkan objek dari hierarchy ketika tingkat transparanan ditentukan
	// Use this for initialization
    void Awake()
    {
        DoFade();
        
    }
 
    void OnEnable() {
       DoFade();
    }

   /// <summary>
   /// With fadeIn set, alpha is first forced to 0 so the fade always starts from fully transparent;
   /// the button stays disabled until the fade finishes.
   /// </summary>
   void DoFade() {
        Debug.Log("FadeIn, DoFade()");
        if (thisButton != null)
            thisButton.interactable = false;
        if (fadeIn)//kalau Image panel
        {
            Color beColor = displayPanel.color;//transparan di warna
            beColor.a = 0f;//transparan utk warnanya
            if (canvasGroup != null)
                canvasGroup.alpha = 0f; 
            displayPanel.color = beColor;
            Debug.Log("Fade In : " + displayPanel.color);
        }
        SetAlpha(lastAlpha);
        Debug.Log("kena bawah");
    }

    private void SetAlpha(float beAlpha)
    {

        // A still-running fade is stopped first so two coroutines never step the same color in
        // opposite directions.
        if (fadeAlpha != null)//stop coroutine dulu, kalau ada
        {
            StopCoroutine(fadeAlpha);
            Debug.Log("stopcoroutine");
        }

        fadeAlpha = FadeAlpha(beAlpha);
        StartCoroutine(fadeAlpha);
        Debug.Log("fadealpha : " + fadeAlpha);

    }
    private IEnumerator FadeAlpha(float wantedAlpha)
    {
         Debug.Log("resetdisplaycolor : " + displayPanel.color);

        yield return new WaitForSeconds(displayTime);

        Color panelDispColor = displayPanel.color;

        // The 0.01 margin skips the loop when alpha is already close enough to the target.
        if (wantedAlpha-.01 > displayPanel.color.a)
        {
            
            while (wantedAlpha > displayPanel.color.a)
            {
                // Alpha changes by deltaTime/fadeTime per frame, so a full 0 to 1 fade takes
                // fadeTime seconds; with fadeTime 0.5 and 60 fps each step adds about 0.033.
                panelDispColor.a += Time.deltaTime / fadeTime;
                displayPanel.color = panelDispColor;
                if (canvasGroup != null)
                    canvasGroup.alpha = displayPanel.color.a;
                yield return null;
            }
        }
        if (wantedAlpha+.01<displayPanel.color.a) {
            while (wantedAlpha < displayPanel.color.a) {
                panelDispColor.a -= Time.deltaTime/fadeTime;
                displayPanel.color = panelDispColor;
                if (canvasGroup != null)
                    canvasGroup.alpha = displayPanel.color.a;
                yield return null;
            }
        }

        if (thisButton != null  && fadeIn )
            thisButton.interactable = true;//bila button berfungsi pada wantedAlpha

        // A fully faded-out panel is deactivated so it no longer blocks clicks on what lies
        // beneath it.
        if (lastAlpha == 0)//hilangin game object-nya untuk menghilangkan blok pada interactable button dan box room
            gameObject.SetActive(false);

        yield return null;

    }
 
}
