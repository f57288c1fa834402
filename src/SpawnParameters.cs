/// <summary>
/// Relative weights of the placeables drawn for the hand: 8 to 2 gives 80% blocks.
/// </summary>
public static class SpawnParameters
{
    public const int blockSpawnRate = 8;
    public const int bombSpawnRate = 2;
}
