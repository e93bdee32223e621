/*
 * Steps through tutorial images on each tap, then hides itself and shows optButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour {

    public GameObject optButton;
    public Sprite[] tutoPhotos;
    public Image showPhoto;
    int noPhoto;
	void OnEnable () {
        // Each enable starts again from the first image.
        noPhoto = 0;
        showPhoto.sprite = tutoPhotos[noPhoto];
	}

    public void NextTutoPhoto()
    {
        //ad
        if (noPhoto == tutoPhotos.Length - 2)
        {
            AdMobManager.instance.PanggilRandomAd(0);
        }
        noPhoto += 1;
        if (noPhoto < tutoPhotos.Length)
        {
            showPhoto.sprite = tutoPhotos[noPhoto];
        }
        else
        {
            CloseTutoPanel();
        }
    }

    void CloseTutoPanel()
    {
        this.gameObject.SetActive(false);
        optButton.SetActive(true);
    }
}
