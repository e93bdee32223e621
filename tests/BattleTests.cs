/*
 * Drives battles through the game's own buttons and timing. Each test starts a world and places
 * the player and a monster side by side. It fixes the monster's chance fields so that a random
 * outcome becomes certain, then presses a direction to bump into it. After waiting out the
 * animations, it checks the panels, pop-up texts, candy count and pet lists. Candy totals are read
 * from GM.playerFoodPoints, and pop-ups are matched by their exact wording.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 6 to 8: a monster's attack, the candy ball and the hypnotise ball with joining.</summary>
public class BattleTests : GameTest
{
    /// <summary>
    /// Gathers the text of every Text object named PopUp, so a test can look for a pop-up by its
    /// wording, such as MISS!!! or + 25 Candies.
    /// </summary>
    static string[] PopUps() { return Object.FindObjectsOfType<Text>().Where(t => t.name == "PopUp").Select(t => t.text).ToArray(); }

    /// <summary>The player at the returned cell with the monster bumping distance to his right.</summary>
    static Vector3 Face(out Enemy enemy, int freeCells = 3)
    {
        // With the default 3 free cells the player stands at Arrange's cell plus (1, 0), and with
        // 5 at plus (3, 0); the monster always goes one cell further right.
        Vector3 player = Arrange(out enemy, freeCells) + new Vector3(freeCells - 2, 0);
        ThePlayer.transform.position = player;
        enemy.transform.position = player + new Vector3(1, 0);
        return player;
    }

    [Fact]
    public void MonsterBumpingThePlayerOpensTheBattleAndCostsHerDamage()
    {
        StartWorld();
        // The two start two cells apart, so the bump that opens the battle comes only after the
        // player's step right.
        Vector3 player = Arrange(out Enemy enemy, 3);
        enemy.transform.position = player + new Vector3(2, 0);
        enemy.playerDamage = 7;
        Click("RightButton");
        Wait(1.5f);
        Assert.True(Find("BattlePanel").activeSelf);
        string[] chat = { "PlayerChatText", "EnemyChatText" };
        // Either bubble may be absent, so missing ones are filtered out before TextOf reads them;
        // at least one remaining bubble must hold a non-empty line.
        Assert.Contains(chat.Where(n => Find(n) != null).Select(TextOf), line => line.Length > 0);
        Assert.Contains(SoundManager.instance.voiceSound.clip.name, new[] { "girl attack", "boy hurt" });
        Wait(4.2f);
        Assert.Null(Find("BattlePanel"));
        // The attack can miss, so the check branches on the pop-up: a miss leaves 99, and a hit
        // also takes the 7 set in playerDamage, 99 - 7 = 92, with its own pop-up.
        if (PopUps().Contains("MISS!!!")) Assert.Equal(99, GM.playerFoodPoints);
        else
        {
            Assert.Equal(92, GM.playerFoodPoints);
            Assert.Contains("- 7 Candies", PopUps());
        }
    }

    [Fact]
    public void AboutOneHitInTenIsAMiss()
    {
        StartWorld();
        // A stock of 1000 keeps 200 losses from ending the game; at one miss in ten about 20
        // misses are expected, and 8 to 35 leaves room for chance.
        GM.playerFoodPoints = 1000;
        for (int i = 0; i < 200; i++) ThePlayer.LoseFood(1);
        int misses = PopUps().Count(p => p == "MISS!!!");
        Assert.InRange(misses, 8, 35);
        // Every call that did not miss costs exactly 1; for example, 20 misses give 1000 - 180 =
        // 820.
        Assert.Equal(1000 - (200 - misses), GM.playerFoodPoints);
    }

    [Fact]
    public void CandyBallHitMakesHerVanishAndGivesHerCandies()
    {
        StartWorld();
        Face(out Enemy enemy);
        // hurtChance 1 makes the candy ball always hit, and foodPlus sets the reward to 25.
        enemy.hurtChance = 1f;
        enemy.foodPlus = 25;
        Click("RightButton");
        Assert.True(Find("BattlePanel").activeSelf);
        Wait(5f);
        Assert.Contains("+ 25 Candies", PopUps());
        // Right after the hit she is still on the board; she disappears only once the next turn
        // has run.
        Assert.True(enemy.gameObject.activeSelf);
        WaitTurn();
        Assert.False(enemy.gameObject.activeSelf);
        Assert.DoesNotContain(enemy, GM.enemies);
        // 124 is the 99 left after the bump plus the 25 from foodPlus.
        Assert.Equal(124, GM.playerFoodPoints);
    }

    [Fact]
    public void CandyBallMissLeavesHer()
    {
        StartWorld();
        Face(out Enemy enemy);
        // hurtChance 0 forces a miss, so she stays and nothing is added to the 99.
        enemy.hurtChance = 0f;
        Click("RightButton");
        Wait(5f);
        Assert.Contains("Miss...", PopUps());
        Wait(1.5f);
        Assert.True(enemy.gameObject.activeSelf);
        Assert.Equal(99, GM.playerFoodPoints);
    }

    [Fact]
    public void WithoutAPetTheBoyOrTheMonsterSaysAnyOfTheirLines()
    {
        StartWorld();
        // The large stock covers 16 bumps without a game over, and each round calls Face again for
        // a fresh placement.
        GM.playerFoodPoints = 1000;
        var said = new System.Collections.Generic.HashSet<string>();
        // Sixteen rounds make it likely that both lines turn up; each round reads whichever bubble
        // is showing after 1 s.
        for (int i = 0; i < 16; i++)
        {
            Face(out Enemy enemy);
            enemy.hurtChance = 0f;
            Click("RightButton");
            Wait(1f);
            foreach (string bubble in new[] { "PlayerChatText", "EnemyChatText" })
                if (Find(bubble) != null) said.Add(TextOf(bubble));
            WaitTurn();
        }
        Assert.Contains("No fair!", said);
        Assert.Contains("Here it comes!", said);
    }

    [Fact]
    public void HypnotisedMonsterFollowsAsTempPetThenJoins()
    {
        StartWorld();
        // Five free cells put the player three cells right of Arrange's cell, which leaves room
        // for the three steps left below.
        Vector3 player = Face(out Enemy enemy, 5);
        // Both chances at 1 make the hypnotise roll and the later joining certain.
        enemy.hypnotizeChance = 1f;
        enemy.catchChance = 1f;
        // BallButton switches to the hypnotise ball before the bump.
        Click("BallButton");
        Click("RightButton");
        Wait(5f);
        Assert.Contains("Wait\n thinking...", PopUps());
        WaitTurn();
        Assert.Equal("TempPet", enemy.tag);
        // She trails one cell behind, standing where the player was before each step: after step 1
        // at his starting cell, after step 3 two cells left of it.
        for (int i = 1; i <= 3; i++)
        {
            Click("LeftButton");
            WaitTurn();
            Assert.Equal(player - new Vector3(i - 1, 0), enemy.transform.position);
        }
        // After three turns as TempPet she joins: she becomes the pet, is listed in the score
        // panel and is recorded in noPetListData.
        Assert.Equal("Pet", enemy.tag);
        Assert.Contains("Joined!!!", PopUps());
        Assert.Equal(enemy.noMonster, GM.pet[0]);
        Assert.Contains(enemy, GM.scorePanelScript.listEnemy);
        Assert.Equal(new[] { enemy.noMonster }, GM.noPetListData);
        // Adding the same monster again leaves noPetListData unchanged, so each monster number is
        // kept there once.
        GM.AddNoPetListData(enemy);
        Assert.Equal(new[] { enemy.noMonster }, GM.noPetListData);
    }

    [Fact]
    public void HypnotisedMonsterCanIgnoreHimAndTurnHostile()
    {
        StartWorld();
        Face(out Enemy enemy, 5);
        enemy.hypnotizeChance = 1f;
        // With catchChance 0 and eatingTime 1 she drops the hypnosis after a single step.
        enemy.catchChance = 0f;
        enemy.eatingTime = 1;
        Click("BallButton");
        Click("RightButton");
        WaitTurn();
        Click("LeftButton");
        Assert.Contains("Ignore...", PopUps());
        Assert.Equal("Enemy", enemy.tag);
        Assert.Equal(-1, GM.pet[0]);
        Assert.Empty(GM.scorePanelScript.listEnemy);
    }

    [Fact]
    public void WithAPetSheWaitsEatingThenJoinsAndLeavesTheBoard()
    {
        // This save brings a pet along, and pet[0] is still 2 at the end, so the new catch joins
        // the list without replacing the pet.
        WriteSave(100, new int[12], 2);
        StartWorld();
        Vector3 player = Face(out Enemy enemy, 3);
        Enemy pet = GM.enemies.Single(e => e.CompareTag("Pet"));
        // The pet is placed on the cell behind the player, and a wall is placed above him, where
        // every Up press below is aimed.
        pet.transform.position = player - new Vector3(1, 0);
        Object.Instantiate(GM.boardscript.wallTiles[0], player + new Vector3(0, 1), Quaternion.identity);
        enemy.hypnotizeChance = 1f;
        enemy.catchChance = 1f;
        Click("BallButton");
        Click("RightButton");
        WaitTurn();
        Assert.Equal("Eating", enemy.tag);
        // For three turns as Eating she stays at his right; after that she leaves the board and
        // joins.
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(player + new Vector3(1, 0), enemy.transform.position);
            Click("UpButton");
            WaitTurn();
        }
        Assert.False(enemy.gameObject.activeSelf);
        Assert.DoesNotContain(enemy, GM.enemies);
        Assert.Equal(2, GM.pet[0]);
        Assert.Contains(enemy, GM.scorePanelScript.listEnemy);
        Assert.Contains(enemy.noMonster, GM.noPetListData);
    }
}
