/// <summary>
/// Tutorial animation choices, ending with None as value 3.
/// </summary>
public enum TutorialAnimations
{
    Reset, Drop, Match, None
}
