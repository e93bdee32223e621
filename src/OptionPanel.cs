/*
 * On scene index 1, closes this options panel and brings the option button back whenever
 * GameManager reports enemies moving, setup running, a player action or a finished level.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionPanel : MonoBehaviour {

	public GameObject optButton;

	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel == 1) {
			if (GameManager.instance.enemiesMoving == true || GameManager.instance.doingSetup == true || GameManager.instance.playerActing == true
				|| GameManager.instance.levelFinished == true) {
				Debug.Log (GameManager.instance.enemiesMoving.ToString() + GameManager.instance.doingSetup.ToString() +
					GameManager.instance.playerActing.ToString() + GameManager.instance.levelFinished.ToString());
				optButton.gameObject.SetActive (true);
				// Once this object is deactivated, its Update stops running until the panel is
				// shown again.
				gameObject.SetActive (false);
			}
		}
	}
}
