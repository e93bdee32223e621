using UnityEngine;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// The collection button stays disabled until a save file exists.
/// </summary>
public class CollectionButton : MonoBehaviour
{
    private Button thisButton;
    private bool OnCollection = true;
    // Start is called before the first frame update
    void Start()
    {
        thisButton = this.gameObject.GetComponent<Button>();
        // This is checked only once, at Start. A file saved later in the same scene does not
        // enable the button until the scene reloads.
        if (!File.Exists(Application.persistentDataPath
            + "/playerInfo.dat"))
        {
            OnCollection = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The button is forced off every frame, so anything that turns it back on is undone on the
        // next frame.
        if (OnCollection == false
         && thisButton.interactable)
        {
            thisButton.interactable = false;
        }
    }
}
