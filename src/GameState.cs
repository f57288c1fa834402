/// <summary>
/// Two-valued state; ACTIVE is zero, so it is the enum's default value.
/// </summary>
public enum GameState
{
    ACTIVE,
    INACTIVE
}
