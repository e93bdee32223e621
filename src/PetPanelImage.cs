/*
 * Shows the close-up sprite of the Enemy at boardscript.allMonsters[noImage]; callers set noImage
 * before calling GenerateImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetPanelImage : MonoBehaviour {
	public int noImage;
	public Image petPanelImageSprite;

	public void GenerateImage(){
		Debug.Log ("PetPanel, GenerateImage()");
		Debug.Log ("noImage di petpanelimage : " + noImage);
		petPanelImageSprite.sprite = GameManager.instance.boardscript.allMonsters [noImage].GetComponent<Enemy> ().closeUpSprite;
	}
}
