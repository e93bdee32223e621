/*
 * Moves game state between GameManager and the GameControl component on the same object, which
 * does the actual save and load. When a level finishes, Save copies food points, that level's
 * catches and the pet array; on game over it resets food points; in every case it then calls
 * GameControl.Save. Load calls GameControl.Load and copies the values back.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataControlPI : MonoBehaviour
{

    GameControl gameControlscript;
    ScorePanel scorePanelscript;
    public List<Enemy> currCaughtMons;

    void Awake()
    {
        Debug.Log("DataControlPI, Awake()");
        gameControlscript = GetComponent<GameControl>();



    }
    /// <summary>
    /// Adds each caught enemy's jumlahTangkap to noMonsCaught at its noMonster index; noMonster 3
    /// with 2 catches adds 2 to noMonsCaught[3]. Running it twice on the same list counts twice. It
    /// needs a scene object named ScorePanel.
    /// </summary>
    void SaveCaughtNoMons()
    {
        
        Debug.Log("SaveCaughtNoMons()");
        scorePanelscript = GameObject.Find("ScorePanel").GetComponent<ScorePanel>();
        currCaughtMons = scorePanelscript.listEnemy;

        for (int i = 0; i < currCaughtMons.Count; i++)
        {
            GameManager.instance.noMonsCaught[currCaughtMons[i].noMonster] += currCaughtMons[i].jumlahTangkap;
        }
    }

    public void Save(string stateName)
    {
        Debug.Log("Data Control, Save()");
        if (stateName == "LevelFinished")
        {
            gameControlscript.playerFoodPointsGC = GameManager.instance.playerFoodPoints;
            SaveCaughtNoMons();
            // These array assignments share the same array objects rather than copying them.
            gameControlscript.noMonsGC = GameManager.instance.noMonsCaught;
            gameControlscript.petGC = GameManager.instance.pet;
        }
        if (stateName == "GameOver")
        {   //Score lvl restart to default score which is 100
            gameControlscript.playerFoodPointsGC = 100;
        }
        gameControlscript.Save();
    }

    public void Load()
    {
        Debug.Log("DataControlPI, Load()");
        gameControlscript.Load();
        GameManager.instance.playerFoodPoints = gameControlscript.playerFoodPointsGC;
        GameManager.instance.noMonsCaught = gameControlscript.noMonsGC;
        GameManager.instance.pet = gameControlscript.petGC;

        for (int i = 0; i < gameControlscript.petGC.Length; i++)
        {
            Debug.Log("gameControlscript.petGC[" + i + "] : " + gameControlscript.petGC[i]);

        }

    }
}
