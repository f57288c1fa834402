/// <summary>
/// Preference data that is set up by calling Initialize.
/// </summary>
public interface IPlayerPreferenceData
{
    void Initialize();
}
