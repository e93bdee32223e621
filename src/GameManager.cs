/*
 * Holds the game state that persists across scene loads and runs the turn loop. On the first level
 * load it becomes the shared instance and loads saved data through DataControlPI; on every load
 * InitGame finds the scene's UI objects, builds the board and hides the level image after a delay.
 * Update starts MoveEnemies whenever it is not the player's turn, enemies are not already moving
 * and setup is over. MoveEnemies moves each registered Enemy in list order, waiting out the
 * turnDelay each one adds, then returns the turn to the player. CariPet finds the first Pet or
 * TempPet and can make it move or animate.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour

{
	/// <summary>
	/// Shared instance used by every Enemy, set on the first level load.
	/// </summary>
	public static GameManager instance = null;

	[HideInInspector]
	public bool levelFinished;

    /// <summary>
    /// Stays 0 until the first load has finished setup; later loads take the branch that advances
    /// the level.
    /// </summary>
    private int firstrun = 0;

    public bool playerActing;
	public bool enemiesMoving;
    public bool doingSetup; //diperlukan untuk menology Enemy agar mundur saat awal game
    public int currentEnemies;
    /// <summary>
    /// Shared accumulator: enemies and attacks add seconds to it, and MoveEnemies waits that long
    /// and resets it to 0.
    /// </summary>
    public float turnDelay = 0f; //turndelay fungsi Enemy enumerator saat launch scene
    /// <summary>
    /// While true, Update starts no enemy phase and MoveEnemies stops moving enemies.
    /// </summary>
    public bool pauseGame; //diperlukan untuk menon-aktifkan MoveEnemy() "if (isMoving)" saat AttemptMove

    public bool restartLv;
    [HideInInspector]
    public GameObject uITextBoard;
    [HideInInspector]
    public GameObject textedObject;
    Text levelText;
    GameObject levelImage;
    public GameObject uIPanel;
    [HideInInspector]
    public string currentPhase;
    public GameObject optButton;
    public GameObject retryButton;
    public List<Enemy> enemies;
    public BoardManager boardscript;
    public Vector3 playerStartPost;
    public GameControl gameControlscript;
    private DataControlPI dataControlPIscript;
    public int playerFoodPoints;
    /// <summary>
    /// Per-monster caught counts from saved data, indexed by Enemy.noMonster; a count above 0 marks
    /// the monster as caught before.
    /// </summary>
    public int[] noMonsCaught;
    public int noLastMonster;
    /// <summary>
    /// Enemy.DamageEnemy reads 0 as an attack and 1 as a hypnotize.
    /// </summary>
    public int equippedBall;
    /// <summary>
    /// Slot 0 holds the noMonster of the creature that became the Pet.
    /// </summary>
    public int[] pet;
    [HideInInspector]
    public Vector3 playerLastPost;
    [HideInInspector]
    public Vector3 playerCurrentPost;
    public List<int> noPetListData;
    public int[] currentNoMonsCaught;
    public GameObject scorePanelGM;
    public ScorePanel scorePanelScript;
    [HideInInspector]
    public BattlePanel battlePanelscript;
    public GameObject battlePanel;
    GameObject yesNoPopUpObject;


    private float levelStartDelay = 2f; // SetupScene->InitGame->LevelImage.SetActive(true) saat lauch scene
    public int level = 1; // memperkenalkan world pertama
    [HideInInspector]
    public bool playersTurn = true; // kalo mau maksa harus true, kalau tidak, jika harus OnLvl Loaded play maka harus FALSE

	public int maxKindBall = 2;

    public AudioClip gameOverSound;
    public AudioClip gameOverMusic;
    public bool tempPauseGame;
    public bool tempUIPanel;
    public bool tempExiButton;
    public bool tempRetryButton;

    void OnLevelWasLoaded(int index)
    {


        Debug.Log("GM, OnLevelWasLoaded()");
        

        // The first load sets up the instance and data; every later load only advances the level,
        // reloads data and rebuilds the scene.
        if (firstrun == 0)
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                // Destroy takes effect at the end of the frame, so the duplicate leaves here before
                // loading data and setting up the board a second time.
                Destroy(gameObject);
                return;
            }
            // Keeps this object and its components across loads, so firstrun, level and the
            // enemies list survive.
            DontDestroyOnLoad(gameObject);

            dataControlPIscript = GetComponent<DataControlPI>();
            dataControlPIscript.Load();
            BuatNoPetListDariData();

            // The enemies list is created once here; InitGame only clears it.
            enemies = new List<Enemy>();
            Debug.Log("ENEMIES LENGTH FIRST START : " + enemies.Count);
            boardscript = GetComponent<BoardManager>();

            InitGame();
            firstrun = 1;
        }
        else
        {
            // Restart reloads the current scene, so it also lands here. GameOver sets level to 0,
            // so a retry shows world 1, while reloading after a finished level shows the next
            // world.
            level++;
            dataControlPIscript.Load();
            InitGame();

        }

    }
    /// <summary>
    /// Rebinds the scene's UI objects by name after each load, blocks turns, clears the enemy
    /// lists, builds the board for the current level and schedules HideLevelImage to open play.
    /// </summary>
    void InitGame()
    {
        Debug.Log("GM, InitGame()");
		if (AdMobManager.instance.interstitial != null && AdMobManager.instance.adSeen == true) {
			AdMobManager.instance.interstitial.Destroy ();
			AdMobManager.instance.RequestInterstitial ();
		}

		AdMobManager.instance.commandControlscriptAd = GameObject.Find("CommandControl").gameObject.GetComponent<CommandControl>();


        // SetupScene : ini dipanggil saat level diaktifkan dan juga
        // InitGame :  dari akan memanggil HideLevelImage() - LevelImage.setActive(false)
        currentPhase = "setup"; // ini juga mengaktifkan enabled fuctiion Update dengan diperlukan pada MoveEnemy
        // Both flags keep Update from starting enemy turns until HideLevelImage clears them.
        playersTurn = false;
        doingSetup = true;
        levelImage = GameObject.Find("LevelImage");
        uIPanel = GameObject.Find("UIPanel");
        optButton = GameObject.Find("OptionButton").gameObject;
        levelText = GameObject.Find ("LevelText").GetComponent<Text> ();
        levelText.text = "World : " + level;
        levelImage.SetActive(true);
        uIPanel.SetActive(false);
        battlePanel = GameObject.Find("BattlePanel");
        battlePanelscript = battlePanel.GetComponent<BattlePanel>();
        battlePanel.SetActive(false);
        uITextBoard = GameObject.Find("UIText");
        scorePanelGM = GameObject.Find("ScorePanel");
        scorePanelScript = scorePanelGM.GetComponent<ScorePanel>();
        
        scorePanelGM.SetActive(false);
        retryButton = GameObject.Find ("RetryButton");
        retryButton.gameObject.SetActive(false);
        optButton.SetActive(false);

        Invoke("HideLevelImage", levelStartDelay);
        // Enemies from the previous scene are dropped before SetupScene, so only the new board's
        // enemies register through their Start.
        enemies.Clear();
        boardscript.SetupScene(level);
        scorePanelScript.listEnemy.Clear();
        yesNoPopUpObject = GameObject.Find("AreUSureExitPanel").gameObject;
        yesNoPopUpObject.SetActive(false);
        pauseGame = false;
        restartLv = false;
        // GameOver disables this component, and this turns Update back on for the new level.
        enabled = true; //buat kembali pause game function ke update sehingga tidak error di Level 3 ke 4
        Debug.Log(" PAUSE GAME : " + pauseGame);
    }

    void Update()
    {
        // Once SetRestart has run, any key reloads the scene.
        if (restartLv == true && Input.anyKeyDown == true)

        {
            Restart();
   
        }
        if (!pauseGame)
        {
            // A new enemy phase starts only when the player has finished, no phase is running and
            // setup is over.
            if(playersTurn || enemiesMoving || doingSetup)
            {
                return;
            }

            playerActing = false;
            StartCoroutine(MoveEnemies());
        }
    }

    /// <summary>
    /// At zero food or below it plays the game-over sounds and music, stores 0 as the food value
    /// and calls GameOver.
    /// </summary>
    public void CheckGameOver()
    {
        Debug.Log("GM, CheckGameOver()");
        if (instance.playerFoodPoints <= 0)
        {
            uIPanel.SetActive(false);
            SoundManager.instance.PlayVoice(gameOverSound);
            SoundManager.instance.musicSource.Stop();
            SoundManager.instance.PlayMusic(gameOverMusic);
            playerFoodPoints = 0; //biar kalau restart mulai dari 0
            GameOver();
        }

    }

    public void AddEnemyToList(Enemy script)
    {
        Debug.Log("GM, AddEnemyToList");
        enemies.Add(script);
    }

    /// <summary>
    /// One enemy phase: it waits the delay already queued, checks for game over, moves each enemy
    /// in list order with that enemy's own delay, then gives the turn back to the player.
    /// </summary>
    IEnumerator MoveEnemies()
    {
        Debug.Log("GM, MOVE ENEMIES--------------------------------");
        //Berfungsi untuk menset velue bool isMoving(agar menghentikan proses AttemptMove() )
        enemiesMoving = true;
        currentPhase = "player";
        yield return new WaitForSeconds(turnDelay);
        turnDelay = 0f;

        CheckGameOver();


        if (!pauseGame)
        {
            currentEnemies = enemies.Count;

            // enemies.Count is read again on every pass.
            for (int i = 0; i < enemies.Count; i++)
            {



                if (!pauseGame)
                {
                    enemies[i].MoveEnemy();
                    // Waits whatever this enemy added to turnDelay, such as its move time or a
                    // whole attack scene, then clears it for the next enemy.
                    yield return new WaitForSeconds(turnDelay);
                    turnDelay = 0f;
                }

            }
        }
        currentPhase = "player";
        playersTurn = true;
        enemiesMoving = false;
    }
    public void ShowScore()
    {
        Debug.Log("GM, Showscore()");
        scorePanelScript.IsiGirlPanel();
        uIPanel.SetActive(false);
        AdMobManager.instance.PanggilRandomAd(0);

    }
    public void HideScore()
    {
        Debug.Log("GM, HideScore()");
        scorePanelGM.SetActive(false);

    }

    public void AddCurrCaught(Enemy CurrCaughtEnemy)
    {
        Debug.Log("GM, AddcurrCaught");
        scorePanelScript.AddUniqueEnemyList(CurrCaughtEnemy);
    }

    /// <summary>
    /// After one second the score is shown and data saved; a second later any key restarts.
    /// </summary>
    public void LevelFinished()
    {
        
        Debug.Log("GM-LevelFinished, playerfoodpoint : " + playerFoodPoints);

        Invoke("LevelFinishedReal", 1f);
    
    }

    public void LevelFinishedReal()
    {
        Debug.Log("GM-LevelFinishedReal, playerfoodpoint : " + playerFoodPoints);
        ShowScore();
        dataControlPIscript.Save("LevelFinished");
        Invoke("SetRestart", 1f);
        levelFinished = false;
      
    }

     void SetRestart()
     {
        Debug.Log("GM, SetRestart()");
        restartLv = true;
     }


    void Restart()
    {
        Debug.Log("GM, Restart()");
        Application.LoadLevel (Application.loadedLevel);
    }


    void HideLevelImage()
    {
        Debug.Log("GM, HideLevelImage()");


        uIPanel.SetActive(true);
        levelImage.SetActive(false);
        optButton.SetActive(true);
        doingSetup = false; //pertama kali GM runs menset false biar Enemy berhenti 
        playersTurn = true;
        SoundManager.instance.PlayStartVoice();
    }
    void HideBattlePanel()
    {
        Debug.Log("GM, HideBattlePanel()");


        battlePanel.SetActive(false);
        doingSetup = false; //pertama kali GM runs menset false biar Enemy berhenti 

    }

    /// <summary>
    /// Stops enemy turns, shows the game-over text, saves, resets level to 0 for the retry and
    /// disables Update.
    /// </summary>
    public void GameOver()
    {
        pauseGame = true;
        Debug.Log("GM, GameOver()");
        levelText.text = "Ooops... Your Halloween \nhas stop at world " + level + "\ncoz no more candies.";
        levelImage.SetActive(true);
        dataControlPIscript.Save("GameOver");
        optButton.SetActive(true);
        level = 0;
		AdMobManager.instance.PanggilRandomAd (0);
        retryButton.gameObject.SetActive(true);

        enabled = false;
    }

    /// <summary>
    /// Returns the index of the first Pet or TempPet in enemies, or -1 if none. "move" moves that
    /// creature; "support" and "damagedSupport" only animate a Pet. Other strings, such as the " "
    /// that Enemy passes, only search.
    /// </summary>
    public int CariPet(string actionType)
    {

        Debug.Log("GM, CariPet(" + actionType + "), JUMLAH ENEMY : " + enemies.Count);

        for (int i = 0; i < enemies.Count; i++)
        {

            Debug.Log("Enemies[" + i + "] : " + this.gameObject.name +" -has tag: " + enemies[i].tag);

            if (enemies[i].CompareTag("Pet") || enemies[i].CompareTag("TempPet"))
            {

                Debug.Log("Enemies[" + i + "] Pet/TempPet : " + instance.enemies[i].tag);

                if (actionType == "move")
                {
                    enemies[i].MovePet();
                }
                if (enemies[i].CompareTag("Pet"))
                {
                    if (actionType == "support")
                    {

                        enemies[i].animator.SetTrigger("playerSupport");
                    }
                    if (actionType == "damagedSupport")
                    {

                        enemies[i].animator.SetTrigger("damagedSupport");
                    }
                }
                return i;
            }
        }

        return -1;

    }
    /// <summary>
    /// Rebuilds the caught-monster index list from saved counts; counts {0, 2, 1} give {1, 2}.
    /// </summary>
    void BuatNoPetListDariData()
    {
        Debug.Log("GM, BuatNoPetListDariData()");
        noPetListData.Clear();
        for (int i = 0; i < noMonsCaught.Length; i++)
        {
            if (noMonsCaught[i] > 0)
            {
                noPetListData.Add(i); //add no monster and no index si monster
            }
        }
    }
    /// <summary>
    /// Adds the caught monster's index only if it is not already listed, so the list holds no
    /// duplicates.
    /// </summary>
    public void AddNoPetListData(Enemy caughtEnemy)
    {

        Debug.Log("GM, AddNoPetListData");
        bool sudahdicatat = false;
        for (int i = 0; i < noPetListData.Count; i++)
        {
            if(caughtEnemy.noMonster == noPetListData[i])
            {
                sudahdicatat = true;
            }
        }

        if(!sudahdicatat)
        {
            noPetListData.Add(caughtEnemy.noMonster);
        }
    }
}
