/*
 * Runs the world scene through its on-screen buttons and game time. It checks the ball and pet
 * panels, the score panel and save file at a world's exit, game over and retry, and the options
 * and tutorial panels. It also checks the ad loading panel with its cool-down, the music and sound
 * clips, and pop-ups, chat bubbles and name labels over time. Monsters' chance fields and
 * positions are set by hand so that random outcomes become certain. Candy counts are traced
 * through GM.playerFoodPoints and the save file's JSON text.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 9 to 13 and 17 to 20: balls, pets, a world's end, game over, saving, options, ads, sound and labels.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void BallButtonCyclesBallsWithSpriteAndLabel()
    {
        StartWorld();
        Image ball = Find("BallButton").GetComponent<Image>();
        Assert.Equal("Get Candies", TextOf("BallText"));
        Assert.Equal("candy ball", ball.sprite.name);
        // Each click moves equippedBall on and wraps round: 0, 1, then 0 again; only ball 0 has a
        // label.
        Click("BallButton");
        Assert.Equal(1, GM.equippedBall);
        Assert.Equal("hypnotise ball", ball.sprite.name);
        Assert.Equal(string.Empty, TextOf("BallText"));
        Click("BallButton");
        Assert.Equal(0, GM.equippedBall);
        Assert.Equal("Get Candies", TextOf("BallText"));
    }

    [Fact]
    public void PetPanelShowsNoPetWithoutBrowseButtons()
    {
        StartWorld();
        // With no pet the panel shows the no-pet picture with neither browse nor change buttons,
        // and a second click on PetButton closes it.
        Click("PetButton");
        Assert.Equal("no pet", Find("PetPanelImage").GetComponent<Image>().sprite.name);
        Assert.Null(Find("NextButton"));
        Assert.Null(Find("ChangePetButton"));
        Click("PetButton");
        Assert.Null(Find("PetPanel"));
    }

    [Fact]
    public void PetPanelBrowsesRoundTheJoinedListAndChangesThePet()
    {
        WriteSave(100, new[] { 1, 0, 2, 0, 1 }, 2);
        StartWorld();
        Enemy old = GM.enemies.Single(e => e.CompareTag("Pet"));
        Vector3 place = old.transform.position;
        // The counts {1, 0, 2, 0, 1} give the joined list 0, 2, 4: the indices whose count is
        // above zero.
        Assert.Equal(new[] { 0, 2, 4 }, GM.noPetListData);
        Click("PetButton");
        Image picture = Find("PetPanelImage").GetComponent<Image>();
        Assert.Equal("Ghost Girl close-up", picture.sprite.name);
        // Next walks round the list and wraps at its end, from Ghost Girl (2) to Mummy Girl (4) to
        // Pumpkin Girl (0); three Prev clicks go once round the three entries and land on Pumpkin
        // Girl again.
        Click("NextButton");
        Assert.Equal("Mummy Girl close-up", picture.sprite.name);
        Click("NextButton");
        Assert.Equal("Pumpkin Girl close-up", picture.sprite.name);
        Click("PrevButton");
        Click("PrevButton");
        Click("PrevButton");
        Assert.Equal("Pumpkin Girl close-up", picture.sprite.name);
        // Changing the pet destroys the old pet's object and spawns monster 0 in the same place,
        // with a girl voice.
        Click("ChangePetButton");
        Wait(0.1f);
        Assert.Equal(0, GM.pet[0]);
        Assert.False(old);
        Enemy pet = GM.enemies.Single(e => e.CompareTag("Pet"));
        Assert.Equal(0, pet.noMonster);
        Assert.Equal(place, pet.transform.position);
        Assert.StartsWith("girl ", SoundManager.instance.voiceSound.clip.name);

        // A move closes the pet panel.
        Click("RightButton");
        Wait(0.1f);
        Assert.Null(Find("PetPanel"));
    }

    [Fact]
    public void ExitShowsWhoJoinedSavesOnceAndATapStartsTheNextWorld()
    {
        StartWorld();
        // Five free cells and an offset of 3 leave room for the two steps left below, and the
        // monster starts right next to him.
        Vector3 start = Arrange(out Enemy enemy, 5) + new Vector3(3, 0);
        ThePlayer.transform.position = start;
        enemy.transform.position = start + new Vector3(1, 0);
        // Both chances at 1 and eatingTime 1 make the hypnotised monster join after one step.
        enemy.hypnotizeChance = 1f;
        enemy.catchChance = 1f;
        enemy.eatingTime = 1;
        Click("BallButton");
        Click("RightButton");
        WaitTurn();
        Click("LeftButton");
        WaitTurn();
        // The exit goes on the cell to his left, so the next Left reaches it; candies is the count
        // after that step's cost of 1.
        GameObject.FindWithTag("Exit").transform.position = ThePlayer.transform.position - new Vector3(1, 0);
        int candies = GM.playerFoodPoints - 1;
        Click("LeftButton");
        Wait(1.2f);
        Assert.True(Find("ScorePanel").activeSelf);
        Assert.Equal(enemy.enemyName, TextOf("CaughtGirl0Name"));
        Assert.Equal("Catches : 1 X", TextOf("CaughtGirl0Score"));
        Assert.True(Find("CaughtGirl0New").activeSelf);
        Assert.Null(Find("CaughtGirl1"));
        // The save file's JSON holds the candy count from the moment of the exit.
        Assert.Contains("\"playerFoodPoints\":" + candies, File.ReadAllText(SaveFile));
        Assert.Equal(1, GM.noMonsCaught[enemy.noMonster]);
        Wait(1f);
        // The tap starts world 2 with the same candies and a caught count still at 1, so the catch
        // was counted once, and the new catch comes along as the pet.
        Tap();
        Wait(0.5f);
        Assert.Equal("World : 2", TextOf("LevelText"));
        Assert.Equal(candies, GM.playerFoodPoints);
        Assert.Equal(1, GM.noMonsCaught[enemy.noMonster]);
        Assert.Equal(enemy.noMonster, GM.enemies.Single(e => e.CompareTag("Pet")).noMonster);
    }

    [Fact]
    public void LonelyWorldEnd()
    {
        StartWorld();
        // Nobody joined, so the score panel reads SO LONELY and lists no girls.
        Vector3 start = Arrange(out _);
        GameObject.FindWithTag("Exit").transform.position = start + new Vector3(1, 0);
        Click("RightButton");
        Wait(1.2f);
        Assert.StartsWith("SO LONELY", TextOf("ScoreStatusText"));
        Assert.Null(Find("CaughtGirl0"));
    }

    [Fact]
    public void LastCandyEndsTheGameAndRetryStartsWorldOne()
    {
        StartWorld();
        GM.level = 4;
        Vector3 start = Arrange(out _);
        // A wall to his right turns the next Right into a bump, which spends the last candy and
        // ends the game at world 4.
        Object.Instantiate(GM.boardscript.wallTiles[0], start + new Vector3(1, 0), Quaternion.identity);
        GM.playerFoodPoints = 1;
        Click("RightButton");
        Wait(1f);
        Assert.Equal("Ooops... Your Halloween \nhas stop at world 4\ncoz no more candies.", TextOf("LevelText"));
        // Game over writes 100 candies back to the save.
        Assert.Contains("\"playerFoodPoints\":100", File.ReadAllText(SaveFile));
        Assert.Equal("game over music", SoundManager.instance.musicSource.clip.name);
        // The tap moves on from the game-over text to the level image with RetryButton; Retry
        // starts again at world 1 with 100 candies.
        Tap();
        Wait(0.5f);
        Assert.NotNull(Find("LevelImage"));
        Click("RetryButton");
        Wait(0.1f);
        Assert.Equal("World : 1", TextOf("LevelText"));
        Assert.Equal(100, GM.playerFoodPoints);
    }

    [Fact]
    public void OptionPanelClosesWhileTurnsRunAndTheTutorialGoesBackToOptions()
    {
        StartWorld();
        Click("OptionButton");
        Assert.NotNull(Find("OptionPanel"));
        Assert.Null(Find("OptionButton"));
        Click("TutorialButton");
        Image photo = Find("TutorialImage").GetComponent<Image>();
        Assert.Equal("tutorial move", photo.sprite.name);
        Click("NextTutorialButton");
        Assert.Equal("tutorial battle", photo.sprite.name);
        Click("NextTutorialButton");
        Assert.Equal("tutorial pets", photo.sprite.name);
        Click("NextTutorialButton");
        Assert.Null(Find("TutorialPanel"));
        Assert.NotNull(Find("OptionButton"));

        Click("OptionButton");
        // Reopened options close by themselves once a move starts a turn.
        Arrange(out _);
        Click("RightButton");
        Assert.Null(Find("OptionPanel"));
        Assert.NotNull(Find("OptionButton"));
    }

    [Fact]
    public void RandomAdShowsLoadingPanelThenCoolsDownUnlessForced()
    {
        Load(0);
        StartWorld();
        AdMobManager ads = AdMobManager.instance;
        Assert.True(ads.interstitial.IsLoaded());
        // A call with 1 shows an ad: adSeen is set, the interstitial is used up and the loading
        // panel shows for under 2 s.
        ads.PanggilRandomAd(1);
        Wait(0.1f);
        Assert.True(ads.adSeen);
        Assert.False(ads.interstitial.IsLoaded());
        Assert.True(ads.loadingPanel.activeSelf);
        Wait(2f);
        Assert.False(ads.loadingPanel.activeSelf);

        // Inside the cool-down, neither PanggilRandomAd(0) nor PanggilRandomAdRUSure(0) with the
        // Restart command brings the panel up.
        ads.PanggilRandomAd(0);
        Wait(0.1f);
        Assert.False(ads.loadingPanel.activeSelf);
        ads.commandControlscriptAd.inputCommand = "Restart";
        ads.PanggilRandomAdRUSure(0);
        Wait(0.1f);
        Assert.False(ads.loadingPanel.activeSelf);
        // Going back to the menu through the options brings the loading panel up even so.
        Click("OptionButton");
        Click("MenuButton");
        Wait(0.1f);
        Assert.True(ads.loadingPanel.activeSelf);
        Wait(2f);

        // After another 30 s, a call with 1 shows the panel again.
        Wait(30f);
        ads.PanggilRandomAd(1);
        Wait(0.1f);
        Assert.True(ads.loadingPanel.activeSelf);

        // With InterstitialAd.offline set, a call with 0 after 32 s shows nothing; once back
        // online, the same call shows the panel.
        InterstitialAd.offline = true;
        Wait(32f);
        ads.PanggilRandomAd(0);
        Wait(0.1f);
        Assert.False(ads.loadingPanel.activeSelf);
        InterstitialAd.offline = false;
        ads.PanggilRandomAd(0);
        Wait(0.1f);
        Assert.True(ads.loadingPanel.activeSelf);
        Assert.True(ads.adSeen);
    }

    [Fact]
    public void SoundsForMusicStepsAndVoices()
    {
        Load(0);
        Assert.Equal("menu music", SoundManager.instance.musicSource.clip.name);
        Assert.True(SoundManager.instance.musicSource.isPlaying);
        // In the game scene a boy voice plays within 2.1 s, and each step plays a step clip at a
        // pitch between 0.95 and 1.05.
        Load(1);
        Wait(2.1f);
        Assert.StartsWith("boy ", SoundManager.instance.voiceSound.clip.name);
        Arrange(out _);
        Click("RightButton");
        AudioSource effects = SoundManager.instance.efxSource;
        Assert.StartsWith("step", effects.clip.name);
        Assert.InRange(effects.pitch, 0.95f, 1.05f);
        Assert.True(effects.isPlaying);
        WaitTurn();
        Click("OptionButton");
        Click("MenuButton");
        // Going back to the menu switches to the menu music and leaves the click as the last
        // effect.
        Click("YesButton");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal("menu music", SoundManager.instance.musicSource.clip.name);
        Assert.Equal("click", effects.clip.name);
    }

    [Fact]
    public void PopUpsGoAfterTheirClipAndLabelsFollowTheirMonster()
    {
        StartWorld();
        Enemy enemy = GM.enemies.First(e => e.CompareTag("Enemy"));
        // Twelve cells above the player, the monster's name label, found by its clone name and
        // followed object, sits 35 screen units below the monster's screen point.
        enemy.transform.position = ThePlayer.transform.position + new Vector3(0, 12);
        HoveringTextController label = Object.FindObjectsOfType<HoveringTextController>()
            .First(h => h.name == "NameLabel(Clone)" && h.followedObject == enemy.gameObject);
        Wait(0.1f);
        Vector3 screen = Camera.main.WorldToScreenPoint(enemy.transform.position);
        Assert.Equal(new Vector3(screen.x, screen.y - 35f), label.transform.position);

        Talking bubble = enemy.enemyBubbleChat.GetComponent<Talking>();
        bubble.gameObject.SetActive(false);
        // Frames are counted at 60 to a second: twelve cells away, the bubble stays hidden for 13
        // s.
        for (int i = 0; i < 13 * 60; i++, Engine.Frame()) Assert.False(bubble.gameObject.activeSelf);
        // Three cells away, the bubble shows within 13 s with the start of one of enemyTextChat's
        // lines, stays up 3 to 4 s, then stays hidden until about 8 s after it appeared.
        enemy.transform.position = ThePlayer.transform.position + new Vector3(0, 3);
        int shown = 0;
        while (!bubble.gameObject.activeSelf && shown++ < 13 * 60) Engine.Frame();
        Assert.Contains(enemy.enemyTextChat, line => line.StartsWith(bubble.outputText.text));
        int hidden = 0;
        while (bubble.gameObject.activeSelf) { hidden++; Engine.Frame(); }
        Assert.InRange(hidden, 3 * 60, 4 * 60);
        for (int i = hidden; i < 8 * 60 - 1; i++, Engine.Frame()) Assert.False(bubble.gameObject.activeSelf);
        enemy.transform.position = ThePlayer.transform.position + new Vector3(0, 12);
        bubble.gameObject.SetActive(true);
        bubble.InputTalk("Boo!", 3f);
        Wait(2f);
        // A second InputTalk 2 s into a 3 s talk keeps the bubble up past the first talk's end.
        bubble.InputTalk("Boo again!", 3f);
        Wait(2f);
        Assert.True(bubble.gameObject.activeSelf);

        // An in-game pop-up is gone after just over 1 s.
        ThePlayer.PopUpTextIngame("hello", true);
        Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text == "hello");
        Wait(1.05f);
        Assert.DoesNotContain(Object.FindObjectsOfType<Text>(), t => t.text == "hello" && t.name == "PopUp");

        // Destroying the monster takes its name label with it.
        Object.Destroy(enemy.gameObject);
        Wait(0.1f);
        Assert.False(label);
    }
}
