/// <summary>
/// A tutorial that walks through its highlight items in order, one step each: a step raises its
/// item above the tutorial overlay, and the next placed block (CORE_BLOCKPLACED) ends it. While it
/// runs the game flow is locked, pause is refused and undo is free. After the last step the basic
/// tutorial has ended and that is saved. A tutorial without steps ends as soon as it is initialized.
/// </summary>
public abstract class TutorialTest : ITutorialTest
{
    private const string highlightLayer = "Tutorial";
    private const int highlightIndex = 100;

    private EventName testGroup;
    private SpriteHighlightItem[] steps;
    private int step;
    private bool running;
    private bool basicTutorialEnded;

    protected TutorialTest(EventName testGroup, params SpriteHighlightItem[] steps)
    {
        this.testGroup = testGroup;
        this.steps = steps;
    }

    public bool IsGameFlowLocked
    {
        get { return running; }
    }

    public bool IsPauseCanBePressed
    {
        get { return !running; }
    }

    public bool IsUndoChargeable
    {
        get { return !running; }
    }

    public bool IsBasicTutorialEnded
    {
        get { return basicTutorialEnded; }
    }

    public bool IsBoosterTutorialIsInProgress
    {
        get { return false; }
    }

    public void InitializeTutorial()
    {
        Report(testGroup);
        basicTutorialEnded = !GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.TutorialEnabled;
        if (steps.Length == 0)
        {
            Complete();
        }
    }

    public void StartTutotial()
    {
        if (!basicTutorialEnded && !running)
        {
            running = true;
            step = 0;
            OnStarted();
            Highlight(steps[step]);
        }
    }

    public void TriggerEvent(EventName ev)
    {
        if (running && ev == EventName.CORE_BLOCKPLACED)
        {
            steps[step].Reset();
            step++;
            OnStepEnded(step);
            if (step < steps.Length)
            {
                Highlight(steps[step]);
            }
            else
            {
                Complete();
            }
        }
    }

    public void ClearTutoral()
    {
        foreach (SpriteHighlightItem item in steps)
        {
            item.Reset();
        }
        running = false;
        basicTutorialEnded = true;
    }

    protected virtual void OnStarted()
    {
    }

    /// <summary>
    /// Called with the number of steps done so far.
    /// </summary>
    protected virtual void OnStepEnded(int stepCount)
    {
    }

    protected virtual void OnCompleted()
    {
    }

    protected static void Report(EventName ev)
    {
        GenericSingletonMonoBehaviour<AnalyticsController>.Instance.TriggerEvent(ev, null);
    }

    private static void Highlight(SpriteHighlightItem item)
    {
        item.Layer = highlightLayer;
        item.Index = highlightIndex;
    }

    private void Complete()
    {
        running = false;
        basicTutorialEnded = true;
        PlayerData<PlayerSavedData> playerData = GenericSingleton<PlayerData<PlayerSavedData>>.Instance;
        playerData.SavedData.TutorialIndex = steps.Length;
        playerData.SavedData.TutorialEnabled = false;
        playerData.Save();
        OnCompleted();
    }
}
