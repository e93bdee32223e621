/*
 * Builds each level's tile board and populates it: a bordered floor grid, then a pool of free
 * interior cells, then the player and pet start, walls, the exit, food and enemies. Each placement
 * takes its cell out of that pool, so no two placed objects share a cell. SetupScene sets the
 * order: BoardSetup and Initialiselist first, then RandomPositionPlayerPet, whose result is stored
 * on GameManager before LayoutExitAtRandom reads it. Enemies may be swapped for rare monsters by a
 * per-level roll in CheckNoRareMons. Enemies, pets and the exit get UI labels or bubbles parented
 * under the scene object named UIText.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class BoardManager : MonoBehaviour
{

    /// <summary>
    /// Inspector-editable range; LayoutObjectAtRandom passes it to the int Random.Range, so maximum
    /// is exclusive: minimum 5 and maximum 9 yield 5 to 8 objects.
    /// </summary>
    [Serializable]
    public class Count
    {
        public int minimum;
        public int maximum;

        public Count(int min, int max)
        {
            minimum = min;
            maximum = max;
        }
    }

    /// <summary>
    /// Width and height of the floor in cells; the floor fills 0..columns-1 by 0..row-1, and the
    /// outer wall sits one cell outside it.
    /// </summary>
    public int columns;
    public int row;
    public Count wallCount;
    public Count foodCount;
    public GameObject exit;

    /// <summary>
    /// Levels on which a rare monster may be rolled; CheckNoRareMons maps a matching level to
    /// bracket 0, 1 or 2, which indexes both chanceAppear and rareMonster.
    /// </summary>
    public int[] rareLevel;
    public GameObject[] rareMonster;
    public float[] chanceAppear;
    public GameObject[] floorTiles;
    public GameObject[] wallTiles;
    public GameObject[] foodTiles;
    public GameObject[] enemyTiles;
    public GameObject[] allMonsters;
    public GameObject[] outerWallTiles;

    private bool cekRareLevel;
    /// <summary>
    /// Last result of CheckNoRareMons: -1 for a regular enemy, otherwise a rareMonster index.
    /// </summary>
    private int checkNoRareMonster;

    public UnityEngine.UI.Text[] hoveringTextArray;
    public GameObject bubbleChat;
    private GameObject uiText;

    private Transform boardHolder;
    /// <summary>
    /// Pool of free interior cells; each placement removes its cell, so Initialiselist must refill
    /// it before a new layout.
    /// </summary>
    private List<Vector3> gridPositions = new List<Vector3>();

    void Initialiselist()
    {
        Debug.Log("BoarManager, Initialiselist()");
        // Cleared first because the list persists across calls to SetupScene and SetupCBScene.
        gridPositions.Clear();

        // Interior only, skipping the floor's outer ring: columns 8 and row 8 give x and y from 1
        // to 6, which is 36 cells.
        for (int x = 1; x < columns - 1; x++)
        {
            for (int y = 1; y < row - 1; y++)
            {
                gridPositions.Add(new Vector3(x, y, 0f));
            }
        }
    }

    void BoardSetup()
    {
        Debug.Log("BoarManager, BoardSetup()");
        // A fresh parent is created on each call, and every floor and outer wall tile goes under
        // it.
        boardHolder = new GameObject("Board").transform;

        // One floor prefab is chosen per board and reused for every floor cell.
        GameObject toInstantiate = floorTiles[Random.Range(0, floorTiles.Length)];
        GameObject instance;

        // The int overload of Random.Range excludes its maximum, so this is 0 and the index
        // strings below parse with a leading zero, as "04" to 4.
        int outerWallRandOccur = Random.Range(0, 1);
        // Gives each border cell exactly one tile: the four corner checks come first, so a corner
        // does not also get its edge tile, and the flag is reset after each border cell.
        bool checkInstatialte = false;

        // Runs one cell past the floor on every side, from -1 to columns and from -1 to row, to
        // cover the outer wall ring.
        for (int x = -1; x < columns + 1; x++)
        {
            for (int y = -1; y < row + 1; y++)
            {
                if (x == -1 || x == columns || y == -1 || y == row)
                {

                    if (x == -1 && y == -1 && !checkInstatialte)
                    {
                        // Corner (-1,-1) takes outerWallTiles[4] and the other corners take 3, 6
                        // and 5; the left, right, bottom and top edges take 0, 1, 7 and 2.
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "4")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (x == -1 && y == row && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "3")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (x == columns && y == -1 && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "6")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (x == columns && y == row && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "5")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (x == -1 && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "0")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (x == columns && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "1")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (y == -1 && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "7")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    if (y == row && !checkInstatialte)
                    {
                        instance = Instantiate(outerWallTiles[int.Parse(outerWallRandOccur + "2")], new Vector3(x, y, 0f),
                        Quaternion.identity);
                        checkInstatialte = true;
                        instance.transform.SetParent(boardHolder);
                    }
                    checkInstatialte = false;
                }
                else
                {
                    GameObject instance2 =
                    Instantiate(toInstantiate, new Vector3(x, y, 0f), Quaternion.identity);

                    instance2.transform.SetParent(boardHolder);
                }
            }
        }
    }

    Vector3 RandomPosition()
    {
        Debug.Log("BoarManager, Randomposition()");
        // Draws without replacement; on an empty pool Random.Range(0, 0) returns 0 and the index
        // lookup throws.
        int randomIndex = Random.Range(0, gridPositions.Count);
        Vector3 randomPos = gridPositions[randomIndex];
        gridPositions.RemoveAt(randomIndex);
        return randomPos;
    }

    void LayoutObjectAtRandom(GameObject[] tileArray, int minimum, int maximum)
    {
        Debug.Log("BoarManager, LayoutObjectAtRandom(...)");
        int objectCount = Random.Range(minimum, maximum);
        Debug.Log("objectCount:" + objectCount);
        Debug.Log("maximum : " + maximum);
        for (int i = 0; i < objectCount; i++)
        {
            Vector3 randomPosition = RandomPosition();

            // The prefab is picked independently for each object, so repeats are allowed.
            GameObject tileChoice = tileArray[Random.Range(0, tileArray.Length)];

            Instantiate(tileChoice, randomPosition, Quaternion.identity);
        }
    }

    /// <summary>
    /// Spawns jumlahMusuh enemies on free cells. Each enemy rolls separately for a rare monster, so
    /// one level can yield several, and every enemy gets a name label (text kind 0) and a hidden
    /// bubble chat.
    /// </summary>
    void LayoutEnemiesAtRandom(GameObject[] arrayJenisMusuh, GameObject[] arrayRareMonster, int jumlahMusuh, int currentLevel, float[] arrayChanceAppear)
    {
        Debug.Log("BoardManager, LayoutEnemiesAtRandom()");
        int hitMonster;
        for (int i = 0; i < jumlahMusuh; i++)
        {
            Vector2 randomPosition = RandomPosition();
            checkNoRareMonster = CheckNoRareMons(currentLevel, rareLevel, chanceAppear);
            Debug.Log("checknoraremonster :" + checkNoRareMonster);
            // A negative result picks a random regular enemy; a value from 0 to 2 picks the rare
            // monster for that bracket.
            hitMonster = checkNoRareMonster;
            GameObject tileChoice;
            if (checkNoRareMonster < 0)
            {
                Debug.Log("cecknoraremons < 0");
                hitMonster = Random.Range(0, arrayJenisMusuh.Length);
                tileChoice = arrayJenisMusuh[hitMonster];
            }
            else
            {
                tileChoice = arrayRareMonster[hitMonster];
                Debug.Log("RAREMONSTERGENERATED");
            }
            GameObject instantiatedEnemy = Instantiate(tileChoice, randomPosition, Quaternion.identity);


            // Both label helpers need an Enemy component on the prefab; CreateBubbleChat also
            // stores the bubble on it.
            Enemy instEnemy = instantiatedEnemy.GetComponent<Enemy>();
            CreateHoveringText(instantiatedEnemy, instEnemy.enemyName, 0);
            CreateBubbleChat(instantiatedEnemy);

        }
    }

    /// <summary>
    /// Returns -1 unless curLevel appears in arrayRareLevel and the chance roll passes. Levels
    /// below 4 give bracket 0, 4 to 6 give 1, and above 6 give 2. Example: curLevel 5,
    /// arrayRareLevel {2, 5}, arrChanceAppear {0.5, 0.3, 0.1} give bracket 1; a roll of 0.25 keeps
    /// 1, while a roll of 0.6 returns -1.
    /// </summary>
    int CheckNoRareMons(int curLevel, int[] arrayRareLevel, float[] arrChanceAppear)
    {
        Debug.Log("BoarManager, CheckNoRareMons(...)");
        int ret = -1;

        for (int i = 0; i < arrayRareLevel.Length; i++)
        {

            if (curLevel == arrayRareLevel[i])
            {

                if (arrayRareLevel[i] < 4)
                {
                    ret = 0;
                }
                if (arrayRareLevel[i] > 3 && arrayRareLevel[i] < 7)
                {
                    ret = 1;

                }
                if (arrayRareLevel[i] > 6)
                {
                    ret = 2;

                }
                if (ret == -1)
                {
                    Debug.Log("Rare Monster hasn't been assigned for Level : " + arrayRareLevel[i]);
                }

                // Ends the loop after the first matching entry, so later duplicates of the same
                // level are ignored.
                i = arrayRareLevel.Length;

                if (ret > -1)
                {
                    float randValue = Random.value;
                    Debug.Log("randValue : " + randValue);
                    Debug.Log("ret before: " + ret);
                    // The monster stays when the roll is at or below its chance, so a chance of 1
                    // always passes.
                    if (arrChanceAppear[ret] < randValue)
                    {
                        Debug.Log("arrchanceappear : " + arrChanceAppear[ret]);
                        Debug.Log("minuskan ret : " + ret);
                        ret = -1;
                    }
                }
            }
        }
        Debug.Log("ret yg dihasilkan : " + ret);
        return ret;
    }

    /// <summary>
    /// Finds a start cell whose right neighbour (x + 1) is also free, so the pet can spawn beside
    /// the player, and reserves both cells. Candidates are drawn without replacement from a copy; a
    /// cell at x = columns - 2 never qualifies because its neighbour lies outside the pool.
    /// </summary>
    Vector3 RandomPositionPlayerPet()
    {
        Debug.Log("BoardManager, RandomPositionPlayerPet()");
        // A copy of gridPositions, so a rejected candidate stays in the real pool.
        List<Vector3> tempGridpost = new List<Vector3>(gridPositions);
        bool ketemu = false;
        int indexGrid = 0;

        Vector3 playerStartPos = new Vector3();
        int temPetTempIndex = 0;
        int cekfreeze = 0;
        while (ketemu == false)
        {
            cekfreeze++;
            indexGrid = Random.Range(0, tempGridpost.Count);
            playerStartPos = tempGridpost[indexGrid];
            tempGridpost.RemoveAt(indexGrid);
            Vector3 petFirstPostCheck = (playerStartPos + new Vector3(1f, 0f));

            for (int i = 0; i < tempGridpost.Count; i++)
            {


                if (tempGridpost[i] == petFirstPostCheck)
                {
                    ketemu = true;
                    temPetTempIndex = i;
                    Debug.Log("petindex : " + i);
                    Debug.Log("tempGridpost[i] : " + tempGridpost[i]);
                    Debug.Log("gridPositions[i] : " + gridPositions[i]);
                }

            }
            // This check runs after every scan, even one that found a match: once fewer than two
            // candidates remain, the fallback (2, 2, 2) is returned and nothing is taken out of
            // gridPositions.
            if (tempGridpost.Count < 2)
            {
                Debug.Log("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXEROR: TIDAK DITEMUKAN POSISI START PLAYER YG BERPASANGAN");
                return new Vector3(2f, 2f, 2f);
            }
        }
        // The copy's indexes differ from the pool's, so both cells leave the pool by value.
        gridPositions.Remove(playerStartPos);

        Debug.Log("removing grid position >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
        Debug.Log("tempGridpost[" + temPetTempIndex + "] : " + tempGridpost[temPetTempIndex]);
        // The pet cell is removed by value for the same reason.
        gridPositions.Remove(tempGridpost[temPetTempIndex]);
        return playerStartPos;

    }

    /// <summary>
    /// Spawns each non-negative entry of arrayNoPet as a prefab index into arrayJenisMusuh, all at
    /// the same position, tagged Pet and given a hidden bubble chat; negative entries are skipped.
    /// No cells are taken from gridPositions here.
    /// </summary>
    public void LayoutPetAtPosition(Vector3 petFirstPost, int[] arrayNoPet, GameObject[] arrayJenisMusuh)
    {
        Debug.Log("BoardManager, LayoutPetAtPosition(...)");

        for (int i = 0; i < arrayNoPet.Length; i++)
        {
            Debug.Log("Layout Pet[" + i + "] : " + arrayNoPet[i]);

            if (arrayNoPet[i] > -1)
            {
                GameObject tileChoice = arrayJenisMusuh[arrayNoPet[i]];
                GameObject instPet = Instantiate(tileChoice, petFirstPost, Quaternion.identity);
                instPet.tag = "Pet";
                Debug.Log("Buat Pet : " + arrayNoPet[i]);
                // CreateBubbleChat needs an Enemy component on the pet prefab.
                CreateBubbleChat(instPet);
            }
        }
    }

    /// <summary>
    /// The pool is rebuilt before anything is drawn from it. The player and pet cells are reserved
    /// before walls, exit, food and enemies, so none of those land on them.
    /// </summary>
    public void SetupScene(int level)
    {
        Debug.Log("BoarManager, SetupScene(" + level + ")");
        BoardSetup();
        Initialiselist();

        // Stored before LayoutExitAtRandom, which measures distance from it.
        GameManager.instance.playerStartPost = RandomPositionPlayerPet();
        // pet first start post
        LayoutPetAtPosition(GameManager.instance.playerStartPost + new Vector3(1f, 0f), GameManager.instance.pet, allMonsters);
        LayoutObjectAtRandom(wallTiles, wallCount.minimum, wallCount.maximum);

        // The exit aims for at least 20 units from the player start, relaxing as
        // LayoutExitAtRandom halves the distance.
        GameObject instanceExit = Instantiate(exit, LayoutExitAtRandom(20f), Quaternion.identity);
        CreateHoveringText(instanceExit, "Next World", 1);

        Debug.Log("foodcount.maximum : " + foodCount.maximum);
        LayoutObjectAtRandom(foodTiles, foodCount.minimum, foodCount.maximum);

        int enemyCount = 0;

        // Enemy count by level: up to 3 gives 2, 4 to 6 gives 3, 7 to 10 gives 4, and 11 and above
        // gives 5, so level 8 yields 4 enemies.
        if (level < 4)
        {
            enemyCount = 2;
        }
        if (level > 3 && level < 7)
        {
            enemyCount = 3;

        }
        if (level > 6 && level < 11)
        {
            enemyCount = 4;

        }
        if (level > 10)
        {
            enemyCount = 5;

        }

        Debug.Log("boardmanager level : " + level);
        LayoutEnemiesAtRandom(enemyTiles, rareMonster, enemyCount, level, chanceAppear);

    }

    /// <summary>
    /// Picks a free cell at least distance away from the player start. It starts from
    /// gridPositions[0], then draws random cells; after Count - 1 rejected draws the threshold
    /// halves and the counter restarts. Example: with 30 free cells and distance 20, 29 misses drop
    /// it to 10. The chosen cell is removed by its index.
    /// </summary>
    Vector3 LayoutExitAtRandom(float distance)
    {
        Debug.Log("BoarManager, LayoutExitAtRandom, distance(" + distance + ")");
        int freeze = 0;
        int i = 0;

        Vector3 exitPost = gridPositions[i];
        while (Vector3.Distance(exitPost, GameManager.instance.playerStartPost) < distance)
        {
            freeze++;
            i = Random.Range(0, gridPositions.Count);
            exitPost = gridPositions[i];
            if (freeze == gridPositions.Count - 1)
            {
                freeze = 0;
                distance = distance / 2;
                Debug.Log("-----------------------------------DISTANCE DIKURANGI : " + distance);
            }

        }

        gridPositions.RemoveAt(i);
        return exitPost;
    }

    /// <summary>
    /// Clones the bubbleChat prefab under UIText, points its HoveringTextController at
    /// followedObject, stores the clone on that object's Enemy component and leaves it inactive.
    /// followedObject must carry an Enemy component.
    /// </summary>
    public void CreateBubbleChat(GameObject followedObject)
    {
        Debug.Log("BoarManager, CreateBubbleChat()");
        // Looked up by name on every call; without a scene object called UIText, the next line
        // throws.
        uiText = GameObject.Find("UIText");
        GameObject tempBubbleChat = Instantiate(bubbleChat, uiText.transform, false);
        HoveringTextController hoveringTextController = tempBubbleChat.GetComponent<HoveringTextController>();

        hoveringTextController.followedObject = followedObject;

        Enemy enemiesAssignHoverBubble = followedObject.GetComponent<Enemy>();
        enemiesAssignHoverBubble.enemyBubbleChat = tempBubbleChat;
        tempBubbleChat.SetActive(false);
    }

    /// <summary>
    /// Writes the label onto the template in hoveringTextArray before cloning, so the clone carries
    /// it and the template keeps the last text written. textKind picks the template: enemies use 0
    /// and the exit uses 1.
    /// </summary>
    public void CreateHoveringText(GameObject followedObject, string textAppear, int textKind)
    {
        Debug.Log("BoarManager, CreateHoveringText(...)");
        uiText = GameObject.Find("UIText");
        UnityEngine.UI.Text hoveringText = hoveringTextArray[textKind];
        hoveringText.text = textAppear;
        UnityEngine.UI.Text spawnedHoveringText = Instantiate(hoveringText, uiText.transform, false);
        HoveringTextController hoveringTextController = spawnedHoveringText.GetComponent<HoveringTextController>();

        hoveringTextController.followedObject = followedObject;
    }

    /// <summary>
    /// Spawns the pets at cell (xPut, yPut) with z 0, choosing prefabs from allMonsters.
    /// </summary>
    public void PutPetAtPost(int xPut, int yPut, int zPut, int[] arrayPet)
    {
        Debug.Log("BoarManager, PutPetAtPost()");
        LayoutPetAtPosition(new Vector3(xPut, yPut), arrayPet, allMonsters);
    }

    /// <summary>
    /// Builds only the floor and outer wall and refills the free-cell pool; nothing else is placed.
    /// </summary>
    public void SetupCBScene()
    {
        Debug.Log("BoarManager, SetupCBScene()");
        BoardSetup();
        Initialiselist();
    }
}
