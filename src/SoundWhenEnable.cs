/*
 * Plays thisSound as an effect each time the object becomes enabled.
 */
using UnityEngine;

public class SoundWhenEnable : MonoBehaviour {

	public AudioClip thisSound;

	void OnEnable()
	{
		SoundManager.instance.PlaySingle(thisSound);
		
	}
	
}
