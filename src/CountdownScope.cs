/// <summary>
/// Game timers hold while the game is paused.
/// </summary>
public enum CountdownScope
{
    Game
}
