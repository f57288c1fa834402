/// <summary>
/// Where a run began: main menu, restart or replay.
/// </summary>
public enum RunStartPoint
{
    MainMenu,
    Restart,
    Replay
}
