/*
 * Closes the application when Quit is called, such as from a button.
 */
using UnityEngine;

public class QuitOnClick : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
