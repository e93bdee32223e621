/*
 * Sets the message shown in the notification panel, as DeleteFile does after a delete.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationPanel : MonoBehaviour {
    public Text notifText;

    public void IsiNotifText(string isiText)
    {
        notifText.text = isiText;
    }
}
