/*
 * Walks through the menu, opening dialogue and collection scenes. It loads scenes by build index,
 * lets game time pass and clicks buttons by name. It then checks positions, texts, sprites,
 * colours, the loaded level and the music. Saves written beforehand decide what the collection
 * shows and whether its button works. A handler on Application.quitting shows that the quit
 * request reaches the host.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1, 2, 14, 15, 16 and 21: the menu, the opening dialogue, the collection, commands and quitting.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MenuCharacterTitleKeysHelpAndPlay()
    {
        Load(0);
        GameObject boy = Find("PlayerStartMenu");
        Image title = Find("Title").GetComponent<Image>();
        // Half a second in, the title is still fully transparent and, with no save, the collection
        // button is off.
        Wait(0.5f);
        Assert.Equal(0f, title.color.a);
        Assert.False(Find("CollectionButton").GetComponent<Button>().interactable);
        // By 3.5 s the boy has walked to (0, -2), his animator has had the walk and idle triggers
        // in that order, and the title has faded in to alpha 1 within three decimals.
        Wait(3f);
        Assert.Equal(new Vector3(0, -2), boy.transform.position);
        Assert.Equal(new[] { "playerMoveRight", "playerIdle" }, boy.GetComponent<Animator>().triggers.ToArray());
        Assert.Equal(1f, title.color.a, 3);

        // A key-down command through Program.Run puts the event system's selection on PlayButton.
        Program.Run("key down");
        Assert.Equal(Find("PlayButton"), Find("EventSystem").GetComponent<EventSystem>().currentSelectedGameObject);
        Click("QuestionButton");
        Assert.NotNull(Find("QuestionPanel"));
        // QuestionButton is hidden while its panel is open and comes back when No closes the
        // panel.
        Assert.Null(Find("QuestionButton"));
        Click("NoButton");
        Assert.Null(Find("QuestionPanel"));
        Assert.NotNull(Find("QuestionButton"));
        // Without a save the collection button does nothing, so the level stays 0.
        Click("CollectionButton");
        Assert.Equal(0, Application.loadedLevel);

        Click("PlayButton");
        // PlayButton opens scene 3, the dialogue, rather than the game scene 1.
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("dialogue music", SoundManager.instance.musicSource.clip.name);
    }

    [Fact]
    public void CollectionButtonWorksOnceASaveExists()
    {
        // Any save, here 100 candies and twelve zero counts, switches the collection button on.
        WriteSave(100, new int[12]);
        Load(0);
        Wait(0.1f);
        Click("CollectionButton");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("collection music", SoundManager.instance.musicSource.clip.name);
        Wait(0.1f);
        // In the collection scene the ad manager's loading panel exists but is hidden.
        Assert.True(AdMobManager.instance.loadingPanel);
        Assert.False(AdMobManager.instance.loadingPanel.activeSelf);
    }

    [Fact]
    public void DialogueTypesCompletesAdvancesChangesPhotosAndEnds()
    {
        Load(3);
        // At 2.9 s the opening sound has started, but the dialogue panel is not up yet.
        Wait(2.9f);
        Assert.Equal("opening", SoundManager.instance.efxSource.clip.name);
        Assert.Null(Find("DialoguePanel"));
        Wait(1f);
        string first = "Master, wake up! It is Halloween night.";
        // Assert.StartsWith takes the expected start first, so this holds while the shown text is
        // a prefix of the full line; the next check rules out a finished line at 3.9 s.
        Assert.StartsWith(TextOf("DialogueText"), first);
        Assert.NotEqual(first, TextOf("DialogueText"));
        Assert.Equal("Loyal Slave", TextOf("TalkerName"));
        Image photo = Find("TalkerPhoto").GetComponent<Image>();
        Assert.Equal("slave calm", photo.sprite.name);
        // Clicking the panel while a line is typing completes it at once.
        Click("DialoguePanel");
        Assert.Equal(first, TextOf("DialogueText"));
        // NextChatButton moves on to the next line along with its photo.
        Click("NextChatButton");
        Assert.Equal("slave worried", photo.sprite.name);
        // Left alone for 5 s, a line types out in full.
        Wait(5f);
        Assert.Equal("The monster girls are out looking for candies.", TextOf("DialogueText"));
        Click("NextChatButton");
        // Each pair of Next and a panel click goes one line forward and finishes it; the last line
        // brings the smiling photo and still no PlayButton.
        Click("DialoguePanel");
        Assert.Equal("slave worried", photo.sprite.name);
        Click("NextChatButton");
        Click("DialoguePanel");
        Assert.Equal("Good luck, Master!", TextOf("DialogueText"));
        Assert.Equal("slave smiling", photo.sprite.name);
        Assert.Null(Find("PlayButton"));
        // After the last line, Next closes the panel within 0.3 s and PlayButton appears, and it
        // starts scene 1.
        Click("NextChatButton");
        Wait(0.3f);
        Assert.Null(Find("DialoguePanel"));
        Click("PlayButton");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("game music", SoundManager.instance.musicSource.clip.name);
    }

    [Fact]
    public void OpeningDialogueEndsAgainAfterTheGameAndTheMenu()
    {
        // Makes two full rounds from the menu through the dialogue and the game back to the menu;
        // only if the dialogue can be finished again on the second visit does the round end in
        // scene 0.
        Load(0);
        for (int visit = 0; visit < 2; visit++)
        {
            Wait(1f);
            Click("PlayButton");
            // Up to 24 s of waiting, with a panel click every 4 s while the panel is up, must
            // carry the dialogue to its end so that PlayButton shows.
            for (int i = 0; i < 6; i++)
            {
                Wait(4f);
                if (Find("DialoguePanel") != null) Click("DialoguePanel");
            }
            Wait(1f);
            Click("PlayButton");
            Wait(3f);
            // Options, then Menu, then Yes on the confirmation lead back to the menu scene.
            Click("OptionButton");
            Click("MenuButton");
            Click("YesButton");
        }
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void CollectionShowsCountsSilhouettesAndHidesExtraPanels()
    {
        // With six counts, monsters 0 and 5 have joined 2 and 3 times and monster 1 never has; no
        // Girl6 or Girl7 panel remains.
        WriteSave(100, new[] { 2, 0, 1, 0, 0, 3 });
        Load(2);
        Wait(0.1f);
        Assert.Equal("Pumpkin Girl", TextOf("Girl0Name"));
        Assert.Equal(" Joined : 2", TextOf("Girl0Score"));
        Assert.Equal(" Joined : 3", TextOf("Girl5Score"));
        // A monster that never joined shows ??? and a silhouette.
        Assert.Equal("???", TextOf("Girl1Name"));
        Assert.Equal("Find & Join Me", TextOf("Girl1Score"));
        // Color32 (0, 0, 0, 255) converts to opaque black, the colour the silhouette must have.
        Assert.Equal((Color)new Color32(0, 0, 0, 255), Find("Girl1Image").GetComponent<Image>().color);
        Assert.Null(Find("Girl6"));
        Assert.Null(Find("Girl7"));
    }

    [Fact]
    public void DeleteThroughThePopUpThenWithNoSave()
    {
        WriteSave(100, new[] { 2 });
        Load(2);
        Wait(0.1f);
        // Deleting takes two confirmations; No at either step closes the pop-up and keeps the
        // counts.
        Click("DeleteButton");
        Assert.Equal("Delete your saved data?", TextOf("QuestionText"));
        Click("NoButton");
        Assert.Null(Find("RUSurePopUp"));
        Assert.Equal(" Joined : 2", TextOf("Girl0Score"));
        Click("DeleteButton");
        Vector3 yes = Find("YesButton").transform.position;
        Click("YesButton");
        Assert.Equal("All your buddies will be gone. Really delete?", TextOf("QuestionText"));
        // The second question moves the pop-up 20 units above where the first Yes button was.
        Assert.Equal(yes + new Vector3(0, 20), Find("RUSurePopUp").transform.position);
        Click("NoButton");
        Assert.Null(Find("RUSurePopUp"));
        Assert.Equal(" Joined : 2", TextOf("Girl0Score"));
        Click("DeleteButton");
        Click("YesButton");
        Click("YesButton");
        // Two Yes clicks delete the data, and the collection redraws at once, with Girl0 back to
        // ???.
        Assert.Equal("Data Has Been Deleted.", TextOf("NotificationText"));
        Assert.Equal("???", TextOf("Girl0Name"));
        Click("OkButton");
        // With the file at SaveFile gone, the same steps end in the no-data notice instead.
        File.Delete(SaveFile);
        Click("DeleteButton");
        Click("YesButton");
        Click("YesButton");
        Assert.Equal("Sorry, no Data Found.", TextOf("NotificationText"));
    }

    [Fact]
    public void CommandsRunByTheirPlaceInAllCommands()
    {
        Load(2);
        Wait(0.1f);
        CommandControl control = Find("CommandControl").GetComponent<CommandControl>();
        // These names are made up, so a command can act only through its index in allCommands:
        // here index 3, Ask, shows the second delete question with a Delete label.
        control.allCommands = new[] { "Erase", "GoTo2", "Again", "Ask", "Leave" };
        control.inputCommand = "Ask";
        RUSureNextCaller next = Find("DeleteButton").GetComponent<RUSureNextCaller>();
        // After ActivateCommand, the control's inputCommand reads Leave, the value set on
        // DeleteButton's RUSureNextCaller before IsiNextRUSure ran.
        next.inputCommand = "Leave";
        next.IsiNextRUSure();
        control.ActivateCommand();
        Assert.Equal("All your buddies will be gone. Really delete?", TextOf("QuestionText"));
        Assert.Equal("Delete", TextOf("YesText"));
        Assert.Equal("Leave", control.inputCommand);

        GameObject before = Find("MainPanel");
        // Index 2, Again, reloads scene 2: the old MainPanel is destroyed, so a new CommandControl
        // has to be found below.
        control.inputCommand = "Again";
        control.ActivateCommand();
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(before);
        Wait(0.1f);

        control = Find("CommandControl").GetComponent<CommandControl>();
        // In a two-name list, index 1, Open3, loads scene 3.
        control.allCommands = new[] { "DeleteData", "Open3" };
        control.inputCommand = "Open3";
        control.ActivateCommand();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void PopUpSitsAtItsDefaultPlaceOrAtTheCallersOffsetAndKeepsTextsItIsNotGiven()
    {
        Load(0);
        Wait(0.1f);
        RUSureCaller caller = Find("QuitButton").GetComponent<RUSureCaller>();
        // Moving a caller that has no offset still leaves the pop-up at its default (640, 360).
        caller.transform.position = new Vector3(100, 100);
        Click("QuitButton");
        RUSurePopUp popUp = Find("RUSurePopUp").GetComponent<RUSurePopUp>();
        Assert.Equal(new Vector3(640, 360), popUp.transform.position);
        Click("NoButton");
        // With an offset the pop-up sits at the caller plus that offset: (100, 100) + (5, 20) =
        // (105, 120); the null question keeps the old text, while the new Yes label is applied.
        caller.offset = new Vector3(5, 20);
        caller.questionMessageRUSure = null;
        caller.yesButtonText = "Sure";
        Click("QuitButton");
        Assert.Equal(new Vector3(105, 120), popUp.transform.position);
        Assert.Equal("Quit the game?", TextOf("QuestionText"));
        Assert.Equal("Sure", TextOf("YesText"));
    }

    [Fact]
    public void QuitAsksThenEndsTheProgram()
    {
        bool quit = false;
        // Application.quitting is static, so the handler is removed in finally to keep it from
        // firing in later tests.
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        try
        {
            Load(0);
            Wait(0.1f);
            Click("QuitButton");
            // The first click only asks; quitting is raised only by Yes.
            Assert.False(quit);
            Click("YesButton");
            Assert.True(quit);
        }
        finally { Application.quitting -= onQuit; }
    }
}
