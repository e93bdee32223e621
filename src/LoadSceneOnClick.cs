using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneOnClick : MonoBehaviour
{
    /*
    this script will load the target scene based on the scene
    index number you give in the inspector
    */
    public void LoadByIndex(int sceneIndex)
    {
        // Going back to scene 0 from 1 destroys GameManager, and leaving scene 3 by any route
        // destroys DialogueManager, so a new one starts fresh when that scene is loaded again.
        if (sceneIndex == 0)
        {
            if (Application.loadedLevel == 1)
            {
                Destroy(GameManager.instance.gameObject);
            }
        }
        if (Application.loadedLevel == 3)
        {
            Destroy(DialogueManager.instance.gameObject);
        }

        Debug.Log("LOAD SCENEINDEX : " + sceneIndex);
        // Music is switched before the scene load so it matches the target scene.
        SoundManager.instance.PlayMusicScene(sceneIndex);

        SceneManager.LoadScene(sceneIndex);
    }
}
