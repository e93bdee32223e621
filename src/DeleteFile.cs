/*
 * Deletes saved data when command 0 runs, shows the result in a notification panel, and refreshes
 * the collection screen. It only looks up its GameControl and CollectionMainPanel when scene index
 * 2 is loaded.
 */
using UnityEngine;

public class DeleteFile : MonoBehaviour {
    GameControl gameControlscript;

    public NotificationPanel notificationPanelscript;

    CollectionMainPanel collectionMainPanelscript;

    void Start()
    {
        Debug.Log("DeleteFile, Start()");
        if (Application.loadedLevel == 2)
        {
            gameControlscript = GameObject.Find("CollectionDataControl").GetComponent<GameControl>();
            collectionMainPanelscript = GameObject.Find("MainPanel").GetComponent<CollectionMainPanel>();

        }
    }

    public void DeleteFileOnClick ()
    {
        Debug.Log("DeleteFile, DeleteFileOnClick()");
        notificationPanelscript.gameObject.SetActive(true);
        // deleteData reports its result as a string. Each of the three known strings maps to one
        // message, and any other string leaves the notification text unchanged.
        string stillExist = gameControlscript.deleteData();
        
        if (stillExist == "terhapus")
        {
            notificationPanelscript.IsiNotifText("Data Has Been Deleted.");
        }

        if (stillExist == "tidak ada data")
        {
            notificationPanelscript.IsiNotifText("Sorry, no Data Found.");
        }

        if (stillExist == "masih ada")
        {
            notificationPanelscript.IsiNotifText("Delete Fail!!!");
        }

        collectionMainPanelscript.mulai();
    }

}
