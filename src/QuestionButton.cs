/*
 * Shows the question panel and hides this button, but only when the panel is not already showing.
 */
using UnityEngine;

public class QuestionButton : MonoBehaviour {
    public GameObject questionPanel;

    public void QuestionButtonOnClick()
    {
        if (!questionPanel.activeSelf)
        {
            questionPanel.SetActive(true);
            gameObject.SetActive(false);
        }
        
    }
}
