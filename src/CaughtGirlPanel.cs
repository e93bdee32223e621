/*
 * Fills a character card from public fields the caller sets first. Isi shows a catch result, with
 * a marker when newGirl is set. IsiCollection shows a collection entry and falls back to
 * ShadowCollection when jumlahTangkap is below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaughtGirlPanel : MonoBehaviour
{

    public Image girlNewImage, girlImage;
    public Text girlNameText, girlScoreText;
    [HideInInspector]
    public bool newGirl;
    [HideInInspector]
    public Sprite girlSprite;
    [HideInInspector]
    public int girlScore;
    [HideInInspector]
    public string girlName;
    [HideInInspector]
    public int jumlahTangkap;

    public void Isi()
    {
        Debug.Log("CaughtGirlPanel, Isi()");

        if (newGirl)
        {
            girlNewImage.gameObject.SetActive(true);
            Debug.Log("Caughtgirlpanel newGirl : " + newGirl);
        }
        else
        {
            girlNewImage.gameObject.SetActive(false);
            Debug.Log("Caughtgirlpanel newGirl : " + newGirl);
        }

        girlImage.sprite = girlSprite;
        girlNameText.text = girlName;
        girlScoreText.text = "Catches : " + jumlahTangkap + " X";
    }

    public void IsiCollection()
    {
        Debug.Log("CaughtGirlPanel, IsiCollection()");
        girlImage.sprite = girlSprite;
        girlNameText.text = girlName;
        girlScoreText.text = " Joined : " + jumlahTangkap;

        // Zero or negative counts hide the entry: a black sprite, placeholder name and hint text
        // overwrite what was just set.
        if (jumlahTangkap < 1)
        {
            ShadowCollection();
        }
    }

    public void ShadowCollection()
    {
        Debug.Log("CaughtGirlPanel, ShadowCollection()");
        // Fully black with opaque alpha turns the sprite into a silhouette.
        girlImage.color = new Color32(0, 0, 0, 255);
        girlNameText.text = "???";
        girlScoreText.text = "Find & Join Me";
    }
}
