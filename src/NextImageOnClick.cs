/*
 * Steps the pet panel's picture to the next or previous entry of
 * GameManager.instance.noPetListData, wrapping at both ends. CariNomorDiArray finds where the
 * number on show sits in the list, CariBerikutnya picks its neighbour, and the panel's
 * PetPanelImage redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class NextImageOnClick : MonoBehaviour {
	public Image petPanelImage;

	public void CariNextImage(bool isIncrement){
		Debug.Log ("NextImageOnClick, CariNextImage()");
		int noImage = petPanelImage.GetComponent<PetPanelImage>().noImage;
		Debug.Log ("noPetdiArray : " + noImage);
		// Nothing changes when no image is shown (-1) or when the list holds one entry or fewer.
		if (noImage > -1 && GameManager.instance.noPetListData.Count > 1) {
			int noPetdiPlayerList = CariNomorDiArray (noImage, GameManager.instance.noPetListData);
			noImage = CariBerikutnya (noPetdiPlayerList, GameManager.instance.noPetListData, isIncrement);
			Debug.Log ("noImage : " + noImage);
			PetPanelImage petPanelImagescript = petPanelImage.GetComponent<PetPanelImage> ();
			petPanelImagescript.noImage = noImage;
			petPanelImagescript.GenerateImage ();
		}
	}

	public int CariNomorDiArray(int noCari, List<int> arrayNomor){
		Debug.Log ("NextImageOnClick, CariNomorDiArray(" + noCari + arrayNomor.Count + ")");
		// A linear search that returns the first matching index, or -1 when the number is absent.
		for (int i = 0; i < arrayNomor.Count; i++) {
			if (noCari == arrayNomor [i]) {
				return i;
			}
		}

		return -1;
	}

	public int CariBerikutnya(int mulaiKe, List<int> arrayNomor, bool increamenting){
		Debug.Log ("NextImageOnClick, CariBerikutnya(" + mulaiKe + arrayNomor.Count + increamenting + ")");
		int i;
		if (increamenting) {
			Debug.Log ("mulaike : " + mulaiKe);
			i = mulaiKe + 1;
			Debug.Log ("i sehabis increment : " + i);
			// Example with the list [4, 7, 9]: forward from index 2 gives 3, which wraps to 0 and
			// returns 4. Backward from index 0 gives -1, which wraps to 2 and returns 9. A start
			// of -1 yields the first entry going forward and the last going backward.
			if (i > (arrayNomor.Count - 1)) {
				i = 0;
			}
			Debug.Log ("i : " + i);

			return arrayNomor[i];
		
		} else {
			i = mulaiKe - 1;
			if (i < 0) {
				i = arrayNomor.Count - 1;
			} 
			return arrayNomor[i];
		}
	}

}
