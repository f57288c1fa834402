/// <summary>
/// Names one of the booster slider's three sections, first to third.
/// </summary>
public enum BoosterSection
{
    First,
    Second,
    Third
}
