/*
 * Drives the game's UI panels (main menu, settings, game, pause and game over) and the transitions
 * between them. OnEnable subscribes it to UIEventController events and OnDisable removes them, so
 * score, level, game-over and camera events update the panels. Each public click handler passes
 * its *Action method through ButtonPressedAnim; the action toggles panels, fires UI, session and
 * analytics events, schedules the ad banner and switches the menu music. Shared flags such as
 * isCleanStart, isGameOver, canRestart and isLevelUp decide whether Play starts or resumes a run
 * and whether the restart and home buttons respond. Escape goes through OnBackButonPressed, which
 * checks the open panels in a fixed priority order.
 */
using UnityEngine;

/// <summary>
/// The serialized panel references must be set in the inspector, and screenWidth must match the
/// canvas width, because it is the off-screen x offset used when sliding gameMenuPanel and
/// mainMenuPanel.
/// </summary>
public class UIController : MonoBehaviour
{
    [Header("Panels")]
    [SerializeField]
    private GameObject backgroundGame;
    [SerializeField]
    private GameObject backgroundMenu;
    [SerializeField]
    private GameObject mainMenuPanel;
    [SerializeField]
    private GameObject gameMenuPanel;
    [SerializeField]
    private GameObject menuPanel;
    [SerializeField]
    private GameObject gamePanel;
    [SerializeField]
    private GameObject pausePanel;
    [SerializeField]
    private GameObject settingsPanel;
    [SerializeField]
    private GameObject gameOverPanel;
    [SerializeField]
    private GameObject mainQuad;
    [SerializeField]
    private Transform mainCamera;
    [SerializeField]
    private GameObject pauseButton;
    [SerializeField]
    private float menuSlideAnimTime = 0.2f;
    [SerializeField]
    private float buttonDownAnimTime = 0.06f;
    [SerializeField]
    private float buttonUpAnimTime = 0.04f;
    [SerializeField]
    private float buttonAnimSize = 0.6f;
    /// <summary>
    /// gameMenuPanel is parked at x = -screenWidth (hidden to the left), and mainMenuPanel slides
    /// to x = +screenWidth while settings are shown.
    /// </summary>
    [SerializeField]
    private int screenWidth;
    [SerializeField]
    private int screenHeight;
    [Header("Score Texts")]
    [SerializeField]
    private UnityEngine.UI.Text[] scoreTexts;
    [SerializeField]
    private UnityEngine.UI.Text[] highscoreTexts;
    [SerializeField]
    private UnityEngine.UI.Text newLevelTextReward;
    [Header("Ease Types")]
    [SerializeField]
    private Prime31.ZestKit.EaseType buttonEaseType;
    [SerializeField]
    private Prime31.ZestKit.EaseType menuSlideEaseType;
    [SerializeField]
    private Prime31.ZestKit.EaseType settingsSlideEaseType;
    [Header("Booster Menu")]
    [SerializeField]
    private float boosterMenuSlideAnimTime = 0.6f;
    [SerializeField]
    private Prime31.ZestKit.EaseType boosterPanelEaseType;
    [SerializeField]
    private Prime31.ZestKit.EaseType xpPointEaseType;
    [SerializeField]
    private Prime31.ZestKit.EaseType boosterPointEaseType;

    /// <summary>
    /// Set by OnBoosterPointSet and reset to 0 by RestartButtonAction.
    /// </summary>
    private float tempBoosterPoints;

    /// <summary>
    /// True when no board is saved or the saved board's HasEmpty is false. PlayButtonAction uses it
    /// to choose between a new run and a resumed run, and OnCameraMenuOutEnded uses it to decide
    /// whether to show gamePanel. Refresh, restart and home-from-game-over set it;
    /// StartButtonAction clears it.
    /// </summary>
    private bool isCleanStart;
    /// <summary>
    /// Set only by OnLevelUp calls after the first one. While it is true, both restart handlers and
    /// HomeButtonOverClick block the game-over path.
    /// </summary>
    private bool isLevelUp;
    /// <summary>
    /// Restart is allowed when (!isLevelUp &amp;&amp; canRestart) or when the game is not over.
    /// OnGameOver, OnXPAdd and the first OnLevelUp set it.
    /// </summary>
    private bool canRestart;
    /// <summary>
    /// Starts true, so before the first Play a restart needs canRestart. PlayButtonAction and the
    /// home and restart actions set it to false; only OnGameOver sets it back to true.
    /// </summary>
    private bool isGameOver = true;
    private bool isNewGame = true;
    /// <summary>
    /// Marks the first OnLevelUp call, which records the level without raising isLevelUp.
    /// </summary>
    private bool isGameStart = true;
    /// <summary>
    /// Updated by OnCanPauseGame; PauseButtonClick does nothing while it is false.
    /// </summary>
    private bool canPause = true;
    /// <summary>
    /// Set in StartButtonClick and cleared in BoosterSlideAnimEnd. Because ButtonPressedAnim runs
    /// synchronously, the lock is cleared before StartButtonClick returns, so it only blocks
    /// re-entry during that call.
    /// </summary>
    private bool isStartButtonLocked;
    private int extraXPs;
    /// <summary>
    /// Chosen in OnLevelUp from the BoosterParameters level thresholds.
    /// </summary>
    private int maxBoosterPoint;

    private string levelTextString = "level";
    private string newLevelTextString = "levelbig";
    private string newHighscoreTextString = "newhighscorebig";
    /// <summary>
    /// Created in OnEnable with newHighscoreTextString as its key and UpdateHighscoreTexts as its
    /// callback.
    /// </summary>
    private DynamicLocalizedText newHighScoreTrText;
    private int score;
    private int highScore;

    private int newLevel = 1;

    /// <summary>
    /// Both booster fields are written by OnBoosterSessionStarted. The back button reads them to
    /// disable the active booster.
    /// </summary>
    private bool boosterIsInSession;
    private Booster boosterInSession = Booster.None;

    /// <summary>
    /// Fetched lazily on the first RestartButtonClick and reused after that.
    /// </summary>
    private InfoPanel textboard;

    /// <summary>
    /// Holds the latest delayed ShowBanner coroutine so that pause and game over can stop it before
    /// hiding the banner. Each start overwrites the reference, so only the most recent routine can
    /// be stopped.
    /// </summary>
    private System.Collections.IEnumerator bannerRoutine;

    /// <summary>
    /// Screen.sleepTimeout is in seconds, so the device may dim after 300 s (five minutes) without
    /// touch input.
    /// </summary>
    private void Awake()
    {
        isGameStart = true;
        isNewGame = true;
        Screen.sleepTimeout = 300;
    }

    private void Start()
    {
        // HasEmpty is read only when BoardState is non-null, because || short-circuits.
        isCleanStart = GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.BoardState == null || !GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.BoardState.HasEmpty;
        // screenLocker is assigned only here, so RestartResult and RestartAcceptAction rely on
        // Start having run before a restart is confirmed.
        screenLocker = GenericSingletonMonoBehaviour<TutorialHolder>.Instance.GetUIItem<ScreenLocker>("ScreenLocker");
        screenLocker.Initialize();
    }

    private void OnEnable()
    {
        // Rebuilt on every enable, before the handlers below that can read it are attached.
        newHighScoreTrText = new DynamicLocalizedText(newHighscoreTextString, UpdateHighscoreTexts);

        // Every subscription here has a matching removal in OnDisable. Add and remove new handlers
        // in pairs so that a disabled or destroyed controller receives no static events.
        UIEventController.OnGameOver += OnGameOver;
        UIEventController.OnCameraMenuOutEnded += OnCameraMenuOutEnded;
        UIEventController.OnCameraMenuInEnded += OnCameraMenuInEnded;
        UIEventController.OnScoreUpdated += OnScoreUpdated;
        UIEventController.OnHighscoreUpdated += OnHighscoreUpdated;
        UIEventController.OnNewHighscore += OnNewHighscore;
        UIEventController.OnXPAdd += OnXPAdd;
        UIEventController.OnLevelUp += OnLevelUp;
        UIEventController.OnCanPauseGame += OnCanPauseGame;
        UIEventController.OnPauseButtonLocked += OnPauseButtonLocked;
        UIEventController.OnBoosterSessionStarted += OnBoosterSessionStarted;
        UIEventController.OnGameRefreshed += OnGameRefreshed;
        Application.logMessageReceived += HandleLog;
    }

    private void OnPauseButtonLocked(bool value)
    {
        pauseButton.SetActive(!value);
    }

    /// <summary>
    /// Any logged exception saves player data and quits the app after one second; all other log
    /// types are ignored.
    /// </summary>
    private void HandleLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
            StartCoroutine(QuitAfter());
    }

    private void OnDisable()
    {
        UIEventController.OnGameOver -= OnGameOver;
        UIEventController.OnCameraMenuOutEnded -= OnCameraMenuOutEnded;
        UIEventController.OnCameraMenuInEnded -= OnCameraMenuInEnded;
        UIEventController.OnScoreUpdated -= OnScoreUpdated;
        UIEventController.OnHighscoreUpdated -= OnHighscoreUpdated;
        UIEventController.OnNewHighscore -= OnNewHighscore;
        UIEventController.OnXPAdd -= OnXPAdd;
        UIEventController.OnLevelUp -= OnLevelUp;
        UIEventController.OnCanPauseGame -= OnCanPauseGame;
        UIEventController.OnPauseButtonLocked -= OnPauseButtonLocked;
        UIEventController.OnBoosterSessionStarted -= OnBoosterSessionStarted;
        UIEventController.OnGameRefreshed -= OnGameRefreshed;
        Application.logMessageReceived -= HandleLog;
    }

    /// <summary>
    /// In Unity, Escape also reports the Android back button.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnBackButonPressed();
        }
    }

    private void OnGameRefreshed()
    {
        isCleanStart = true;
    }

    public void PlayButtonClick(GameObject go)
    {
        ButtonPressedAnim(go, () =>
        {
            AudioManager.TriggerSfx("Transition_To_Board");
            PlayButtonAction();
        });
    }

    /// <summary>
    /// The camera move-out event fires three frames later through DoAfterFrame, while the run state
    /// is set up at once. StartButtonAction clears isCleanStart in this same call, so
    /// OnCameraMenuOutEnded later sees false and shows gamePanel.
    /// </summary>
    private void PlayButtonAction()
    {
        SessionEventController.TriggerGameIdle(true);

        StartCoroutine(DoAfterFrame(3, delegate{
            UIEventController.TriggerCameraMenuOutPlay();
        }));

        isGameOver = false;
        // A new run starts only from a clean board with the tutorial disabled or with
        // TutorialIndex not 0. For example, a clean board with the tutorial enabled and index 0
        // takes the resume branch.
        if (isCleanStart && (
            (!GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialEnabled) || GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialIndex != 0))
        {
            gameMenuPanel.transform.localPosition = Vector3.zero;
            GenericSingletonMonoBehaviour<AnalyticsController>.Instance.OnRunStarted(RunStartPoint.MainMenu);

            UIEventController.TriggerNewRunStarted();
        }
        else
        {
            gameMenuPanel.transform.localPosition = new Vector3(-screenWidth,0,0);
            GenericSingletonMonoBehaviour<AnalyticsController>.Instance.ResumeRun();
        }

        StartButtonAction();
        GenericSingletonMonoBehaviour<LeafController>.Instance.PauseParticles(false);
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_HOME_PLAY_TAPPED, null);
        PlaySFXLoops();
    }

    /// <summary>
    /// Runs when the camera has finished leaving the menu: it hides the menu visuals and, for a
    /// non-clean start, shows the game panel and unlocks the boosters.
    /// </summary>
    public void OnCameraMenuOutEnded()
    {
        backgroundMenu.SetActive(false);
        menuPanel.SetActive(false);

        if (!isCleanStart)
        {
            gamePanel.SetActive(true);

            GenericSingletonMonoBehaviour<TurnManager>.Instance.LockBoosters(false);

            if (isNewGame)
            {
                isNewGame = false;
            }
        }
    }

    public void StartButtonClick(GameObject go)
    {
        if (!isStartButtonLocked)
        {
            isStartButtonLocked = true;
            AudioManager.TriggerSfx("Play_Top");
            // Runs immediately, so isStartButtonLocked is reset inside this call by
            // BoosterSlideAnimEnd.
            ButtonPressedAnim(go, delegate {
                StartButtonAction();
            });
        }
    }
    
    /// <summary>
    /// Clears the new-game and clean-start flags before starting the game, then schedules the
    /// banner to show 5 s later. Pause and game over stop that routine through bannerRoutine.
    /// </summary>
    private void StartButtonAction()
    {
        isNewGame = false;
        isCleanStart = false;

        BoosterSlideAnimEnd();

        UIEventController.TriggerStartNewGame();

        bannerRoutine = DoAfterSeconds(5f, delegate {
            GenericSingletonMonoBehaviour<AdController>.Instance.ShowBanner(true);
        });
        StartCoroutine(bannerRoutine);
    }

    public void OnLeaderBoardPressed(GameObject go)
    {
        AudioManager.TriggerSfx("Button_Tap");
        GenericSingletonMonoBehaviour<PlayServicesManager>.Instance.ShowLeaderBoard();
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_HOME_LEADERBOARD_TAPPED, null);
    }
    
    /// <summary>
    /// Shows the game panel, refreshes the score texts with the stored score, hides the overlay
    /// quad, parks gameMenuPanel off-screen to the left, releases the start lock and turns the menu
    /// music off.
    /// </summary>
    private void BoosterSlideAnimEnd()
    {
        gamePanel.SetActive(true);

        GenericSingletonMonoBehaviour<TurnManager>.Instance.LockBoosters(false);
        OnScoreUpdated(score);

        mainQuad.SetActive(false);
        gameMenuPanel.transform.localPosition = new Vector3(-screenWidth, 0, 0);

        isStartButtonLocked = false;
        PlaySFXLoops();
        // Moves the quad back to its fixed spot, in front of the board at z -5, for the next time
        // pause or game over activates it.
        mainQuad.transform.position = new Vector3(0, -0.65f, -5f);
    }

    public void PauseButtonClick(GameObject go)
    {
        if (canPause)
        {
            AudioManager.TriggerSfx("Button_Tap");
            ButtonPressedAnim(go, delegate {
                PauseButtonAction();
            });
        }
    }

    /// <summary>
    /// The pending banner routine is stopped first so the banner cannot reappear over the pause
    /// panel after ShowBanner(false).
    /// </summary>
    private void PauseButtonAction()
    {
        if (bannerRoutine != null)
            StopCoroutine(bannerRoutine);
        GenericSingletonMonoBehaviour<AdController>.Instance.ShowBanner(false);
        SessionEventController.TriggerGameIdle(false);

        mainQuad.SetActive(true);
        pausePanel.SetActive(true);
        gamePanel.SetActive(false);
        StopSFXLoops();
        GenericSingletonMonoBehaviour<LeafController>.Instance.PauseParticles(true);
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.PauseRun();
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_PAUSE_TAPPED, null);
    }

    public void ContinueButtonClick(GameObject go)
    {
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_PAUSE_PLAY_TAPPED, null);
        AudioManager.TriggerSfx("Button_Tap");
        // ContinueButtonAction sets ClickEnabled back to false in the same synchronous call.
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = true;
        ButtonPressedAnim(go, delegate {
            ContinueButtonAction();
        });
    }

    private void ContinueButtonAction()
    {
        SessionEventController.TriggerGameIdle(true);
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = false;
        mainQuad.SetActive(false);
        pausePanel.SetActive(false);
        gamePanel.SetActive(true);
        PlaySFXLoops();
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.ResumeRun();
        GenericSingletonMonoBehaviour<LeafController>.Instance.PauseParticles(false);

        // Reschedules the 5 s banner, which PauseButtonAction cancelled.
        bannerRoutine = DoAfterSeconds(5f, delegate {
            GenericSingletonMonoBehaviour<AdController>.Instance.ShowBanner(true);
        });
        StartCoroutine(bannerRoutine);
    }
    
    public void RestartButtonClickGameOver(GameObject go)
    {
        // The analytics event fires even when the guard below rejects the tap.
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_GAMEOVER_REPLAY_TAPPED, null);
        // At game over with canRestart true and isLevelUp false this passes; during play
        // isGameOver is false, so it passes whatever the other flags are.
        if ((!isLevelUp && canRestart) || !isGameOver)
        {
            
            isCleanStart = true;
            ButtonPressedAnim(go, delegate 
            {
                GenericSingletonMonoBehaviour<AnalyticsController>.Instance.OnRunStarted(RunStartPoint.Replay);
                GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = true;
                RestartButtonAction();
                SessionEventController.TriggerGameIdle(true);

                GenericSingletonMonoBehaviour<LeafController>.Instance.PauseParticles(false);
            });
        }
    }

    /// <summary>
    /// Opens a yes/no confirmation instead of restarting directly. RestartResult is attached on
    /// each call and removes itself on the first answer, so one answer is handled per popup.
    /// </summary>
    public void RestartButtonClick(GameObject go)
    {
        if ((!isLevelUp && canRestart) || !isGameOver)
        {
            ButtonPressedAnim(go, delegate
            {
            });
            
            if(textboard == null)
            {
                textboard = GenericSingletonMonoBehaviour<TutorialHolder>.Instance.GetUIItem<InfoPanel>(GOItems.TutorialBoard);
                textboard.Initialize();
            }
            textboard.SafePopWithParameters(true, "restartpopupheader", "restartpopuptext", new Vector2(0, -250), new System.Collections.Generic.List<InfoPanelType>() { InfoPanelType.Buttons });

            AudioManager.TriggerSfx("Button_Tap");
            GenericSingletonMonoBehaviour<OverlayManager>.Instance.DarkAmount = 0.85f;
            GenericSingletonMonoBehaviour<OverlayManager>.Instance.DarkeningEnabled = true;
            GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = true;
            textboard.OnButtonPressed += RestartResult;

            GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_PAUSE_RESTART_TAPPED, null);
        }
    }

    /// <summary>
    /// The handler is removed before it branches, so a later popup does not call it twice. On yes,
    /// the screen is locked and darkened, and the restart waits until AdController invokes
    /// RestartAcceptAction after the interstitial.
    /// </summary>
    private void RestartResult(bool value)
    {
        textboard.OnButtonPressed -= RestartResult;
        if (value == true)
        {
            GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_RESTARTPROMPT_YES, null);
            screenLocker.Lock = true;
            screenLocker.Darken = true;
            GenericSingletonMonoBehaviour<AdController>.Instance.ShowInterstitial(RestartAcceptAction);
        }
        else
        {
            AudioManager.TriggerSfx("Panel_Closed");
            RestartCancelAction();
            GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_RESTARTPROMPT_NO, null);
        }
    }

    private void RestartCancelAction()
    {
        textboard.SafePopWithParameters(false, string.Empty, string.Empty, default(Vector2));
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.DarkeningEnabled = false;
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = false;
    }

    private ScreenLocker screenLocker;
    /// <summary>
    /// Logs the abandoned run and the new restart run, closes the popup and overlay, unlocks the
    /// screen that RestartResult locked, and then restarts the board.
    /// </summary>
    private void RestartAcceptAction()
    {
        GenericSingletonMonoBehaviour<LeafController>.Instance.PauseParticles(false);
        SessionEventController.TriggerGameIdle(true);
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.OnRunAbandoned();
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.OnRunStarted(RunStartPoint.Restart);
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = true;
        textboard.SafePopWithParameters(false, string.Empty, string.Empty, default(Vector2));
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.DarkeningEnabled = false;
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = false;
        screenLocker.Lock = false;
        screenLocker.Darken = false;
        RestartButtonAction();
    }

    /// <summary>
    /// Records the high score, resets score and state, clears the board, and slides gameMenuPanel
    /// in from the left. The new run begins only in the tween's completion handler.
    /// </summary>
    private void RestartButtonAction()
    {
        #region OVERALLRUNCOMPLETED
        if (!GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.Version103RunCompleted)
        {
            GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.Version103RunCompleted = true;
        }
        #endregion
        AudioManager.TriggerSfx("Transition_To_Board");
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled = false;
        // Uses score before it is reset below. For example, a score of 1200 against a saved 1000
        // stores 1200 and reports it; an equal score writes nothing.
        if (score > GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.HighScore)
        {
            GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.HighScore = score;

            GenericSingletonMonoBehaviour<PlayServicesManager>.Instance.OnScoreChanged(score);
        }

        GenericSingletonMonoBehaviour<FacebookHandler>.Instance.LogScore(GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.HighScore); 


        isCleanStart = true;
        isGameOver = false;

        OnScoreUpdated(0);
        tempBoosterPoints = 0;

        UIEventController.TriggerClearGame();

        // gameMenuPanel starts at x = -screenWidth and tweens to 0 over menuSlideAnimTime. On
        // completion it hides the pause and game-over panels, snaps back to -screenWidth, and then
        // starts the run.
        gameMenuPanel.transform.ZKlocalPositionTo(new Vector3(0, 0, 0), menuSlideAnimTime)
            .setEaseType(settingsSlideEaseType)
            .setCompletionHandler(delegate {
                pausePanel.SetActive(false);
                gameOverPanel.SetActive(false);
                gameMenuPanel.transform.localPosition = new Vector3(-screenWidth, 0, 0);
                UIEventController.TriggerNewRunStarted();
                StartButtonAction();
            })
            .start();
        GenericSingletonMonoBehaviour<SoundManager>.Instance.RefreshGameMusic();
    }

    public void SettingsButtonClick(GameObject go)
    {
        AudioManager.TriggerSfx("Button_Tap");
        ButtonPressedAnim(go, delegate {
            SettingsButtonAction();
        });
    }
    
    /// <summary>
    /// Activates the settings panel first so it is visible while mainMenuPanel slides right to x =
    /// screenWidth; menuPanel is hidden only once the slide completes.
    /// </summary>
    private void SettingsButtonAction()
    {
        settingsPanel.SetActive(true);

        mainMenuPanel.transform.ZKlocalPositionTo(new Vector3(screenWidth, 0, 0), menuSlideAnimTime)
            .setEaseType(settingsSlideEaseType)
            .setCompletionHandler(delegate {
                menuPanel.SetActive(false);
            })
            .start();
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_HOME_OPTIONS_TAPPED, null);
    }

    public void TutorialButtonClick(GameObject go)
    {

    }

    public void TutorialSettingsButtonClick(GameObject go)
    {

    }

    public void HomeButtonPauseClick(GameObject go)
    {
        AudioManager.TriggerSfx("Back_To_Main_Menu");
        ButtonPressedAnim(go, delegate {
            HomeButtonPauseAction();
        });
    }

    /// <summary>
    /// Shows the menu visuals now and starts the camera move-in; OnCameraMenuInEnded finishes the
    /// switch.
    /// </summary>
    private void HomeButtonPauseAction()
    {
        backgroundMenu.SetActive(true);
        pausePanel.SetActive(false);
        isGameOver = false;
        menuPanel.SetActive(true);
        UIEventController.TriggerCameraMenuInPlay();
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_PAUSE_HOME_TAPPED, null);
    }
    
    public void HomeButtonBoosterClick(GameObject go)
    {
        AudioManager.TriggerSfx("Back_To_Main_Menu");
        ButtonPressedAnim(go, delegate {
            HomeButtonBoosterAction();
        });
    }

    private void HomeButtonBoosterAction()
    {
        backgroundMenu.SetActive(true);
        menuPanel.SetActive(true);
        isGameOver = false;
        StopSFXLoops();
        UIEventController.TriggerCameraMenuInPlay();
    }

    public void HomeButtonSettingsClick(GameObject go)
    {
        AudioManager.TriggerSfx("Button_Tap");
        ButtonPressedAnim(go, delegate {
            HomeButtonSettingsAction();
        });
    }

    /// <summary>
    /// Reverses SettingsButtonAction: menuPanel comes back first, mainMenuPanel slides from
    /// screenWidth to 0, and the settings panel is hidden when the slide completes.
    /// </summary>
    private void HomeButtonSettingsAction()
    {
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_OPTIONS_CLOSED, null);
        menuPanel.SetActive(true);

        mainMenuPanel.transform.ZKlocalPositionTo(new Vector3(0, 0, 0), menuSlideAnimTime)
            .setEaseType(menuSlideEaseType)
            .setCompletionHandler(delegate {
                settingsPanel.SetActive(false);
            })
            .start();
    }

    public void HomeButtonOverClick(GameObject go)
    {
        // The analytics event and the sound play before the guard, so they still happen when the
        // tap is ignored.
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(EventName.UI_GAMEOVER_HOME_TAPPED, null);
        AudioManager.TriggerSfx("Back_To_Main_Menu");
        if (!isLevelUp && isGameOver && canRestart)
        {
            ButtonPressedAnim(go, delegate {
                HomeButtonOverAction();
            });
        }
    }

    /// <summary>
    /// Resets the score and sets isCleanStart, so the next Play starts a new run, then clears the
    /// board and moves the camera back to the menu.
    /// </summary>
    private void HomeButtonOverAction()
    {
        backgroundMenu.SetActive(true);
        isGameOver = false;
        isCleanStart = true;
        OnScoreUpdated(0);
        gameOverPanel.SetActive(false);
        gamePanel.SetActive(false);
        UIEventController.TriggerClearGame();
        UIEventController.TriggerCameraMenuInPlay();
    }

    public void OnCameraMenuInEnded()
    {
        menuPanel.SetActive(true);
        mainQuad.SetActive(false);
    }

    /// <summary>
    /// Stops any pending banner routine before hiding the banner, shows the game-over panel with
    /// the overlay quad, and marks the run over with restart allowed.
    /// </summary>
    private void OnGameOver()
    {
        if (bannerRoutine != null)
            StopCoroutine(bannerRoutine);
        GenericSingletonMonoBehaviour<AdController>.Instance.ShowBanner(false);
        UIEventController.TriggerGameOverAppeared();
        gamePanel.SetActive(false);
        gameOverPanel.SetActive(true);
        mainQuad.SetActive(true);
        isGameOver = true;
        canRestart = true;
        StopSFXLoops();
        GenericSingletonMonoBehaviour<LeafController>.Instance.PauseParticles(true);
    }

    private void OnCanPauseGame(bool isTrue)
    {
        canPause = isTrue;
    }

    /// <summary>
    /// The parameter hides the field of the same name, so this.score is needed for the assignment.
    /// </summary>
    private void OnScoreUpdated(int score)
    {
        this.score = score;
        UpdateScoreTexts();
    }

    private void OnHighscoreUpdated(int highscore)
    {
        highScore = highscore;
        UpdateHighscoreTexts();
    }

    private void UpdateScoreTexts()
    {
        foreach (var text in scoreTexts)
        {
            if (text != null)
            {
                text.text = score.ToString();
            }
        }
    }

    private void UpdateHighscoreTexts()
    {
        foreach (var text in highscoreTexts)
        {
            if (text != null)
            {
                text.text = highScore.ToString();
            }
        }
    }

    /// <summary>
    /// Replaces every high-score text with the localized new-highscore label and refreshes the
    /// score texts.
    /// </summary>
    private void OnNewHighscore()
    {
        foreach (var text in highscoreTexts)
        {
            if (text != null)
            {
                text.text = newHighScoreTrText.Text;
            }
        }
        UpdateScoreTexts();
    }

    public void OnBoosterPointSet(int boosterPoint)
    {
        tempBoosterPoints = boosterPoint;
    }

    /// <summary>
    /// The XP amount is ignored; any XP gain allows a restart.
    /// </summary>
    public void OnXPAdd(int xp)
    {
        canRestart = true;
    }

    /// <summary>
    /// The first call, while isGameStart is true, only records the level and enables restart. Later
    /// calls set isLevelUp, which blocks the game-over restart and home buttons.
    /// </summary>
    public void OnLevelUp(int newLevel, int extraXPs)
    {
        if (isGameStart)
        {
            this.newLevel = newLevel;
            this.extraXPs = extraXPs;
            isGameStart = false;
            canRestart = true;
        }
        else
        {
            this.newLevel = newLevel;
            this.extraXPs = extraXPs;
            isLevelUp = true;
        }
        // The first two thresholds match exactly and the third matches at or above its level. A
        // level that matches none of them leaves maxBoosterPoint unchanged.
        if (newLevel == BoosterParameters.firstboosterSectionUnlockLevel)
        {
            maxBoosterPoint = BoosterParameters.firstSectionPoint;
        }
        else if (newLevel == BoosterParameters.secondboosterSectionUnlockLevel)
        {
            maxBoosterPoint = BoosterParameters.secondSectionPoint;
        }
        else if (newLevel >= BoosterParameters.thirdboosterSectionUnlockLevel)
        {
            maxBoosterPoint = BoosterParameters.thirdSectionPoint;
        }
        newLevelTextReward.text = this.newLevel.ToString();
    }

    /// <summary>
    /// Playing the in-game loops means turning the menu music off; StopSFXLoops turns it back on.
    /// </summary>
    private void PlaySFXLoops()
    {
        GenericSingletonMonoBehaviour<SoundManager>.Instance.IsMenuMusicOn = false;
    }

    private void StopSFXLoops()
    {
        GenericSingletonMonoBehaviour<SoundManager>.Instance.IsMenuMusicOn = true;
    }

    /// <summary>
    /// Invokes the action immediately and synchronously and never reads go, so the back-button path
    /// can pass null.
    /// </summary>
    public void ButtonPressedAnim(GameObject go, System.Action act)
    {
        act();
    }

    /// <summary>
    /// Checks in order: pause, game over, settings, in-game (detected by the pause button being
    /// visible), then the main menu. Only the first match is handled, and inner panels such as the
    /// rate, booster and overlay panels are closed before their parent screen.
    /// </summary>
    private void OnBackButonPressed()
    {
        if (pausePanel.activeSelf == true)
        {
            HomeButtonPauseClick(null);
        }
        else if (gameOverPanel.activeSelf == true)
        {
            if (GenericSingletonMonoBehaviour<RateController>.Instance.HasOpenPanel)
            {
                GenericSingletonMonoBehaviour<RateController>.Instance.OnBackButtonPressed();
                return;
            }
            HomeButtonOverClick(null);
        }
        else if (settingsPanel.activeSelf == true)
        {
            if (GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled)
            {
                GenericSingletonMonoBehaviour<OverlayManager>.Instance.OnBackPressed();
                return;
            }
            HomeButtonSettingsClick(null);
        }
        else if (pauseButton.activeInHierarchy == true)
        {
            // An active booster is cancelled before any booster panel is closed. Pause opens only
            // when no booster, overlay or undo panel is open.
            if (boosterIsInSession && !GenericSingletonMonoBehaviour<BoosterPanelManager>.Instance.HasOpenPanel)
            {
                UIEventController.TriggerBoosterDisabled(boosterInSession);
                return;
            }
            else if (GenericSingletonMonoBehaviour<BoosterPanelManager>.Instance.HasOpenPanel)
            {
                GenericSingletonMonoBehaviour<BoosterPanelManager>.Instance.CloseAllPanels();
                return;
            }
            else if (GenericSingletonMonoBehaviour<OverlayManager>.Instance.ClickEnabled)
            {
                GenericSingletonMonoBehaviour<OverlayManager>.Instance.OnBackPressed();
                return;
            }
            else if (!GenericSingletonMonoBehaviour<UnDoController>.Instance.IsPanelOpen)
            {
                PauseButtonClick(null);
                return;
            }
        }
        else if (menuPanel.activeSelf == true)
        {
            if (GenericSingletonMonoBehaviour<RateController>.Instance.HasOpenPanel)
            {
                GenericSingletonMonoBehaviour<RateController>.Instance.OnBackButtonPressed();
                return;
            }
            // Back on the main menu with no rate panel open quits the app.
            Application.Quit();
        }
    }

    /// <summary>
    /// Saves first, so the data is written before the one-second delay and the quit.
    /// </summary>
    private System.Collections.IEnumerator QuitAfter()
    {
        GenericSingleton<PlayerData<PlayerSavedData>>.Instance.Save();
        yield return new WaitForSeconds(1);
        Application.Quit();
    }

    /// <summary>
    /// Yields once per frame until counter reaches frameCount. With 3, the action runs on the
    /// fourth pass, three frames after the coroutine started; with 0, it runs at once.
    /// </summary>
    private System.Collections.IEnumerator DoAfterFrame(int frameCount, System.Action act)
    {
        int counter = 0;
        while (true)
        {
            if(counter == frameCount)
            {
                act();
                break;
            }
            counter++;
            yield return null;
        }
    }

    /// <summary>
    /// If StopCoroutine runs before the delay ends, act is never invoked.
    /// </summary>
    private System.Collections.IEnumerator DoAfterSeconds(float seconds, System.Action act)
    {
        yield return new WaitForSeconds(seconds);
        act();
    }

    /// <summary>
    /// Called when a booster session starts or ends, with value telling which; the back button
    /// reads both fields.
    /// </summary>
    private void OnBoosterSessionStarted(Booster booster, bool value)
    {
        boosterIsInSession = value;
        boosterInSession = booster;
    }
}
