/*
 * Holds the grid of board cells and answers queries over it: runs of three to explode, tiles the
 * wind can push, and cell lookup. Match detection walks each cell and asks MatchController whether
 * that cell and its next two neighbours to the south or east match. It collects those triples
 * without duplicates. All neighbour steps go through each BoardCell's own link map, so those links
 * must be set before any query runs.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class Board
{
    private BoardCell[,] boardCells;

    public Board(BoardCell[,] boardCells)
    {
        this.boardCells = boardCells;
    }

    public BoardCell[,] GetBoardCells
    {
        get { return boardCells; }
    }

    /// <summary>
    /// True as soon as any cell's stored IsCellEmpty flag is set; it reads that flag, not the
    /// pieces.
    /// </summary>
    public bool HasEmpty
    {
        get
        {
            foreach (BoardCell cell in boardCells)
            {
                if(cell.IsCellEmpty){ return true; }
            }
            return false;
        }
    }

    public List<BoardCell> GetCellListToExplode()
    {
        List<BoardCell> cellsToExplode = new List<BoardCell>();
        for (int i = 0; i < BoardParameters.Row; i++)
        {
            for (int j = 0; j < BoardParameters.Column; j++)
            {
                BoardCell cell = boardCells[i, j];
                // Skips only the bottom-right 2 by 2 corner; on an 8 by 8 board, cells whose row
                // and column are both 6 or 7 are not tested.
                if (i < BoardParameters.Row - 2 || j < BoardParameters.Column - 2)
                {
                    AddCellsToExplodeList(cellsToExplode, cell, Direction.S);
                    AddCellsToExplodeList(cellsToExplode, cell, Direction.E);
                }
            }
        }

        return cellsToExplode;
    }

    /// <summary>
    /// A cell that lies in both a vertical and a horizontal run is added once, because of the
    /// Contains check.
    /// </summary>
    private void AddCellsToExplodeList(List<BoardCell> cellsToExplode, BoardCell boardCell, Direction direction)
    {
        if (MatchController.CheckNeighborCellsToMatch(boardCell, direction))
        {
            List<BoardCell> boardCellNeighbors = GetCellAndDirectedNeighbors(boardCell, direction);
            foreach (BoardCell cell in boardCellNeighbors)
            {
                if (!cellsToExplode.Contains(cell))
                {
                    cellsToExplode.Add(cell);
                }
            }
        }
    }

    private List<BoardCell> GetCellAndDirectedNeighbors(BoardCell cell, Direction direction)
    {
        List<BoardCell> neighborList = new List<BoardCell>();

        BoardCell cell0 = cell;
        BoardCell cell1 = cell0.GetNeighborCell(direction);
        BoardCell cell2 = cell1.GetNeighborCell(direction);

        neighborList.Add(cell0);
        neighborList.Add(cell1);
        neighborList.Add(cell2);

        return neighborList;
    }

    /// <summary>
    /// A tile moves with the wind when it holds an upper piece and is not locked. It also needs an
    /// existing, empty neighbour in that direction.
    /// </summary>
    public List<BoardCell> GetTilesEffectedByWind(Direction direction)
    {
        List<BoardCell> boardCellList = new List<BoardCell>();

        foreach (BoardCell boardCell in boardCells)
        {
            if (boardCell.IsFull && boardCell.GetNeighborCell(direction) != null && boardCell.GetNeighborCell(direction).IsCellEmpty && !boardCell.Locked)
            {
                boardCellList.Add(boardCell);
            }
        }
        return boardCellList;
    }

    public void UnlockTiles()
    {
        foreach (BoardCell boardCell in boardCells)
        {
            boardCell.Locked = false;
        }
    }

    /// <summary>
    /// Takes column before row; a linear scan returns the first cell with those coordinates, or
    /// null.
    /// </summary>
    public BoardCell GetBoardcell(int column, int row)
    {
        foreach (BoardCell boardCell in boardCells)
        {
            if (boardCell.Row == row && boardCell.Column == column)
            {
                return boardCell;
            }
        }
        return null;
    }
}
