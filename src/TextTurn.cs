/*
 * Shows each frame whose turn it is from GameManager's current phase, and leaves the label empty
 * during setup or once the enemy-present flag has been cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextTurn : MonoBehaviour {

    public Text textTurn;
    public Image textBackground;
    bool adaEnemy;
	void Start () {
        Debug.Log("TextTurn, Start()");
        adaEnemy = true;
	}
	
	// Update is called once per frame
	void Update () {

        // Text and background are reset each frame, so nothing stays shown when no branch below
        // matches.
        textTurn.text = string.Empty;
        textBackground.color = new Color32(209, 255, 157, 0);

        // Once cleared, adaEnemy stays false until Start runs again.
        if (GameManager.instance.pet[0] > -1 && GameManager.instance.enemies.Count == 1)
        {
            adaEnemy = false;
        }
        
        if (GameManager.instance.currentPhase == "player" && adaEnemy)
        {
            textBackground.color = new Color32(209, 255, 157, 170);
            textTurn.color = new Color32(50, 255, 100, 255);
            textTurn.text = "Your Turn Buddy";
        }
        if (GameManager.instance.currentPhase == "enemy" && adaEnemy)
        {
            textBackground.color = new Color32(209, 255, 157, 170);
            textTurn.text = "Others' turn";
            textTurn.color = new Color32(255, 150, 150, 255);
        }
        // In setup the label stays empty whatever adaEnemy is.
        if (GameManager.instance.currentPhase == "setup")
        {
            textTurn.text = string.Empty;
            textBackground.color = new Color32(209, 255, 157, 0);
        }
	}
}
