/*
 * Each frame, shows this canvas group fully while the object named LevelImage is inactive, and
 * hides it while LevelImage is active. LevelImage must be found when Start runs.
 */
using UnityEngine;

public class UITextController : MonoBehaviour {

    private GameObject uiText;

    private GameObject levelImage;
    private CanvasGroup uiVisibility;

	// Use this for initialization
	void Start () {
        uiVisibility = GetComponent<CanvasGroup>();
        uiVisibility.alpha = 0f;
        levelImage = GameObject.Find("LevelImage");
        
	}
	
	// Update is called once per frame
	void Update () {
        if( levelImage.activeSelf == false)
        { 
            uiVisibility.alpha = 1f;
        }
        else
        {
            uiVisibility.alpha = 0f;
        }
	}
}
