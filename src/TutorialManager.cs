/*
 * Chooses one of three tutorial variants for each player, stores that choice in saved player data,
 * and passes tutorial queries and events on to the chosen variant. Start draws the variant on
 * first run or rebuilds it from the stored index, then initializes it. The camera-menu-out event,
 * subscribed in OnEnable, later starts it. Most members call the variant directly, so Start must
 * run before they are used.
 */
using UnityEngine;

public class TutorialManager : GenericSingletonMonoBehaviour<TutorialManager>
{
    [SerializeField] SpriteHighlightItem leftHandCell;
    [SerializeField] SpriteHighlightItem rightHandCell;
    [SerializeField] SpriteHighlightItem tent;
    [SerializeField] SpriteHighlightItem fire;
    [SerializeField] SpriteHighlightItem flag;

    ITutorialTest tutorialTest;

    void Awake()
    {
        base.Awake();
    }

    void OnEnable()
    {
        // Each enable adds this handler, and OnDisable removes it again, so there is one
        // subscription per enabled period.
        UIEventController.OnCameraMenuOutEnded += OnStartNewGame;
    }

    void Start ()
    {
        if(!GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestDecided)
        {
            // Integer Random.Range excludes the max, so rand is 0..99: 0..20 (21 values) picks C
            // with index 2, 21..60 (40 values) picks B with index 1, and 61..99 (39 values) picks
            // A with index 0.
            int rand = Random.Range(0, 100);
            if(rand <= 20)
            {
                tutorialTest = new TutorialTestC();
                GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestIndex = 2;
            }
            else if(rand <= 60)
            {
                tutorialTest = new TutorialTestB(leftHandCell, rightHandCell, tent, fire, flag);
                GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestIndex = 1;
            }
            else
            {
                tutorialTest = new TutorialTestA(leftHandCell, rightHandCell, fire, flag);
                GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestIndex = 0;
            }

            // Setting this flag sends later runs to the else branch, which rebuilds the same
            // variant from the stored index.
            GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestDecided = true;
        }
        else
        {
            if (GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestIndex == 0)
            {
                tutorialTest = new TutorialTestA(leftHandCell, rightHandCell, fire, flag);
            }
            else if (GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestIndex == 1)
            {
                tutorialTest = new TutorialTestB(leftHandCell, rightHandCell, tent, fire, flag);
            }
            else if (GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialTestIndex == 2)
            {
                tutorialTest = new TutorialTestC();
            }
        }

        tutorialTest.InitializeTutorial();
    }

    public bool IsUndoChargeable
    {
        get
        {
            // Before a variant exists, undo counts as chargeable.
            if (tutorialTest != null) return tutorialTest.IsUndoChargeable;
            else return true;
        }
    }

    public void ClearTutorial()
    {
        tutorialTest.ClearTutoral();

        // Unsubscribing here stops a later camera-menu-out event from starting the cleared
        // tutorial again.
        UIEventController.OnCameraMenuOutEnded -= OnStartNewGame;
    }

    void OnDisable()
    {
        UIEventController.OnCameraMenuOutEnded -= OnStartNewGame;
    }

    void OnStartNewGame()
    {
        tutorialTest.StartTutotial();
    }

    public bool GameFlowLocked { get { return tutorialTest.IsGameFlowLocked; } }
    public bool PauseCanPressed { get { return tutorialTest.IsPauseCanBePressed; } }

    public void TriggerEvent(EventName ev)
    {
        tutorialTest.TriggerEvent(ev);
    }

    public bool IsBasicTutorialEnded { get { return tutorialTest.IsBasicTutorialEnded; } }
    public bool IsBoosterTutorialIsInProgress { get { return tutorialTest.IsBoosterTutorialIsInProgress; } }
}
