/// <summary>
/// Difficulty levels in declaration order: EASY is 0, NORMAL 1 and HARD 2.
/// </summary>
public enum GameDifficulty
{
    EASY,
    NORMAL,
    HARD
}
