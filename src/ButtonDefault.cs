/*
 * Plays the click sound through the shared SoundManager when the button is clicked.
 */
using UnityEngine;

public class ButtonDefault : MonoBehaviour
{

	public AudioClip clickSound;

	public void DefButtonOnClick(){
		SoundManager.instance.RandomizeSfx (clickSound);
	}
}
