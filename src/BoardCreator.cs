/*
 * Builds a board of BoardParameters.Row by Column cells. It reuses any supplied cell whose Row and
 * Column match a position and fills every other position with a fresh empty cell. Then it links
 * every cell to its grid neighbours before wrapping the grid in a Board, so neighbour lookups work
 * from the start.
 */
using System.Collections.Generic;

public static class BoardCreator
{
    public static Board CreateBoard(List<BoardCell> preCreatedCells = null)
    {
        BoardCell[,] boardCells = new BoardCell[BoardParameters.Row, BoardParameters.Column];
        for (int i = 0; i < BoardParameters.Row; i++)
        {
            for (int j = 0; j < BoardParameters.Column; j++)
            {
                BoardCell cell=null;
                if (preCreatedCells != null)
                {
                    // Find returns the first cell with these coordinates, so later duplicates in
                    // the list are ignored.
                    cell = preCreatedCells.Find(item => item.Row == i && item.Column == j);
                }

                if (cell != null)
                {
                    boardCells[i, j] = cell;

                }
                else
                {
                    boardCells[i, j] = new BoardCell(i, j, new Block(null, null));
                }
            }
        }


        AssignNeighborCellsToBoardCell(boardCells);
        Board board = new Board(boardCells);
        return board;
    }

    private static void AssignNeighborCellsToBoardCell(BoardCell[,] boardCells)
    {
        for (int i = 0; i < BoardParameters.Row; i++)
        {
            for (int j = 0; j < BoardParameters.Column; j++)
            {
                BoardCell tempCell = boardCells[i, j];
                // North is the previous row and south the next. For example, cell (0,0) gets N and
                // W null, S (1,0) and E (0,1).
                if (i > 0)
                {
                    BoardCell neighborCell = boardCells[i - 1, j];
                    tempCell.SetNeighborCells(neighborCell, Direction.N);
                }
                else { tempCell.SetNeighborCells(null, Direction.N); }

                if (i < BoardParameters.Row - 1)
                {
                    BoardCell neighborCell = boardCells[i + 1, j];
                    tempCell.SetNeighborCells(neighborCell, Direction.S);
                }
                else { tempCell.SetNeighborCells(null, Direction.S); }

                if (j < BoardParameters.Column - 1)
                {
                    BoardCell neighborCell = boardCells[i, j + 1];
                    tempCell.SetNeighborCells(neighborCell, Direction.E);
                }
                else { tempCell.SetNeighborCells(null, Direction.E); }

                if (j > 0)
                {
                    BoardCell neighborCell = boardCells[i, j - 1];
                    tempCell.SetNeighborCells(neighborCell, Direction.W);
                }
                else { tempCell.SetNeighborCells(null, Direction.W); }

                // Every cell gets an entry for all five directions, with Empty always null, so
                // GetNeighborCell meets no missing key for them.
                tempCell.SetNeighborCells(null, Direction.Empty);
            }
        }
    }
}
