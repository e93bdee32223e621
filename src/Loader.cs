/*
 * Creates the GameManager prefab at Awake, only if no GameManager instance exists yet.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

    public GameObject gameManager;

	// Use this for initialization
	void Awake () {
        if (GameManager.instance == null)
            Instantiate(gameManager);
	}
}
