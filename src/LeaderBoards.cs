/// <summary>
/// Leaderboards known to the game; the enum has a single member, LeaderBoard.
/// </summary>
public enum LeaderBoards
{
    LeaderBoard
}
