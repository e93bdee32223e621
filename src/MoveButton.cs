/*
 * Holds an object reference and a status string for a UI button's click handler.
 */
using UnityEngine;

public class MoveButton : MonoBehaviour {
	public GameObject objectToMove;
	public string moveButtonInputStatus;

	public void MoveButtonOnClick(){
	}
}
