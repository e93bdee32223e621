/*
 * Opens and closes the pet panel from a UI button, and keeps the panel shut while the game is
 * busy. A click during the player's idle turn opens the panel on the pet numbered
 * GameManager.instance.pet[0], with the browse and change buttons shown. When that number is below
 * 0, the panel shows a placeholder sprite and hides those buttons instead. A second click closes
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetButton : MonoBehaviour {
	public GameObject petPanel;
	public Image petPanelImage;
	public Sprite noPetSprite;
	public Button nextButton;
	public Button prevButton;
	public Button changePetButton;

	// Update is called once per frame
	void Update () {
		// This runs every frame, so the panel closes as soon as enemies move, setup runs or the
		// player starts acting.
		if (GameManager.instance.enemiesMoving == true || GameManager.instance.doingSetup == true || GameManager.instance.playerActing == true) {
			petPanel.SetActive (false);
		}
	}

	public void PetButtonOnClick(){
		Debug.Log("PetButton, PetButtonOnClick()");
		Debug.Log ("GameManager.instance.playerActing : " +  GameManager.instance.playerActing);
		if (GameManager.instance.playersTurn && !GameManager.instance.playerActing) {
			
			if (petPanel.gameObject.activeSelf == false) {
				petPanel.SetActive (true);
				int noImage = GameManager.instance.pet [0];
				if (noImage > -1) {
					nextButton.gameObject.SetActive (true);
					prevButton.gameObject.SetActive (true);
					changePetButton.gameObject.SetActive (true);
					// PetPanelImage draws from noImage, so noImage is set before GenerateImage is
					// called.
					PetPanelImage petPanelImagescript = petPanelImage.GetComponent<PetPanelImage> ();
					petPanelImagescript.noImage = noImage;
					Debug.Log ("noIsiPetPanelImage.noImage : " + petPanelImagescript.noImage);
					petPanelImagescript.GenerateImage ();
				
				} else {
					petPanelImage.sprite = noPetSprite;
					nextButton.gameObject.SetActive (false);
					prevButton.gameObject.SetActive (false);
					changePetButton.gameObject.SetActive (false);
				}
			} else {
				petPanel.SetActive (false);
			}
		}
	}
}
