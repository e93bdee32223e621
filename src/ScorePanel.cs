/*
 * Collects the enemies caught in a round and shows them on a fixed set of result panels.
 * AddUniqueEnemyList merges each catch into listEnemy by noMonster and counts repeats.
 * IsiGirlPanel then hides every panel, enables one per list entry, copies each entry's data into
 * its CaughtGirlPanel and calls Isi. MakeItNoNewMonster clears the new flag on stored entries so
 * later displays stop marking them as new.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class ScorePanel : MonoBehaviour
{
    public GameObject[] caughtGirlPanel;
    [HideInInspector]
    public CaughtGirlPanel caughtGirlPanelscript;
	public Text gotNoGirlsStatusText;
    public List<Enemy> listEnemy;

    /// <summary>
    /// Clears newMonster on every stored entry, so the next IsiGirlPanel passes false as newGirl
    /// for all of them.
    /// </summary>
    public void MakeItNoNewMonster()
    {
        Debug.Log("ScorePanel, MakeItNoNewMonster()");
        for (int i = 0; i < listEnemy.Count; i++)
        {
            listEnemy[i].newMonster = false;
            Debug.Log("listEnemy [" + i + "].newMonster : " + listEnemy[i].newMonster);
            Debug.Log("listEnemy [" + i + "].newMonster : " + listEnemy[i].enemyName);
        }
    }

    public void AddUniqueEnemyList(Enemy currEnemy)
    {
        Debug.Log("ScorePanel, AddUniqueEnemyList(" + currEnemy + ")");
        Debug.Log("-------------------------------------------------currEnemy newmonster : " + currEnemy.newMonster);
        Debug.Log("monster name : " + currEnemy.enemyName);

        bool ketemu = false;
        // The loop does not stop at a match, so each entry with the same noMonster gets its catch
        // count raised. Example: with entries 3 and 5, catching another 3 raises entry 3's
        // jumlahTangkap from 1 to 2 and the list keeps two entries.
        for (int i = 0; i < listEnemy.Count; i++)
        {
            if (currEnemy.noMonster == listEnemy[i].noMonster)
            {
                listEnemy[i].jumlahTangkap += 1;
                Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++++++currEnemy newmonster : " + currEnemy.newMonster);
                Debug.Log("monster name : " + currEnemy.enemyName);
                ketemu = true;
            }
        }
        // A new noMonster is appended and its own jumlahTangkap raised by one, so a first catch
        // starting at 0 shows as 1.
        if (!ketemu)
        {
            listEnemy.Add(currEnemy);
            listEnemy[listEnemy.Count - 1].jumlahTangkap += 1;
        }
        Debug.Log("AddCurrentEnemies to list, total : " + listEnemy.Count);
    }

    public void IsiGirlPanel()
    {
        gotNoGirlsStatusText.gameObject.SetActive(false);
        Debug.Log("ScorePanel, IsiGirlPanel()");
        gameObject.SetActive(true);
        // All panels are hidden before the first listEnemy.Count are shown, so panels left from a
        // longer earlier list do not stay visible.
        MatikanSemuaGirlPanel();
        AktifkanGirlPanel();

        // Panel i shows listEnemy[i], so caughtGirlPanel must have at least as many entries as
        // listEnemy or the indexing throws.
        for (int i = 0; i < listEnemy.Count; i++)
        {
            caughtGirlPanelscript = caughtGirlPanel[i].GetComponent<CaughtGirlPanel>();
            Debug.Log("caughtGirlPanelscript.newGirl = " + listEnemy[i].newMonster);
            Debug.Log("caughtGirlPanelscript.girlImage.sprite = " + listEnemy[i].closeUpSprite);
            Debug.Log("caughtGirlPanelscript.girlName = " + listEnemy[i].enemyName);
            Debug.Log("caughtGirlPanelscript.girlScore = " + listEnemy[i].enemyScore);
            Debug.Log("caughtGirlPanelscript.jumlahTangkap = " + listEnemy[i].jumlahTangkap);
            caughtGirlPanelscript.newGirl = listEnemy[i].newMonster;
            caughtGirlPanelscript.girlSprite = listEnemy[i].closeUpSprite;
            caughtGirlPanelscript.girlName = listEnemy[i].enemyName;
            caughtGirlPanelscript.girlScore = listEnemy[i].enemyScore;
            caughtGirlPanelscript.jumlahTangkap = listEnemy[i].jumlahTangkap;
            caughtGirlPanelscript.Isi();
        }
		gotNoGirlsStatusText.gameObject.SetActive(true);
		// With no entries the message says there are none; otherwise only the prompt is shown,
		// pushed down by the newlines.
		if (listEnemy.Count < 1)
		{
			gotNoGirlsStatusText.text = "SO LONELY\nYOU HAVE GOT NO NEW BUDDIES\n\n\nTAP TO CONTINUE";
		}
		else
		{
			gotNoGirlsStatusText.text = "\n\n\n\n\n\n\n\n\n\nTAP TO CONTINUE";
		}
    }

    public void MatikanSemuaGirlPanel()
    {
        Debug.Log("ScorePanel, MatikanSemuaGirlPanel()");
        for (int i = 0; i < caughtGirlPanel.Length; i++)
        {
            caughtGirlPanelscript = caughtGirlPanel[i].GetComponent<CaughtGirlPanel>();
            caughtGirlPanelscript.gameObject.SetActive(false);
        }
    }

    public void AktifkanGirlPanel()
    {
        Debug.Log("ScorePanel, AktifkanGirlPanel()");
        for (int i = 0; i < listEnemy.Count; i++)
        {
            caughtGirlPanel[i].SetActive(true);
        }
    }

    public void AktifkanSemuaGirlPanel()
    {
        Debug.Log("ScorePanel, AktifkanSemuaGirlPanel()");
        for (int i = 0; i < caughtGirlPanel.Length; i++)
        {
            caughtGirlPanelscript = caughtGirlPanel[i].GetComponent<CaughtGirlPanel>();
            caughtGirlPanelscript.gameObject.SetActive(true);
        }
    }

   
}
