/// <summary>
/// Tutorial controller contract: starts, initializes and clears tutorials, takes events, and
/// reports whether game flow, pausing and undo charging are allowed.
/// </summary>
public interface ITutorialTest
{
    void TriggerEvent(EventName ev);

    bool IsGameFlowLocked { get; }
    bool IsPauseCanBePressed { get; }
    bool IsUndoChargeable { get; }

    void ClearTutoral();

    void InitializeTutorial();

    bool IsBasicTutorialEnded { get; }

    bool IsBoosterTutorialIsInProgress { get; }

    void StartTutotial();
}
