/// <summary>
/// Saved player data that is set up by calling Initialize.
/// </summary>
public interface IPlayerSavedData
{
    void Initialize();
}
