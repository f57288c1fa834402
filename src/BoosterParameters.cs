/// <summary>
/// The booster slider has three sections, each unlocked at a level and filled at its points.
/// </summary>
public static class BoosterParameters
{
    /// <summary>
    /// Share of the pieces on the board that an earthquake destroys.
    /// </summary>
    public const float earthquakeDestroyRate = 0.3f;

    public const int firstSectionPoint = 100;
    public const int secondSectionPoint = 200;
    public const int thirdSectionPoint = 300;

    public const int firstboosterSectionUnlockLevel = 2;
    public const int secondboosterSectionUnlockLevel = 4;
    public const int thirdboosterSectionUnlockLevel = 6;

    /// <summary>
    /// The slider spans all three sections.
    /// </summary>
    public static int GetMaxSliderValue()
    {
        return thirdSectionPoint;
    }
}
