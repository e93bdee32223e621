using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Selects the default button on the first vertical key press, so the keyboard can navigate without
/// a mouse click first.
/// </summary>
public class SelectOnInput : MonoBehaviour
{
    public EventSystem eventSystem;
    public GameObject selectedObject;
    private bool buttonSelected;

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxisRaw("Vertical") != 0 && buttonSelected == false)
        {
            eventSystem.SetSelectedGameObject(selectedObject);
            buttonSelected = true;
        }
    }

    /// <summary>
    /// Resetting here lets a re-enabled menu select its default button again.
    /// </summary>
    private void OnDisable()
    {
        //re btnselected so it counts the new selection every time the button is enable(every time the game is reloaded)
        buttonSelected = false;
    }
}
