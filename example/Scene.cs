/*
 * Builds the game's object tree in code. Build creates an inactive root named "Scene" and adds
 * service, manager, board, tutorial, cloud, particle, camera and UI objects under it. Their
 * serialized fields are filled by reflection through Set, and the root is activated last, so
 * components wake with their fields already set. Add and Add<T> create children under a parent,
 * and AddButton wires a Button's click to a UIController handler. Placeholders,
 * BuildBoosterHandler and BuildSound fill sprite and clip fields with named blank assets. The
 * returned Scene keeps the root, UI controller, board, cells and info panel for callers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's Unity scene would hold, under an inactive root: every script
/// with its serialized fields set as the inspector would, placeholder sprites and clips, and the
/// buttons wired to UIController. The root is activated last.
/// </summary>
public class Scene
{
    public GameObject Root;
    public UIController UI;
    public BoardManager Board;
    /// <summary>
    /// Filled by BuildBoard in cell order "0" to "24". BoardManager receives its own copy of this
    /// list.
    /// </summary>
    public List<BoardCellController> Cells = new List<BoardCellController>();
    public InfoPanel InfoPanel;
    public AnimationListener AnimationListener = new AnimationListener();

    /// <summary>
    /// Names of the sound-effect clips BuildSound creates, in the order they go into SoundManager's
    /// sfxClips.
    /// </summary>
    private static readonly string[] SfxNames = { "Transition_To_Board", "Play_Top", "Button_Tap", "Back_To_Main_Menu", "Panel_Closed", "Particles_Flying_Towards_Pinwheel" };

    /// <summary>
    /// Passing true also searches inactive objects, so panels built inactive can be found. Returns
    /// the first match of the hierarchy search.
    /// </summary>
    public T Get<T>() where T : Component
    {
        return Root.GetComponentInChildren<T>(true);
    }

    public static Scene Build()
    {
        Scene scene = new Scene();
        scene.Root = new GameObject("Scene");
        // The root goes inactive before anything is added. Nothing under it runs Awake or OnEnable
        // while its fields are still unset.
        scene.Root.SetActive(false);
        Transform root = scene.Root.transform;

        GameObject services = Add(root, "Services");
        services.AddComponent<AdController>();
        services.AddComponent<AnalyticsController>();
        services.AddComponent<PlayServicesManager>();
        services.AddComponent<FacebookHandler>();

        GameObject managers = Add(root, "Managers");
        managers.AddComponent<TimerUtility>();
        managers.AddComponent<LayerOrderController>();
        managers.AddComponent<TurnManager>();
        managers.AddComponent<ParticleFlowFactory>();
        managers.AddComponent<ObjectPool>();
        // Every public Sprite field of each handler gets a blank sprite named after the field.
        Placeholders(managers.AddComponent<SpriteHandler>());
        Placeholders(managers.AddComponent<WindSpritesHandler>());
        BuildBoosterHandler(managers.AddComponent<BoosterHandler>());
        // The prefab object stays outside the tree and inactive; only the handler's field refers
        // to it.
        managers.AddComponent<PrefabHandler>().piecePrefab = BuildPiecePrefab();
        Set(managers.AddComponent<LocalNotificationsManager>(), "textasset", Resources.Load<TextAsset>("Notifications"));
        BuildSound(managers);
        Set(managers.AddComponent<LeafController>(), "leaves", new[] { Add<ParticleSystem>(managers.transform, "Leaves"), Add<ParticleSystem>(managers.transform, "FallingLeaves") });

        scene.Board = BuildBoard(root, scene.Cells);
        BuildTutorialItems(root);

        GameObject cloud = Add(root, "Cloud");
        cloud.transform.localPosition = new Vector3(4f, 3f, 0f);
        CloudAnimator cloudAnimator = cloud.AddComponent<CloudAnimator>();
        Set(cloudAnimator, "velocity", 0.5f);
        Set(cloudAnimator, "Right", true);

        BuildParticleItem(root);

        // The camera starts at (-8,0,-10), which becomes menuPosition. Moving to gamePosition
        // (0,0,-10) slides it 8 units along x.
        Transform mainCamera = Add(root, "Main Camera").transform;
        mainCamera.localPosition = new Vector3(-8f, 0f, -10f);
        CameraController cameraController = mainCamera.gameObject.AddComponent<CameraController>();
        Set(cameraController, "menuPosition", mainCamera.localPosition);
        Set(cameraController, "gamePosition", new Vector3(0f, 0f, -10f));
        Set(cameraController, "moveEaseType", Prime31.ZestKit.EaseType.SineInOut);
        // MainQuad starts inactive and is handed to UIController below.
        GameObject mainQuad = Add(root, "MainQuad", false);
        scene.UI = BuildUI(root, scene, mainCamera, mainQuad);

        // Activation wakes every active descendant. Objects created inactive, such as GamePanel
        // and PausePanel, stay asleep until shown.
        scene.Root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// Creates the Canvas with its UIController and every panel, and sets UIController's fields
    /// last, once all panels exist. The menu panels start active; the game, pause, settings and
    /// game-over panels start inactive.
    /// </summary>
    private static UIController BuildUI(Transform root, Scene scene, Transform mainCamera, GameObject mainQuad)
    {
        GameObject canvas = Add(root, "Canvas", true, typeof(RectTransform));
        UIController ui = canvas.AddComponent<UIController>();

        GameObject backgroundGame = Add(canvas.transform, "BackgroundGame");
        GameObject backgroundMenu = Add(canvas.transform, "BackgroundMenu");

        GameObject menuPanel = Add(canvas.transform, "MenuPanel");
        GameObject mainMenuPanel = Add(menuPanel.transform, "MainMenuPanel");
        // Each handler is passed as an Action<GameObject>, so it receives the clicked button's
        // GameObject.
        AddButton(mainMenuPanel, "PlayButton", ui.PlayButtonClick);
        AddButton(mainMenuPanel, "SettingsButton", ui.SettingsButtonClick);
        AddButton(mainMenuPanel, "LeaderBoardButton", ui.OnLeaderBoardPressed);
        AddButton(mainMenuPanel, "TutorialButton", ui.TutorialButtonClick);
        LocalizationAddedText levelLabel = Add<LocalizationAddedText>(mainMenuPanel.transform, "LevelLabel");
        // LevelLabel writes into its own Text, with key "level" and post text " 1".
        Set(levelLabel, "text", levelLabel.gameObject.AddComponent<Text>());
        Set(levelLabel, "postText", " 1");
        Set(levelLabel, "localizedTextKey", "level");
        Text menuHighscore = Add<Text>(mainMenuPanel.transform, "HighscoreText");

        GameObject gameMenuPanel = Add(canvas.transform, "GameMenuPanel");
        // Offset one screen width to the left, matching the 1080 set as screenWidth below.
        gameMenuPanel.transform.localPosition = new Vector3(-1080f, 0f, 0f);
        AddButton(gameMenuPanel, "StartButton", ui.StartButtonClick);
        AddButton(gameMenuPanel, "HomeButtonBooster", ui.HomeButtonBoosterClick);

        GameObject gamePanel = Add(canvas.transform, "GamePanel", false);
        GameObject pauseButton = AddButton(gamePanel, "PauseButton", ui.PauseButtonClick);
        Text gameScore = Add<Text>(gamePanel.transform, "ScoreText");
        Text fpsText = Add<Text>(gamePanel.transform, "FpsText");
        // FpsTextHelper and the FpsText object share the same Text.
        Set(fpsText.gameObject.AddComponent<FpsTextHelper>(), "text", fpsText);
        GameObject boosterName = Add(gamePanel.transform, "BoosterName");
        boosterName.AddComponent<Text>();
        boosterName.AddComponent<BoosterTextHelper>().thisBooster = Booster.Hurricane;
        BuildSlider(gamePanel.transform);

        GameObject pausePanel = Add(canvas.transform, "PausePanel", false);
        AddButton(pausePanel, "ContinueButton", ui.ContinueButtonClick);
        AddButton(pausePanel, "RestartButton", ui.RestartButtonClick);
        AddButton(pausePanel, "HomeButtonPause", ui.HomeButtonPauseClick);

        GameObject settingsPanel = Add(canvas.transform, "SettingsPanel", false);
        AddButton(settingsPanel, "HomeButtonSettings", ui.HomeButtonSettingsClick);
        AddButton(settingsPanel, "TutorialSettingsButton", ui.TutorialSettingsButtonClick);

        GameObject gameOverPanel = Add(canvas.transform, "GameOverPanel", false);
        AddButton(gameOverPanel, "RestartButtonGameOver", ui.RestartButtonClickGameOver);
        AddButton(gameOverPanel, "HomeButtonOver", ui.HomeButtonOverClick);
        Text overScore = Add<Text>(gameOverPanel.transform, "ScoreText");
        Text overHighscore = Add<Text>(gameOverPanel.transform, "HighscoreText");
        Text newLevel = Add<Text>(gameOverPanel.transform, "NewLevelText");

        // The OverlayManager sits on "Overlay", while the image it controls is a separate sibling,
        // "OverlayImage".
        Set(Add(canvas.transform, "Overlay").AddComponent<OverlayManager>(), "overlay", Add<Image>(canvas.transform, "OverlayImage"));
        Image lockImage = Add<Image>(canvas.transform, "ScreenLocker");
        ScreenLocker screenLocker = lockImage.gameObject.AddComponent<ScreenLocker>();
        // The inactive Blocker is a child of the ScreenLocker's image.
        Set(screenLocker, "blocker", Add(lockImage.transform, "Blocker", false));
        Set(screenLocker, "image", lockImage);
        // Built before TutorialHolder so the panel's object can go into uiItems.
        scene.InfoPanel = BuildInfoPanel(canvas.transform);
        Set(canvas.AddComponent<TutorialHolder>(), "uiItems", new List<GameObject> { screenLocker.gameObject, scene.InfoPanel.gameObject });
        Set(canvas.AddComponent<RateController>(), "ratePanel", Add(canvas.transform, "RatePanel", false));
        Set(canvas.AddComponent<BoosterPanelManager>(), "panels", new List<GameObject> { Add(canvas.transform, "BoosterInfoPanel", false) });
        Set(canvas.AddComponent<UnDoController>(), "unDoPanel", Add(canvas.transform, "UnDoPanel", false));

        Set(ui, "backgroundGame", backgroundGame);
        Set(ui, "backgroundMenu", backgroundMenu);
        Set(ui, "mainMenuPanel", mainMenuPanel);
        Set(ui, "gameMenuPanel", gameMenuPanel);
        Set(ui, "menuPanel", menuPanel);
        Set(ui, "gamePanel", gamePanel);
        Set(ui, "pausePanel", pausePanel);
        Set(ui, "settingsPanel", settingsPanel);
        Set(ui, "gameOverPanel", gameOverPanel);
        Set(ui, "mainQuad", mainQuad);
        Set(ui, "mainCamera", mainCamera);
        Set(ui, "pauseButton", pauseButton);
        // A 1080 by 1920 portrait reference size.
        Set(ui, "screenWidth", 1080);
        Set(ui, "screenHeight", 1920);
        // Score goes to the game panel and game-over texts; highscore goes to the main menu and
        // game-over texts.
        Set(ui, "scoreTexts", new[] { gameScore, overScore });
        Set(ui, "highscoreTexts", new[] { menuHighscore, overHighscore });
        Set(ui, "newLevelTextReward", newLevel);
        return ui;
    }

    /// <summary>
    /// The restart prompt: header, text, the Yes/No buttons as its Buttons element and a
    /// RainbowPiece element.
    /// </summary>
    private static InfoPanel BuildInfoPanel(Transform canvas)
    {
        // Named after the GOItems.TutorialBoard value and created inactive.
        InfoPanel panel = Add<InfoPanel>(canvas, GOItems.TutorialBoard.ToString(), false);
        // SafePopWithParameters positions the panel through GetComponent<RectTransform>(), so it
        // needs this.
        panel.gameObject.AddComponent<RectTransform>();
        GameObject buttons = Add(panel.transform, "Buttons");
        // InfoPanel.Initialize turns a Yes listener into true and a No listener into false.
        Add<ClickListener>(buttons.transform, "YesButton").buttontype = ButtonType.Yes;
        Add<ClickListener>(buttons.transform, "NoButton").buttontype = ButtonType.No;
        Set(panel, "header", Add<Text>(panel.transform, "Header"));
        Set(panel, "body", Add<Text>(panel.transform, "Body"));
        // SafePopWithParameters activates only the elements whose Type it is asked for;
        // RainbowPiece starts inactive.
        Set(panel, "elements", new List<InfoPanelElements>
        {
            new InfoPanelElements { Type = InfoPanelType.Buttons, go = buttons },
            new InfoPanelElements { Type = InfoPanelType.RainbowPiece, go = Add(panel.transform, "RainbowPiece", false) }
        });
        return panel;
    }

    /// <summary>
    /// 25 cells named "0".."24" in row order, one unit apart, each with its shadow, highlight,
    /// dust and collider.
    /// </summary>
    private static BoardManager BuildBoard(Transform root, List<BoardCellController> cells)
    {
        GameObject board = Add(root, "Board");
        // 5 rows by 5 columns gives 25 cells.
        for (int i = 0; i < BoardParameters.Row * BoardParameters.Column; i++)
        {
            GameObject cell = Add(board.transform, i.ToString());
            // x is column minus 2 and y is 2 minus row, so the grid is centred with row 0 on top.
            // Cell 0 sits at (-2,2), cell 12 at (0,0) and cell 24 at (2,-2).
            cell.transform.localPosition = new Vector3(i % BoardParameters.Column - 2, 2 - i / BoardParameters.Column, 0f);
            SpriteRenderer shadow = Add<SpriteRenderer>(cell.transform, "Shadow");
            // Both start hidden; BoardCellController shows them on demand.
            shadow.enabled = false;
            SpriteRenderer highlight = Add<SpriteRenderer>(cell.transform, "Highlight");
            highlight.enabled = false;
            BoardCellController controller = cell.AddComponent<BoardCellController>();
            Set(controller, "shadow", shadow);
            Set(controller, "highlight", highlight);
            Set(controller, "dust", Add<ParticleSystem>(cell.transform, "Dust"));
            Set(controller, "cellCollider", cell.AddComponent<Collider2D>());
            cells.Add(controller);
        }
        BoardManager manager = board.AddComponent<BoardManager>();
        // A copy, so later changes to Scene.Cells do not alter the manager's list.
        Set(manager, "cellControllers", new List<BoardCellController>(cells));
        return manager;
    }

    /// <summary>
    /// Each name becomes a SpriteRenderer child with a SpriteHighlightItem, stored in
    /// TutorialManager's field of the same name. A name with no matching field makes GetField
    /// return null, and Set throws.
    /// </summary>
    private static void BuildTutorialItems(Transform root)
    {
        GameObject items = Add(root, "TutorialItems");
        TutorialManager manager = items.AddComponent<TutorialManager>();
        foreach (string name in new[] { "leftHandCell", "rightHandCell", "tent", "fire", "flag" })
        {
            SpriteRenderer sprite = Add<SpriteRenderer>(items.transform, name);
            SpriteHighlightItem item = sprite.gameObject.AddComponent<SpriteHighlightItem>();
            Set(item, "sprite", sprite);
            Set(manager, name, item);
        }
    }

    /// <summary>
    /// An inactive object outside the scene, as a prefab asset is.
    /// </summary>
    private static GameObject BuildPiecePrefab()
    {
        // Never parented, so it stays outside the scene. It is inactive, so its components do not
        // wake on the template itself.
        GameObject piece = new GameObject("Piece");
        piece.SetActive(false);
        PieceController controller = piece.AddComponent<PieceController>();
        Set(controller, "pieceSprite", piece.AddComponent<SpriteRenderer>());
        Set(controller, "moveAnimSprite", Add<SpriteRenderer>(piece.transform, "MoveAnim"));
        Set(controller, "pieceAnimator", piece.AddComponent<Animator>());
        return piece;
    }

    private static void BuildSound(GameObject managers)
    {
        SoundManager sound = managers.AddComponent<SoundManager>();
        List<AudioClip> sfx = new List<AudioClip>();
        foreach (string name in SfxNames)
        {
            // One empty clip per SfxNames entry, carrying that name, in list order.
            sfx.Add(new AudioClip { name = name });
        }
        Set(sound, "sfxSource", Add<AudioSource>(managers.transform, "SfxSource"));
        Set(sound, "musicSource", Add<AudioSource>(managers.transform, "MusicSource"));
        Set(sound, "sfxClips", sfx);
        Set(sound, "menuMusic", new AudioClip { name = "MenuMusic" });
        Set(sound, "gameMusic", new List<AudioClip> { new AudioClip { name = "GameMusic1" }, new AudioClip { name = "GameMusic2" } });
    }

    /// <summary>
    /// The booster progress bar: a track from -150 to 150 with the boosters at -50 and 50.
    /// </summary>
    private static void BuildSlider(Transform parent)
    {
        // The slider's maxValue is 300 (thirdSectionPoint). The track spans -150 to 150, so the
        // booster and mask positions at -50 and 50 cut it into thirds, matching 100 and 200 out of
        // 300 points.
        GameObject bar = Add(parent, "BoosterBar", true, typeof(RectTransform));
        Slider slider = bar.AddComponent<Slider>();
        slider.maxValue = BoosterParameters.GetMaxSliderValue();
        CustomSliderUtil util = bar.AddComponent<CustomSliderUtil>();
        Set(util, "customSlider", slider);
        Set(util, "pinWheel", Add<Image>(bar.transform, "PinWheel").transform);
        Set(util, "sliderTransform", Add(bar.transform, "Fill").transform);
        Set(util, "minPosition", -150f);
        Set(util, "maxPosition", 150f);
        Set(util, "firstBoosterPosition", -50f);
        Set(util, "secondBoosterPosition", 50f);
        Set(util, "lockedImage2", Add<Image>(bar.transform, "Locked2"));
        Set(util, "lockedImage3", Add<Image>(bar.transform, "Locked3"));
        Set(util, "mask", Add<Image>(bar.transform, "Mask"));
        Set(util, "firstMaskPosition", new Vector2(-50f, 0f));
        Set(util, "secondMaskPosition", new Vector2(50f, 0f));
        Set(util, "slidingImage", Add<Image>(bar.transform, "SlidingImage"));
    }

    private static void BuildParticleItem(Transform root)
    {
        ParticleItem item = Add<ParticleItem>(root, "ParticleItem");
        // The Color child gets its SpriteRenderer through the components argument; Glow is its own
        // child.
        GameObject colorGo = Add(item.transform, "Color", true, typeof(SpriteRenderer));
        Add<SpriteRenderer>(colorGo.transform, "Glow");
        Set(item, "particles", item.gameObject.AddComponent<ParticleSystem>());
        Set(item, "colorGo", colorGo);
        Set(item, "target", new Vector3(0f, 5f, 0f));
        Set(item, "animationTime", 0.5f);
        Set(item, "scaleTime", 0.2f);
        Set(item, "scale", 1.5f);
    }

    /// <summary>
    /// One entry for every Booster value in each of the three lists.
    /// </summary>
    private static void BuildBoosterHandler(BoosterHandler handler)
    {
        // Each name must match a non-public instance field of BoosterHandler that holds an array.
        foreach (string list in new[] { "boosterHolderSprites", "boosterSprites", "bigBoosterSprites" })
        {
            FieldInfo field = typeof(BoosterHandler).GetField(list, BindingFlags.Instance | BindingFlags.NonPublic);
            // The element type of the array field, so one loop fills all three lists.
            Type entryType = field.FieldType.GetElementType();
            // All 8 Booster values, None included, so each array has 8 entries and index i holds
            // value i.
            Array booster = Enum.GetValues(typeof(Booster));
            Array entries = Array.CreateInstance(entryType, booster.Length);
            for (int i = 0; i < booster.Length; i++)
            {
                object entry = Activator.CreateInstance(entryType);
                Set(entry, "boosterType", booster.GetValue(i));
                // A prefix such as "BigBomb_" names each sprite after its booster and field.
                Placeholders(entry, booster.GetValue(i) + "_");
                entries.SetValue(entry, i);
            }
            field.SetValue(handler, entries);
        }
        // Set directly, since the field is public.
        handler.levelUpReward = new Sprite { name = "levelUpReward" };
    }

    /// <summary>
    /// A blank placeholder sprite for every public Sprite field, named after it.
    /// </summary>
    private static void Placeholders(object target, string prefix = "")
    {
        // Only public instance fields are searched, so private Sprite fields stay unset.
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(target, new Sprite { name = prefix + field.Name });
            }
        }
    }

    private static GameObject AddButton(GameObject parent, string name, Action<GameObject> click)
    {
        Button button = Add<Button>(parent.transform, name);
        // The lambda captures the button, so the handler receives the clicked object rather than a
        // fixed argument.
        button.onClick.AddListener(() => click(button.gameObject));
        return button.gameObject;
    }

    /// <summary>
    /// The object is put under its parent before it gets components, so nothing wakes before the
    /// root is activated.
    /// </summary>
    private static GameObject Add(Transform parent, string name, bool active = true, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        // Parent first, with local placement kept. Under the inactive root, the components added
        // next do not wake yet.
        gameObject.transform.SetParent(parent, false);
        // This is only the object's own flag. An active child of the inactive root still does not
        // run until the root activates.
        gameObject.SetActive(active);
        foreach (Type type in components)
        {
            gameObject.AddComponent(type);
        }
        return gameObject;
    }

    private static T Add<T>(Transform parent, string name, bool active = true) where T : Component
    {
        return Add(parent, name, active).AddComponent<T>();
    }

    /// <summary>
    /// Sets a serialized field, as the inspector does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        // Looks up the target's runtime type for public and non-public instance fields. A private
        // field declared on a base class is not found, and an unknown name gives null and a
        // NullReferenceException. A value of the wrong type makes SetValue throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
