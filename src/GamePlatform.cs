/// <summary>
/// Platforms the game can tell apart, from IOS (0) through WEB (4).
/// </summary>
public enum GamePlatform
{
    IOS,
    ANDROID,
    EDITOR,
    STANDALONE,
    WEB
}
