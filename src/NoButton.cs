using UnityEngine;

/// <summary>
/// Hides one panel and shows another; either may be left unset.
/// </summary>
public class NoButton : MonoBehaviour
{
    public GameObject showPanel;
    public GameObject hidePanel;

    public void NoButtonOnClick()
    {
        if (hidePanel != null)//1 buah gameobject / 1 panel : hidePanel, tidak cocok u input gameobject
        {
            Debug.Log("NOBUTTON PANEL TO HIDE : " + hidePanel);
            hidePanel.SetActive(false);//disable panel questio mark
        }
        if (showPanel != null)
        { 
            showPanel.SetActive(true);
        }
    }
}
