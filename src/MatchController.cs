/// <summary>
/// Decides whether three cells in a row match by the colour of their topmost pieces.
/// </summary>
public static class MatchController
{
    /// <summary>
    /// True when the cell and its next two neighbours in the direction exist and their top colours
    /// match. Multicolor matches any colour; an empty cell never matches.
    /// </summary>
    public static bool CheckNeighborCellsToMatch(BoardCell cell, Direction direction)
    {
        BoardCell secondCell = cell.GetNeighborCell(direction);
        if (secondCell == null)
        {
            return false;
        }
        BoardCell thirdCell = secondCell.GetNeighborCell(direction);
        if (thirdCell == null)
        {
            return false;
        }

        PieceColor matchColor = PieceColor.Multicolor;
        foreach (BoardCell item in new BoardCell[] { cell, secondCell, thirdCell })
        {
            PieceColor color = item.GetTopColor();
            if (color == PieceColor.Empty)
            {
                return false;
            }
            if (color != PieceColor.Multicolor)
            {
                if (matchColor == PieceColor.Multicolor)
                {
                    matchColor = color;
                }
                else if (matchColor != color)
                {
                    return false;
                }
            }
        }
        return true;
    }
}
