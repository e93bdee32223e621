// The game's scenes and prefabs, built in code as the Unity editor would have laid them out, with
// plain inspector data: short chat lines, blank sprites and named audio clips.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Movers and walls go on this layer. Mask fields receive 1 &lt;&lt; BlockingLayer, which is
    /// 256, so raycasts against the mask hit only this layer.
    /// </summary>
    public const int BlockingLayer = 8;

    /// <summary>
    /// MakePrefabs fills these once; scene builders read them whenever a scene loads. Monster
    /// copies popUpSuccess and popUpFail, so those two must be made before any monster.
    /// </summary>
    public static GameObject gameManagerPrefab, bubblePrefab, popUpSuccess, popUpFail, exitPrefab;
    public static GameObject[] monsterPrefabs;

    /// <summary>Starts the engine afresh, makes the prefabs and registers the four scene builders.</summary>
    public static void Setup()
    {
        Engine.Reset();
        // Prefabs are built before any scene is registered or loaded, because every scene builder
        // reads the static prefab fields.
        Engine.Build(MakePrefabs);
        // These indexes are the ones LoadByIndex buttons use, and the ones Common uses to pick
        // music: 0 menu, 1 game, 2 collection, 3 dialogue.
        Engine.RegisterScene(0, Menu);
        Engine.RegisterScene(1, Game);
        Engine.RegisterScene(2, Collection);
        Engine.RegisterScene(3, Dialogue);
    }

    // ---- helpers ----------------------------------------------------------------------------

    static Sprite Picture(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Clips and sprites carry only a name; nothing else in them is set.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static AudioClip[] Clips(params string[] names) { return Array.ConvertAll(names, Clip); }

    /// <summary>
    /// World objects sit at z 0. The console's board drawing reads their x and y as grid cells.
    /// </summary>
    static GameObject World(string name, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// UI objects always get a RectTransform, which the board drawing skips. With a null parent the
    /// object stays a root. Passing active false hides it from the start.
    /// </summary>
    static GameObject UI(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = UI(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image ImageOf(string name, Transform parent, string sprite)
    {
        Image image = UI(name, parent).AddComponent<Image>();
        image.sprite = Picture(sprite);
        return image;
    }

    /// <summary>A button that plays its click through ButtonDefault (unless clickSound is false), then runs the handler it is wired to.</summary>
    static Button MakeButton(string name, Transform parent, UnityAction onClick, string label = null, bool clickSound = true)
    {
        GameObject go = UI(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<CanvasRenderer>();
        Button button = go.AddComponent<Button>();
        // Buttons built with clickSound false, such as the four arrow buttons, get no
        // ButtonDefault and make no click sound.
        if (clickSound)
        {
            ButtonDefault sound = go.AddComponent<ButtonDefault>();
            sound.clickSound = Clip("click");
            button.onClick.AddListener(sound.DefButtonOnClick);
        }
        if (onClick != null) button.onClick.AddListener(onClick);
        // The label child is named after the button plus "Text", which is the name the console's
        // show command prints.
        if (label != null) Label(name + "Text", go.transform, label);
        return button;
    }

    static Animator AnimatorOn(GameObject go, float clipLength = 0f)
    {
        Animator animator = go.AddComponent<Animator>();
        // An animator gets a clip only when a positive length is passed. Only the pop-up prefabs
        // do this, with a length of 1.
        if (clipLength > 0) animator.currentClip = new AnimationClip { name = go.name + " clip", length = clipLength };
        return animator;
    }

    /// <summary>The SoundManager playing the scene's music, AdMobManager, canvas and LoadingPanel that every scene holds.</summary>
    static Transform Common(int scene)
    {
        // Three AudioSources on one object are handed out in order as the voice, effects and music
        // sources.
        GameObject sound = World("SoundManager");
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.voiceSound = sound.AddComponent<AudioSource>();
        soundManager.efxSource = sound.AddComponent<AudioSource>();
        soundManager.musicSource = sound.AddComponent<AudioSource>();
        // The music array is indexed by scene number, so it must keep one entry for each of scenes
        // 0 to 3, in that order.
        soundManager.musicScene = Clips("menu music", "game music", "collection music", "dialogue music");
        soundManager.girlSound = Clips("girl giggle", "girl hello");
        soundManager.girlAttackSound = Clips("girl attack");
        soundManager.girlHurtSound = Clips("girl hurt");
        soundManager.boyVoice = Clips("boy yeah", "boy next");
        soundManager.boyAttackSound = Clips("boy attack");
        soundManager.boyHurtSound = Clips("boy hurt");
        soundManager.startVoice = Clips("boy lets go", "boy here we go");
        soundManager.musicSource.clip = soundManager.musicScene[scene];
        soundManager.musicSource.Play();
        // The ad manager receives a single input command, Load0, one of the command names that
        // CommandControl holds.
        World("AdMobManager").AddComponent<AdMobManager>().inputForAd = new[] { "Load0" };
        Transform canvas = UI("Canvas", null).transform;
        // Every scene starts with an active LoadingPanel showing "Loading..." under its canvas.
        Label("LoadingText", UI("LoadingPanel", canvas).transform, "Loading...");
        return canvas;
    }

    /// <summary>
    /// Every scene passes the same five command names. A LoadSceneOnClick is placed on the same
    /// object as the CommandControl.
    /// </summary>
    static CommandControl Commands(params string[] allCommands)
    {
        GameObject go = World("CommandControl");
        CommandControl control = go.AddComponent<CommandControl>();
        control.allCommands = allCommands;
        go.AddComponent<LoadSceneOnClick>();
        return control;
    }

    /// <summary>The confirm pop-up: question, Yes closing it and running CommandControl's command, No hiding it.</summary>
    static RUSurePopUp PopUp(string name, Transform canvas, CommandControl control, bool active = false)
    {
        // The pop-up sits at (640, 360). Its Yes button is offset by (-80, -60) from that point.
        // It starts hidden unless active is true.
        GameObject go = UI(name, canvas, active);
        go.transform.position = new Vector3(640f, 360f, 0f);
        RUSurePopUp popUp = go.AddComponent<RUSurePopUp>();
        popUp.questionMessageText = Label("QuestionText", go.transform, "Are you sure?");
        RUSureYesButton yes = null;
        // The first listener hides the pop-up, and the next one runs RUSureYesOnClick. The
        // variable yes is still null here. The lambda reads it only when clicked, and it is
        // assigned a few lines later, before any click can happen.
        Button yesButton = MakeButton("YesButton", go.transform, () => go.SetActive(false));
        yesButton.transform.position = go.transform.position + new Vector3(-80f, -60f, 0f);
        yesButton.onClick.AddListener(() => yes.RUSureYesOnClick());
        yes = yesButton.gameObject.AddComponent<RUSureYesButton>();
        yes.commandControlscript = control;
        popUp.yesTextButton = Label("YesText", yesButton.transform, "Yes");
        NoButton no = null;
        // Same late binding as Yes: no is assigned just after the button exists, and the lambda
        // reads it only on click.
        Button noButton = MakeButton("NoButton", go.transform, () => no.NoButtonOnClick());
        no = noButton.gameObject.AddComponent<NoButton>();
        no.hidePanel = go;
        popUp.noTextButton = Label("NoText", noButton.transform, "No");
        go.AddComponent<SoundWhenEnable>().thisSound = Clip("pop-up");
        go.AddComponent<BringToFront>();
        return popUp;
    }

    /// <summary>A button that runs first (if any), then asks through the pop-up before CommandControl runs inputCommand.</summary>
    static RUSureCaller AskingButton(string name, Transform parent, RUSurePopUp popUp, CommandControl control,
        string question, string command, string label, UnityAction first = null)
    {
        RUSureCaller caller = null;
        // The optional first action runs before the pop-up is asked to open. Only the collection's
        // Delete button passes one.
        Button button = MakeButton(name, parent, () => { if (first != null) first(); caller.RUSurePopUpOnClick(); }, label);
        // caller is captured by the lambda above and filled here, before any click can reach it.
        caller = button.gameObject.AddComponent<RUSureCaller>();
        caller.rUSurePopUpscript = popUp;
        caller.commandControlscript = control;
        caller.questionMessageRUSure = question;
        caller.yesButtonText = "Yes";
        caller.noButtonText = "No";
        caller.inputCommand = command;
        return caller;
    }

    // ---- prefabs ----------------------------------------------------------------------------

    static GameObject Prefab(GameObject root)
    {
        // Every prefab root passes through here, so Engine.MarkPrefab sees it before it is
        // returned.
        Engine.MarkPrefab(root);
        return root;
    }

    static GameObject PopUpPrefab(string name)
    {
        GameObject go = UI(name, null);
        // Each pop-up prefab holds a PopUpText whose text goes to a child label named PopUp, plus
        // an animator with a one-second clip.
        go.AddComponent<PopUpText>().popUpText = Label("PopUp", go.transform);
        AnimatorOn(go, 1f);
        go.AddComponent<PopUpTextController>();
        return Prefab(go);
    }

    /// <summary>
    /// A collider is added only when asked. Exit, Food and Soda get trigger colliders, which report
    /// overlaps instead of blocking movement.
    /// </summary>
    static GameObject Tile(string name, int layer, bool collider, bool trigger = false, string tag = "Untagged")
    {
        GameObject go = World(name);
        go.layer = layer;
        go.tag = tag;
        if (collider) go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return Prefab(go);
    }

    /// <summary>A grid mover: tagged, on the blocking layer, with a box, a body and an animator.</summary>
    static GameObject Mover(string name, string tag)
    {
        GameObject go = World(name);
        go.tag = tag;
        // Movers sit on the blocking layer, so masks built from 1 << BlockingLayer include them as
        // well as walls.
        go.layer = BlockingLayer;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>();
        AnimatorOn(go);
        return go;
    }

    static GameObject Monster(int number, string name, string direction, int weight, int foodPlus, int damage)
    {
        GameObject go = Mover(name, "Enemy");
        Enemy enemy = go.AddComponent<Enemy>();
        enemy.noMonster = number;
        enemy.enemyName = name;
        enemy.moveDirection = direction;
        enemy.weight = weight;
        enemy.foodPlus = foodPlus;
        enemy.playerDamage = damage;
        // The score grows with the number: monster 0 gives 10 and monster 5 gives 60.
        enemy.enemyScore = 10 * (number + 1);
        enemy.eatingTime = 3;
        enemy.talkingInterval = 12f;
        enemy.hurtChance = 0.8f;
        enemy.hypnotizeChance = 0.7f;
        enemy.catchChance = 0.5f;
        enemy.enemyTextChat = new[] { "Trick or treat!", "Got any candies?" };
        enemy.petFollowingChat = new[] { "Wait for me!", "Where are we going?" };
        enemy.attackChat = new[] { "Give me your candies!", "Boo!" };
        enemy.damagedChat = new[] { "Ouch!", "No fair!" };
        enemy.petAttackChat = new[] { "Leave him alone!", "Take that!" };
        enemy.petDamagedChat = new[] { "Help me!", "It hurts!" };
        enemy.enemyAttack1 = Clip(name + " attack 1");
        enemy.enemyAttack2 = Clip(name + " attack 2");
        enemy.chopSound1 = Clip("chop 1");
        enemy.chopSound2 = Clip("chop 2");
        enemy.closeUpSprite = Picture(name + " close-up");
        enemy.dmgSprite = Picture(name + " hurt");
        enemy.catchSuccess = new[] { popUpSuccess };
        enemy.catchFail = new[] { popUpFail };
        // This mask has only bit 8 set, a value of 256.
        enemy.blockingLayer = 1 << BlockingLayer;
        return Prefab(go);
    }

    static void MakePrefabs()
    {
        // The pop-ups are made first because every Monster call below copies popUpSuccess and
        // popUpFail.
        popUpSuccess = PopUpPrefab("PopUpSuccess");
        popUpFail = PopUpPrefab("PopUpFail");
        GameObject bubble = UI("BubbleChat", null);
        bubble.AddComponent<HoveringTextController>();
        bubble.AddComponent<Talking>().outputText = Label("BubbleText", bubble.transform);
        bubblePrefab = Prefab(bubble);
        // Name and exit labels become root prefabs with hovering controllers. Both are kept only
        // through board.hoveringTextArray.
        Text nameLabel = Label("NameLabel", null);
        nameLabel.gameObject.AddComponent<HoveringTextController>();
        Prefab(nameLabel.gameObject);
        Text exitLabel = Label("ExitLabel", null);
        exitLabel.gameObject.AddComponent<HoveringTextController>();
        Prefab(exitLabel.gameObject);
        // The exit is a trigger tile on layer 0 tagged Exit; the board drawing prints it as 'X'.
        exitPrefab = Tile("Exit", 0, true, true, "Exit");
        // Each array index equals the number passed to Monster. The board's enemy and rare lists,
        // and the collection's allGirls, all rely on this order.
        monsterPrefabs = new[]
        {
            Monster(0, "Pumpkin Girl", "keplayer", 0, 20, 5),
            Monster(1, "Witch Girl", "keplayer", 1, 30, 10),
            Monster(2, "Ghost Girl", "dariplayer", 0, 15, 3),
            Monster(3, "Vampire Girl", "keplayer", 0, 40, 8),
            Monster(4, "Mummy Girl", "keplayer", 1, 50, 12),
            Monster(5, "Devil Girl", "keplayer", 0, 80, 15),
        };

        GameObject manager = World("GameManager");
        GameManager gm = manager.AddComponent<GameManager>();
        gm.gameOverSound = Clip("game over voice");
        gm.gameOverMusic = Clip("game over music");
        gm.currentNoMonsCaught = new int[12];
        BoardManager board = manager.AddComponent<BoardManager>();
        board.columns = 10;
        board.row = 8;
        board.wallCount = new BoardManager.Count(3, 7);
        board.foodCount = new BoardManager.Count(2, 5);
        board.exit = exitPrefab;
        // Each of these three arrays has three entries; the rare list holds monsters 3, 4 and 5.
        board.rareLevel = new[] { 2, 5, 8 };
        board.rareMonster = new[] { monsterPrefabs[3], monsterPrefabs[4], monsterPrefabs[5] };
        board.chanceAppear = new[] { 0.5f, 0.5f, 0.5f };
        // The floor has no collider, and copies named from it print '.' on the board.
        board.floorTiles = new[] { Tile("Floor", 0, false) };
        // Wall and Rock block and print '#'; so do the eight outer wall prefabs.
        board.wallTiles = new[] { Tile("Wall", BlockingLayer, true), Tile("Rock", BlockingLayer, true) };
        board.foodTiles = new[] { Tile("Food", 0, true, true, "Food"), Tile("Soda", 0, true, true, "Soda") };
        board.enemyTiles = new[] { monsterPrefabs[0], monsterPrefabs[1], monsterPrefabs[2] };
        board.allMonsters = monsterPrefabs;
        board.outerWallTiles = new GameObject[8];
        // The prefabs are named OuterWall0 to OuterWall7.
        for (int i = 0; i < 8; i++) board.outerWallTiles[i] = Tile("OuterWall" + i, BlockingLayer, true);
        board.hoveringTextArray = new[] { nameLabel, exitLabel };
        board.bubbleChat = bubblePrefab;
        // GameControl and DataControlPI live on the same GameManager object, and
        // gm.gameControlscript points at that same GameControl.
        gm.gameControlscript = manager.AddComponent<GameControl>();
        manager.AddComponent<DataControlPI>();
        gameManagerPrefab = Prefab(manager);
    }

    // ---- scene 1: the game --------------------------------------------------------------------

    public static void Game()
    {
        // Common(1) starts the game music and adds the shared sound, ad and canvas objects.
        Transform canvas = Common(1);
        CommandControl control = Commands("DeleteData", "Load0", "Restart", "NextRUSure", "Quit");
        // The Loader in scene 1 holds the GameManager prefab, not a live copy.
        World("Loader").AddComponent<Loader>().gameManager = gameManagerPrefab;

        GameObject ui = UI("UIText", canvas);
        ui.AddComponent<CanvasGroup>();
        ui.AddComponent<UITextController>();

        GameObject panel = UI("UIPanel", canvas);
        GameObject playerObject = Mover("Player", "Player");
        Player player = playerObject.AddComponent<Player>();
        player.PlayerName = "Boy";
        player.playerCloseUpSprite = Picture("boy close-up");
        player.attackChat = new[] { "Take this candy ball!", "Here it comes!" };
        player.invChat = new[] { "Look into the ball...", "You feel sleepy..." };
        player.damagedChat = new[] { "Ouch, my candies!", "Hey, stop it!" };
        // The four direction buttons have no handler and no click sound; they are only handed to
        // the Player.
        player.upButton = MakeButton("UpButton", panel.transform, null, null, false);
        player.downButton = MakeButton("DownButton", panel.transform, null, null, false);
        player.leftButton = MakeButton("LeftButton", panel.transform, null, null, false);
        player.rightButton = MakeButton("RightButton", panel.transform, null, null, false);
        player.foodText = Label("CandyText", panel.transform, "Candies:");
        player.moveSound1 = Clip("step 1");
        player.moveSound2 = Clip("step 2");
        player.eatSound1 = Clip("eat 1");
        player.eatSound2 = Clip("eat 2");
        player.drinkSound1 = Clip("drink 1");
        player.drinkSound2 = Clip("drink 2");
        player.catchSuccess = new[] { popUpSuccess };
        player.catchFail = new[] { popUpFail };
        player.blockingLayer = 1 << BlockingLayer;

        GameObject cameraObject = World("Main Camera");
        cameraObject.tag = "MainCamera";
        // The camera is tagged MainCamera, uses an orthographic size of 2.5, and its controller
        // follows the Player object.
        cameraObject.AddComponent<Camera>().orthographicSize = 2.5f;
        cameraObject.AddComponent<CameraController>().player = playerObject;

        ChangeBallOnClick ball = null;
        // Same late binding: ball is set on the next line, and the lambda reads it only when
        // clicked.
        Button ballButton = MakeButton("BallButton", panel.transform, () => ball.ChangeBall());
        ball = ballButton.gameObject.AddComponent<ChangeBallOnClick>();
        ball.buttonImage1 = Picture("candy ball");
        ball.buttonImage2 = Picture("hypnotise ball");
        ball.buttonText = Label("BallText", ballButton.transform);

        // The pet panel starts hidden. PetButton is given the panel, its image and the three
        // buttons inside it.
        GameObject petPanel = UI("PetPanel", panel.transform, false);
        Image petImage = ImageOf("PetPanelImage", petPanel.transform, "no pet");
        PetPanelImage petPanelImage = petImage.gameObject.AddComponent<PetPanelImage>();
        petPanelImage.petPanelImageSprite = petImage;
        NextImageOnClick next = null, previous = null;
        // Next passes true and Prev passes false to CariNextImage. Both work on the same pet
        // image.
        Button nextButton = MakeButton("NextButton", petPanel.transform, () => next.CariNextImage(true), ">");
        next = nextButton.gameObject.AddComponent<NextImageOnClick>();
        next.petPanelImage = petImage;
        Button prevButton = MakeButton("PrevButton", petPanel.transform, () => previous.CariNextImage(false), "<");
        previous = prevButton.gameObject.AddComponent<NextImageOnClick>();
        previous.petPanelImage = petImage;
        ChangePet changePet = null;
        Button changeButton = MakeButton("ChangePetButton", petPanel.transform, () => changePet.ChangeEquippedPet(), "Change");
        changePet = changeButton.gameObject.AddComponent<ChangePet>();
        changePet.petPanelImageObj = petImage.gameObject;
        PetButton pets = null;
        Button petButton = MakeButton("PetButton", panel.transform, () => pets.PetButtonOnClick(), "Pets");
        pets = petButton.gameObject.AddComponent<PetButton>();
        pets.petPanel = petPanel;
        pets.petPanelImage = petImage;
        pets.noPetSprite = Picture("no pet");
        pets.nextButton = nextButton;
        pets.prevButton = prevButton;
        pets.changePetButton = changeButton;

        GameObject turn = UI("TextTurn", panel.transform);
        TextTurn textTurn = turn.AddComponent<TextTurn>();
        textTurn.textBackground = turn.AddComponent<Image>();
        textTurn.textTurn = Label("TurnText", turn.transform);

        GameObject arrow = UI("LoveArrow", panel.transform);
        arrow.AddComponent<LoveArrow>().loveArrow = arrow;

        GameObject levelImage = UI("LevelImage", canvas);
        levelImage.AddComponent<Image>();
        Label("LevelText", levelImage.transform);

        GameObject battle = UI("BattlePanel", canvas);
        BattlePanel battlePanel = battle.AddComponent<BattlePanel>();
        battlePanel.playerGame = player;
        battlePanel.playerImage = ImageOf("PlayerBattleImage", battle.transform, "boy close-up");
        battlePanel.playerBattleAnimator = AnimatorOn(battlePanel.playerImage.gameObject);
        battlePanel.enemyImage = ImageOf("EnemyBattleImage", battle.transform, "");
        battlePanel.enemyBattleAnimator = AnimatorOn(battlePanel.enemyImage.gameObject);
        battlePanel.petImage = ImageOf("PetBattleImage", battle.transform, "");
        battlePanel.petBattleAnimator = AnimatorOn(battlePanel.petImage.gameObject);
        battlePanel.petImageObject = battlePanel.petImage.gameObject;
        battlePanel.playerBubbleChatPanel = BattleBubble("PlayerChat", battle.transform);
        battlePanel.enemyBubbleChatPanel = BattleBubble("EnemyChat", battle.transform);
        battlePanel.petBubbleChatPanel = BattleBubble("PetChat", battle.transform);

        GameObject score = UI("ScorePanel", canvas);
        ScorePanel scorePanel = score.AddComponent<ScorePanel>();
        scorePanel.gotNoGirlsStatusText = Label("ScoreStatusText", score.transform);
        // There are six caught-girl panels, one for each monster prefab.
        scorePanel.caughtGirlPanel = new GameObject[6];
        for (int i = 0; i < 6; i++) scorePanel.caughtGirlPanel[i] = GirlPanel("CaughtGirl" + i, score.transform).gameObject;

        LoadSceneOnClick retry = null;
        // Retry reloads scene 1, the game.
        Button retryButton = MakeButton("RetryButton", canvas, () => retry.LoadByIndex(1), "Retry");
        retry = retryButton.gameObject.AddComponent<LoadSceneOnClick>();

        // Unlike the menu and collection pop-ups, this one is built already active.
        RUSurePopUp exitPopUp = PopUp("AreUSureExitPanel", canvas, control, true);
        NoButton openOptions = null, closeOptions = null, openTutorial = null;
        // The Options button hides itself and shows the options panel. Close, built below, swaps
        // them back.
        Button optionButton = MakeButton("OptionButton", canvas, () => openOptions.NoButtonOnClick(), "Options");
        GameObject options = UI("OptionPanel", canvas, false);
        options.AddComponent<OptionPanel>().optButton = optionButton.gameObject;
        openOptions = optionButton.gameObject.AddComponent<NoButton>();
        openOptions.showPanel = options;
        openOptions.hidePanel = optionButton.gameObject;
        // Restart and Menu share the exit pop-up and hand it the commands Restart and Load0.
        AskingButton("RestartButton", options.transform, exitPopUp, control, "Restart this world?", "Restart", "Restart");
        AskingButton("MenuButton", options.transform, exitPopUp, control, "Back to the menu?", "Load0", "Menu");
        closeOptions = MakeButton("CloseOptionButton", options.transform, () => closeOptions.NoButtonOnClick(), "Close")
            .gameObject.AddComponent<NoButton>();
        closeOptions.showPanel = optionButton.gameObject;
        closeOptions.hidePanel = options;

        GameObject tutorial = UI("TutorialPanel", canvas, false);
        TutorialPanel tutorialPanel = tutorial.AddComponent<TutorialPanel>();
        tutorialPanel.optButton = optionButton.gameObject;
        tutorialPanel.tutoPhotos = new[] { Picture("tutorial move"), Picture("tutorial battle"), Picture("tutorial pets") };
        tutorialPanel.showPhoto = ImageOf("TutorialImage", tutorial.transform, "");
        // The method group NextTutoPhoto is wired directly, with no captured variable.
        MakeButton("NextTutorialButton", tutorial.transform, tutorialPanel.NextTutoPhoto, "Next");
        // Opening the tutorial shows its panel and hides the options panel.
        openTutorial = MakeButton("TutorialButton", options.transform, () => openTutorial.NoButtonOnClick(), "Tutorial")
            .gameObject.AddComponent<NoButton>();
        openTutorial.showPanel = tutorial;
        openTutorial.hidePanel = options;
    }

    static GameObject BattleBubble(string name, Transform parent)
    {
        GameObject go = UI(name, parent);
        // Each battle bubble's Talking component writes into a child label named after the bubble.
        go.AddComponent<Talking>().outputText = Label(name + "Text", go.transform);
        return go;
    }

    static CaughtGirlPanel GirlPanel(string name, Transform parent)
    {
        GameObject go = UI(name, parent);
        CaughtGirlPanel girl = go.AddComponent<CaughtGirlPanel>();
        girl.girlImage = ImageOf(name + "Image", go.transform, "");
        // Every girl panel gets an image, a new badge, a name text and a score text.
        girl.girlNewImage = ImageOf(name + "New", go.transform, "new badge");
        girl.girlNameText = Label(name + "Name", go.transform);
        girl.girlScoreText = Label(name + "Score", go.transform);
        return girl;
    }

    // ---- scene 0: the menu ---------------------------------------------------------------------

    public static void Menu()
    {
        // Common(0) starts the menu music.
        Transform canvas = Common(0);
        CommandControl control = Commands("DeleteData", "Load0", "Restart", "NextRUSure", "Quit");
        RUSurePopUp popUp = PopUp("RUSurePopUp", canvas, control);

        // The menu walker starts at (-6, -2) and is given a target at (0, -2), on the same row.
        GameObject boy = World("PlayerStartMenu", -6f, -2f);
        boy.AddComponent<Rigidbody2D>();
        AnimatorOn(boy);
        PlayerStartMenu walker = boy.AddComponent<PlayerStartMenu>();
        walker.moveTime = 0.5f;
        walker.targetPost = new Vector3(0f, -2f, 0f);

        // The title fades in to full alpha, with the display and fade times both set to 1.
        Image title = ImageOf("Title", canvas, "title");
        FadeIn fade = title.gameObject.AddComponent<FadeIn>();
        fade.fadeIn = true;
        fade.lastAlpha = 1f;
        fade.displayTime = 1f;
        fade.fadeTime = 1f;
        fade.displayPanel = title;

        GameObject buttons = UI("MenuButtons", canvas);
        buttons.AddComponent<Rigidbody2D>();
        MoveUI slide = buttons.AddComponent<MoveUI>();
        slide.subjectGerak = buttons;
        // The button group gets a target position of (640, -400), which Gerakkan receives on Play.
        slide.targetPost = new Vector3(640f, -400f, 0f);
        LoadSceneOnClick play = null;
        // Play's listeners run in the order added: click sound, hide the title, slide the buttons,
        // then load scene 3, the opening dialogue.
        Button playButton = MakeButton("PlayButton", buttons.transform, null);
        MakeInvisOnClick invisible = playButton.gameObject.AddComponent<MakeInvisOnClick>();
        invisible.pictureToGone = title;
        playButton.onClick.AddListener(invisible.MakeInvis);
        playButton.onClick.AddListener(slide.Gerakkan);
        playButton.onClick.AddListener(() => play.LoadByIndex(3));
        play = playButton.gameObject.AddComponent<LoadSceneOnClick>();
        FillTextButton fill = playButton.gameObject.AddComponent<FillTextButton>();
        fill.thisButtonText = Label("PlayButtonText", playButton.transform);
        fill.displayText = "Play";
        HoveringTextForUIControl hint = Label("PlayHint", buttons.transform, "Tap to start").gameObject.AddComponent<HoveringTextForUIControl>();
        hint.followedObject = playButton.gameObject;

        LoadSceneOnClick toCollection = null;
        // Collection loads scene 2.
        Button collection = MakeButton("CollectionButton", buttons.transform, () => toCollection.LoadByIndex(2), "Collection");
        collection.gameObject.AddComponent<CollectionButton>();
        toCollection = collection.gameObject.AddComponent<LoadSceneOnClick>();
        // Quit opens the menu pop-up and hands it the Quit command.
        AskingButton("QuitButton", buttons.transform, popUp, control, "Quit the game?", "Quit", "Quit");

        QuestionButton question = null;
        Button questionButton = MakeButton("QuestionButton", canvas, () => question.QuestionButtonOnClick(), "?");
        question = questionButton.gameObject.AddComponent<QuestionButton>();
        question.questionPanel = UI("QuestionPanel", canvas, false);
        Label("HelpText", question.questionPanel.transform, "Walk to the exit, keep your candies,\nand make new buddies!");
        NoButton close = null;
        close = MakeButton("NoButton", question.questionPanel.transform, () => close.NoButtonOnClick(), "Close")
            .gameObject.AddComponent<NoButton>();
        // Close hides the help panel and shows the question button again.
        close.hidePanel = question.questionPanel;
        close.showPanel = questionButton.gameObject;

        // The EventSystem gets a SelectOnInput that points at the Play button.
        GameObject events = World("EventSystem");
        EventSystem eventSystem = events.AddComponent<EventSystem>();
        SelectOnInput select = events.AddComponent<SelectOnInput>();
        select.eventSystem = eventSystem;
        select.selectedObject = playButton.gameObject;
    }

    // ---- scene 2: the collection ---------------------------------------------------------------

    public static void Collection()
    {
        Transform canvas = Common(2);
        CommandControl control = Commands("DeleteData", "Load0", "Restart", "NextRUSure", "Quit");
        RUSurePopUp popUp = PopUp("RUSurePopUp", canvas, control);
        // The collection scene makes its own GameControl on a separate object rather than using
        // the GameManager prefab.
        GameControl data = World("CollectionDataControl").AddComponent<GameControl>();

        GameObject main = UI("MainPanel", canvas);
        CollectionMainPanel mainPanel = main.AddComponent<CollectionMainPanel>();
        mainPanel.gameControlscript = data;
        // Girls are read in monsterPrefabs order, so girl i comes from monster number i.
        mainPanel.allGirls = Array.ConvertAll(monsterPrefabs, m => m.GetComponent<Enemy>());
        mainPanel.girlPanel = new GameObject[8];
        for (int i = 0; i < 8; i++) mainPanel.girlPanel[i] = GirlPanel("Girl" + i, main.transform).gameObject;

        GameObject notification = UI("NotificationPanel", canvas, false);
        NotificationPanel notice = notification.AddComponent<NotificationPanel>();
        notice.notifText = Label("NotificationText", notification.transform);
        NoButton ok = null;
        ok = MakeButton("OkButton", notification.transform, () => ok.NoButtonOnClick(), "OK").gameObject.AddComponent<NoButton>();
        ok.hidePanel = notification;

        // DeleteFile and a second RUSureCaller sit on the CommandControl object, next to the
        // commands.
        control.gameObject.AddComponent<DeleteFile>().notificationPanelscript = notice;
        RUSureCaller next = control.gameObject.AddComponent<RUSureCaller>();
        next.rUSurePopUpscript = popUp;
        next.commandControlscript = control;
        // yesTextButton is the YesText label, so its parent is the pop-up's YesButton object.
        control.motherYesPost = popUp.yesTextButton.transform.parent.gameObject;
        RUSureNextCaller nextCaller = null;
        // A click first runs IsiNextRUSure, then opens the pop-up with the command NextRUSure.
        // nextCaller carries a second question, its Yes and No labels, and the DeleteData command.
        RUSureCaller delete = AskingButton("DeleteButton", canvas, popUp, control, "Delete your saved data?", "NextRUSure",
            "Delete Data", () => nextCaller.IsiNextRUSure());
        nextCaller = delete.gameObject.AddComponent<RUSureNextCaller>();
        nextCaller.commandControl = control.gameObject;
        nextCaller.QMessage = "All your buddies will be gone. Really delete?";
        nextCaller.yesMessage = "Delete";
        nextCaller.noMessage = "Keep";
        nextCaller.inputCommand = "DeleteData";
        LoadSceneOnClick back = null;
        // Back loads scene 0, the menu.
        back = MakeButton("BackButton", canvas, () => back.LoadByIndex(0), "Back").gameObject.AddComponent<LoadSceneOnClick>();
    }

    // ---- scene 3: the opening dialogue ---------------------------------------------------------

    public static void Dialogue()
    {
        Transform canvas = Common(3);
        // This scene's CommandControl is built but not kept in a variable.
        Commands("DeleteData", "Load0", "Restart", "NextRUSure", "Quit");
        DialogueManager manager = World("DialogueManager").AddComponent<DialogueManager>();

        // The dialogue panel starts hidden. Clicking the panel itself or its ">" button both call
        // DialogueOnClick.
        GameObject panel = UI("DialoguePanel", canvas, false);
        DialogueTrigger trigger = panel.AddComponent<DialogueTrigger>();
        panel.AddComponent<CanvasRenderer>();
        panel.AddComponent<Button>().onClick.AddListener(trigger.DialogueOnClick);
        trigger.animator = AnimatorOn(panel);
        trigger.dialogueTalkerPhoto = ImageOf("TalkerPhoto", panel.transform, "");
        trigger.dialogueTalkerName = Label("TalkerName", panel.transform);
        trigger.dialogueText = Label("DialogueText", panel.transform);
        trigger.nextChat = MakeButton("NextChatButton", panel.transform, trigger.DialogueOnClick, ">").gameObject;
        trigger.mainDialoguePanel = panel;
        // The trigger starts with a Dialogue holding one sentence slot that is left null.
        trigger.dialogue = new global::Dialogue { sentences = new string[1] };

        manager.sourceDialogue = new[]
        {
            new global::Dialogue
            {
                // Four sentences and three photos. noEndSentence holds 4, the sentence count, and
                // the two photo-change arrays have three entries each.
                name = "Loyal Slave",
                sentences = new[] { "Master, wake up! It is Halloween night.", "The monster girls are out looking for candies.",
                    "Bring your candy balls, and maybe some of them will join you.", "Good luck, Master!" },
                talkerPhotos = new[] { Picture("slave calm"), Picture("slave worried"), Picture("slave smiling") },
                nosSentenceChangePhoto = new[] { 0, 1, 3 },
                nosChangePhoto = new[] { 0, 1, 2 },
                noEndSentence = new[] { 4 },
                dialogueTriggerscript = trigger,
            },
            new global::Dialogue
            {
                // Three sentences and one photo, with noEndSentence holding 3, the sentence count.
                name = "Diana",
                sentences = new[] { "Hi there.", "Do you have candies?", "Then let us play!" },
                talkerPhotos = new[] { Picture("diana") },
                nosSentenceChangePhoto = new[] { 0 },
                nosChangePhoto = new[] { 0 },
                noEndSentence = new[] { 3 },
                dialogueTriggerscript = trigger,
            },
        };

        // The tester and the trigger point at each other, and the tester also holds the panel.
        DialogueTester tester = World("DialogueTester").AddComponent<DialogueTester>();
        tester.dialogueTriggerscript = trigger;
        tester.dialoguePanel = panel;
        tester.openingSFX = Clip("opening");
        trigger.dialogueTesterscript = tester;
        LoadSceneOnClick play = null, exit = null;
        Button playButton = MakeButton("PlayButton", canvas, () => play.LoadByIndex(1), "Play");
        play = playButton.gameObject.AddComponent<LoadSceneOnClick>();
        // Both buttons start hidden and are handed to the tester. Play goes to scene 1 and Menu to
        // scene 0.
        playButton.gameObject.SetActive(false);
        tester.playButton = playButton.gameObject;
        Button exitButton = MakeButton("ExitButton", canvas, () => exit.LoadByIndex(0), "Menu");
        exit = exitButton.gameObject.AddComponent<LoadSceneOnClick>();
        exitButton.gameObject.SetActive(false);
        tester.exitButton = exitButton.gameObject;
    }
}
