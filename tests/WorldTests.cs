/*
 * Drives whole turns of the game through the GameTest helpers. Each test starts or loads a world,
 * places the player, pet, enemies and tiles by hand, then clicks buttons or clears playersTurn and
 * waits for a turn to finish. Asserts then check board layout, enemy counts and rare tiers by
 * level, candy costs and caps, and how monsters move. Several tests hide or add blocking objects
 * so that only one path is open for a move.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 3 to 6: a new world, moving, pick-ups and the monsters' turns.</summary>
public class WorldTests : GameTest
{
    /// <summary>
    /// Counts only the objects that FindObjectsOfType returns, so inactive objects with the tag are
    /// not counted.
    /// </summary>
    static int Count(string tag) { return Object.FindObjectsOfType<Transform>().Count(t => t.CompareTag(tag)); }

    [Fact]
    public void NewWorldShowsItsNumberThenBuildsTheBoardAroundThePlayerAndPet()
    {
        WriteSave(100, new int[12], 2);
        Load(1);
        Engine.Frame();
        Assert.Equal("World : 1", TextOf("LevelText"));
        Assert.DoesNotContain(Object.FindObjectsOfType<Talking>(), t => t.name == "BubbleChat(Clone)");
        Assert.Null(Find("UIPanel"));
        // For about two seconds only the world title is shown, with no bubble chat and no UI
        // panel. After that the level image is gone and the panel is up.
        Wait(2.1f);
        Assert.Null(Find("LevelImage"));
        Assert.NotNull(Find("UIPanel"));

        BoardManager board = GM.boardscript;
        // The wall ring lies one cell outside the columns × row floor, so it holds
        // (columns+2)(row+2) − columns·row tiles. For an 8 × 8 board that is 36.
        Assert.Equal(2 * (board.columns + board.row) + 4, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("OuterWall")));
        Assert.Equal(board.columns * board.row, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("Floor")));
        Vector3 player = ThePlayer.transform.position;
        Assert.Equal(GM.playerStartPost, player);
        Enemy pet = GM.enemies.Single(e => e.CompareTag("Pet"));
        Assert.Equal(2, pet.noMonster);
        Assert.Equal(player + new Vector3(1, 0), pet.transform.position);
        Vector3[] taken = Object.FindObjectsOfType<BoxCollider2D>().Select(c => c.transform.position).ToArray();
        // The private gridPositions pool must list every inner cell (x from 1 to columns−2, y from
        // 1 to row−2), x-major, minus each cell that already holds a collider.
        List<Vector3> pool = (List<Vector3>)typeof(BoardManager).GetField("gridPositions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board);
        Assert.Equal(Enumerable.Range(1, board.columns - 2).SelectMany(x => Enumerable.Range(1, board.row - 2)
            .Select(y => new Vector3(x, y))).Where(cell => !taken.Contains(cell)), pool);
        Assert.Equal(2, Count("Enemy"));
        Assert.Equal(1, Count("Exit"));
        Assert.True(Vector3.Distance(GameObject.FindWithTag("Exit").transform.position, player) >= 2.5f);
        Assert.InRange(Count("Food") + Count("Soda"), 2, 4);
        Assert.Equal(2, Object.FindObjectsOfType<Text>().Count(t => t.name == "NameLabel(Clone)"));
        Assert.Equal("Next World", TextOf("ExitLabel(Clone)"));

        Vector3 camera = Find("Main Camera").transform.position;
        Assert.Equal(-10f, camera.z);
        // Before any follow frame the camera sits within 8 units horizontally and 5 units
        // vertically of the player. After each frame it sits exactly on the player at z = −10.
        Assert.True(Mathf.Abs(camera.x - player.x) < 8f && Mathf.Abs(camera.y - player.y) < 5f);
        GameObject.FindWithTag("Exit").transform.position = player + new Vector3(3, 3);
        Wait(0.1f);
        // With the exit moved to (3,3) from the player, the arrow's z rotation must read 225
        // degrees to three decimal places.
        Assert.Equal(225f, Find("LoveArrow").transform.localRotation.eulerAngles.z, 3);
        foreach (Vector3 cell in new[] { new Vector3(4, 3), new Vector3(5, 4) })
        {
            ThePlayer.transform.position = cell;
            Engine.Frame();
            Assert.Equal(cell + new Vector3(0, 0, -10f), Find("Main Camera").transform.position);
        }
    }

    /// <summary>
    /// Each pair maps a world number to its enemy count. For example, 7 and 10 both give 4 and 11
    /// gives 5.
    /// </summary>
    [Theory]
    [InlineData(3, 2)]
    [InlineData(4, 3)]
    [InlineData(7, 4)]
    [InlineData(10, 4)]
    [InlineData(11, 5)]
    public void EnemiesPerLevel(int level, int enemies)
    {
        StartWorld();
        GM.boardscript.rareLevel = new int[0];
        // GM.level is set one below the tested level before Load(1) builds the world.
        GM.level = level - 1;
        Load(1);
        Wait(0.5f);
        Assert.Equal(enemies, Count("Enemy"));
    }

    [Theory]
    [InlineData(2, 1f, 3)]
    [InlineData(5, 1f, 4)]
    [InlineData(8, 1f, 5)]
    [InlineData(2, 0f, -1)]
    public void RareMonsterByTierWhenItsRollPasses(int level, float chance, int rare)
    {
        StartWorld();
        // A chance of 1 makes every rare roll pass, so each enemy takes the tier's number (level 2
        // gives 3, 5 gives 4, 8 gives 5). A chance of 0 leaves all numbers from 0 to 2.
        GM.boardscript.chanceAppear = new[] { chance, chance, chance };
        GM.level = level - 1;
        Load(1);
        Wait(0.5f);
        int[] numbers = GM.enemies.Where(e => e.CompareTag("Enemy")).Select(e => e.noMonster).ToArray();
        if (rare < 0) Assert.All(numbers, n => Assert.InRange(n, 0, 2));
        else Assert.All(numbers, n => Assert.Equal(rare, n));
    }

    [Fact]
    public void StepCostsACandyThePetFollowsAndTheEnemiesMove()
    {
        WriteSave(100, new int[12], 0);
        StartWorld();
        Vector3 start = Arrange(out Enemy enemy, 5) + new Vector3(1, 0);
        ThePlayer.transform.position = start;
        Enemy pet = GM.enemies.Single(e => e.CompareTag("Pet"));
        pet.transform.position = start + new Vector3(1, 0);
        enemy.transform.position = start + new Vector3(3, 0);

        // The first click ends the player's turn. The second arrives while playersTurn is false
        // and, as the final position shows, adds no second step.
        Click("LeftButton");
        Assert.False(GM.playersTurn);
        Click("LeftButton");
        WaitTurn();
        Assert.Equal(start - new Vector3(1, 0), ThePlayer.transform.position);
        // The pet moves into the cell the player left, the enemy moves one cell from start+3 to
        // start+2, and candies drop from 100 to 99.
        Assert.Equal(start, pet.transform.position);
        Assert.Equal(start + new Vector3(2, 0), enemy.transform.position);
        Assert.Equal(99, GM.playerFoodPoints);
        Assert.Equal("Candies:\n99", TextOf("CandyText"));
        Assert.Equal("Your Turn Buddy", TextOf("TurnText"));
    }

    [Fact]
    public void BlockedStepCostsACandyToo()
    {
        StartWorld();
        Vector3 start = Arrange(out Enemy enemy);
        // A wall right of the player blocks the step, yet the turn still costs one candy.
        Object.Instantiate(GM.boardscript.wallTiles[0], start + new Vector3(1, 0), Quaternion.identity);
        Click("RightButton");
        WaitTurn();
        Assert.Equal(start, ThePlayer.transform.position);
        Assert.Equal(99, GM.playerFoodPoints);
    }

    [Fact]
    public void FoodAndSodaGiveCandiesUpTo9999()
    {
        StartWorld();
        Vector3 start = Arrange(out _);
        GameObject food = Object.Instantiate(GM.boardscript.foodTiles[0], start + new Vector3(1, 0), Quaternion.identity);
        GameObject soda = Object.Instantiate(GM.boardscript.foodTiles[1], start + new Vector3(2, 0), Quaternion.identity);
        Click("RightButton");
        // Food adds 10 candies (100 to 109), hides its object and shows a "+ 10 Candies" pop-up.
        Wait(0.1f);
        Assert.Equal(109, GM.playerFoodPoints);
        Assert.False(food.activeSelf);
        Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.name == "PopUp" && t.text == "+ 10 Candies");
        WaitTurn();
        // Starting from 9990, the soda's candies are clamped to 9999.
        GM.playerFoodPoints = 9990;
        Click("RightButton");
        Wait(0.1f);
        Assert.Equal(9999, GM.playerFoodPoints);
        Assert.False(soda.activeSelf);
    }

    [Theory]
    [InlineData("keplayer", 3, 2)]
    [InlineData("dariplayer", 3, 4)]
    [InlineData("keplayer", 9, 9)]
    public void MonstersChaseOrFleeWithinEightCells(string direction, int distance, int after)
    {
        StartWorld();
        Arrange(out Enemy enemy, 1);
        ThePlayer.transform.position = new Vector3(0, 1);
        enemy.moveDirection = direction;
        enemy.transform.position = new Vector3(distance, 1);
        // Hides every blocking object on row y = 1 between x = 0.5 and 9.5, except the enemy and
        // player, so only distance and direction decide the move.
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
            if (t.gameObject.layer == Scenes.BlockingLayer && t.GetComponent<Enemy>() == null && t.GetComponent<Player>() == null
                && t.position.y > 0.5f && t.position.y < 1.5f && t.position.x > 0.5f && t.position.x < 9.5f)
                t.gameObject.SetActive(false);
        // Clearing playersTurn hands the turn straight to the monsters without a player move.
        GM.playersTurn = false;
        WaitTurn();
        // At 3 cells "keplayer" steps to 2 and "dariplayer" steps to 4. At 9 cells the monster
        // stays put.
        Assert.Equal(new Vector3(after, 1), enemy.transform.position);
    }

    [Fact]
    public void HeavyMonsterSkipsTurnsAndABlockedOneTriesTheOtherAxis()
    {
        StartWorld();
        Arrange(out Enemy enemy, 1);
        ThePlayer.transform.position = new Vector3(1, 1);
        enemy.transform.position = new Vector3(4, 2);
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
            if (t.gameObject.layer == Scenes.BlockingLayer && t.GetComponent<Enemy>() == null && t.GetComponent<Player>() == null)
                t.gameObject.SetActive(t.name.StartsWith("OuterWall"));
        // The wall at (3,2) blocks the step along x toward the player at (1,1), so the monster
        // moves along y from (4,2) to (4,1).
        Object.Instantiate(GM.boardscript.wallTiles[0], new Vector3(3, 2), Quaternion.identity);
        GM.playersTurn = false;
        WaitTurn();
        Assert.Equal(new Vector3(4, 1), enemy.transform.position);

        // With weight 1 the monster steps to (3,1) on one turn and stays there on the next.
        enemy.weight = 1;
        GM.playersTurn = false;
        WaitTurn();
        Assert.Equal(new Vector3(3, 1), enemy.transform.position);
        GM.playersTurn = false;
        WaitTurn();
        Assert.Equal(new Vector3(3, 1), enemy.transform.position);
    }
}
