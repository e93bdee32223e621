/*
 * Fills the collection screen with the player's caught girls. mulai reloads saved data through
 * GameControl, copies the catch counts, links each panel object to its CaughtGirlPanel, gives each
 * panel its girl's sprite, name and count, and then has every panel redraw itself. Panels beyond
 * the number of girls are deactivated. The steps must run in this order, because filling the
 * panels reads the counts and components that the earlier steps set up.
 */
using UnityEngine;

public class CollectionMainPanel : MonoBehaviour {
    
    public GameControl gameControlscript;

    public Enemy[] allGirls;

    public GameObject[] girlPanel;

    /// <summary>
    /// Catch counts indexed like allGirls. It has six slots, copied from noMonsGC in LoadMonster.
    /// </summary>
    int[] noMons = new int[6];

    /// <summary>
    /// One CaughtGirlPanel per girlPanel entry, with room for eight.
    /// </summary>
    CaughtGirlPanel[] caughtGirlPanelscript = new CaughtGirlPanel[8];

	void Start () {
        Debug.Log("CollectionMainPanel, Start()");
        mulai();
	}

    /// <summary>
    /// Public so that DeleteFile can rerun the whole refresh after deleting saved data.
    /// </summary>
    public void mulai ()
    {
        Debug.Log("CollectionMainPanel, mulai()");
        gameControlscript.Load();
        LoadMonster();
        LoadGirlPanel();
        IsiGirlPanel();
        TampilkanGirls();
    }

    void LoadMonster ()
    {
        Debug.Log("CollectionMainPanel, LoadMonster()");
        for (int i = 0; i < noMons.Length; i++)
        {
            noMons[i] = gameControlscript.noMonsGC[i];
        }
    }

    void LoadGirlPanel ()
    {
        Debug.Log("CollectionMainPanel, LoadGirlPanel()");
        for (int i = 0; i < girlPanel.Length; i++)
        {
            caughtGirlPanelscript[i] = girlPanel[i].GetComponent<CaughtGirlPanel>();
        }
    }

    void IsiGirlPanel ()
    {
        Debug.Log("CollectionMainPanel, IsiGirlPanel()");
        for (int i = 0; i < girlPanel.Length; i++)
        {
            Debug.Log("i : isi girlpanel : " + i);
            // Panel i shows girl i. Panels with no matching girl are hidden rather than filled.
            if (i < allGirls.Length)
            {
                caughtGirlPanelscript[i].girlSprite = allGirls[i].closeUpSprite;
                caughtGirlPanelscript[i].girlName = allGirls[i].enemyName;
                caughtGirlPanelscript[i].jumlahTangkap = noMons[i];
            }

            else
            {
                Debug.Log("deactive girlpanel : " + i);
                caughtGirlPanelscript[i].gameObject.SetActive(false);
            }
        }
    }

    void TampilkanGirls()
    {
        Debug.Log("CollectionMainPanel, TampilkanGirls()");
        for(int i = 0; i<girlPanel.Length; i++ )
        {
            caughtGirlPanelscript[i].IsiCollection();
        }
    }

   
}
