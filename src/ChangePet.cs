/*
 * Swaps the equipped pet for the one shown in the pet panel. CariPet finds the current pet in
 * GameManager's enemies, and its position is read before the object is destroyed and removed from
 * the list. Then pet[0] takes the panel's number, LayoutPetAtPosition spawns the new pet at that
 * position, and a girl sound plays.
 */
using UnityEngine;

public class ChangePet : MonoBehaviour {

	public GameObject petPanelImageObj;

	public void ChangeEquippedPet(){
		Debug.Log ("ChangePet, ChangeEquippePet()");
		// Acts only when a pet is equipped (a non-negative number) and the panel shows a different
		// one.
		if (GameManager.instance.pet [0] > -1) {
			int noDataChangePet = petPanelImageObj.GetComponent<PetPanelImage> ().noImage;
			Debug.Log ("nomor image shown in pet panel: " + noDataChangePet);

			if (noDataChangePet != GameManager.instance.pet [0]) {
				Debug.Log ("NOMOR CURRENT PET di List enemy, caripet() : "+GameManager.instance.CariPet(" "));
				int tempNoPetFind = GameManager.instance.CariPet (" ");
				Enemy tempPetEnemy = GameManager.instance.enemies [tempNoPetFind];
				Debug.Log ("nama current pet : "+tempPetEnemy.enemyName);
				Debug.Log ("currpetlocation : "+tempPetEnemy.transform.position);
				// Converting to Vector2 drops z, so the new pet spawns at z 0.
				Vector2 petPos = tempPetEnemy.transform.position;
				DestroyObject (GameManager.instance.enemies [tempNoPetFind].gameObject);

				GameManager.instance.enemies.Remove (tempPetEnemy);
				Debug.Log ("GameManager.instance.enemies.count after remove : " + GameManager.instance.enemies.Count);
				Debug.Log ("noDataChangePet : " + noDataChangePet);
				GameManager.instance.pet [0] = noDataChangePet;

				GameManager.instance.boardscript.LayoutPetAtPosition (petPos, GameManager.instance.pet, GameManager.instance.boardscript.allMonsters);
				SoundManager.instance.PlayRandomGirlSound ();
			}
		}
	}
}
