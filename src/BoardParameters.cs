/// <summary>
/// BoardManager also assumes a 5x5 grid in its neighbour arithmetic, so Row and Column stay 5.
/// </summary>
public static class BoardParameters
{
    public const int Row = 5;
    public const int Column = 5;

    /// <summary>
    /// The hand has a left and a right cell.
    /// </summary>
    public const int Hand = 2;

    public const int lowerPieceLayer = 0;

    /// <summary>
    /// Seconds between a piece moving by wind and its sprite appearing in the new cell.
    /// </summary>
    public const float pieceDropDelay = 0.5f;
}
