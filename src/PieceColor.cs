/// <summary>
/// Piece colours Red (0) through Yellow (4), followed by Multicolor and Empty.
/// </summary>
public enum PieceColor
{
    Red, Cyan, Blue, Purple, Yellow, Multicolor, Empty
}
