/// <summary>
/// Locks or unlocks every booster by passing the flag to UIEventController.
/// </summary>
public class TurnManager : GenericSingletonMonoBehaviour<TurnManager>
{
    public void LockBoosters(bool value)
    {
        UIEventController.TriggerLockAllBoosters(value);
    }
}
