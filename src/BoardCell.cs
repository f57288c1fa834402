/*
 * A board cell holds one Block and treats its two pieces as a small stack. The lower slot fills
 * first, the upper slot sits on top, and pops take the upper piece first. Piece properties read
 * and write straight through to the Block, so a block placed with PlaceBlock is shared, not
 * copied. Emptiness is a separately stored flag rather than derived from the pieces. Neighbour
 * links live in a direction-keyed map filled from outside.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class BoardCell
{
    private int row;
    private int column;
    private Block block = new Block(null, null);
    private Dictionary<Direction, BoardCell> neighborCells;
    private bool isCellEmpty;

    public BoardCell(int row, int column, Block block)
    {
        this.row = row;
        this.column = column;
        this.block = block;
        // Requires a non-null block; the cell starts empty exactly when that block has no lower
        // piece.
        isCellEmpty = (LowerPiece == null) ? true : false;
        neighborCells = new Dictionary<Direction, BoardCell>();
        Locked = false;
    }

    public bool Locked { get; set; }

    public int Row
    {
        get { return row; }
        set { row = value; }
    }

    public int Column
    {
        get { return column; }
        set { column = value; }
    }

    public Block Block
    {
        get { return block; }
        set { block = value; }
    }

    public Piece UpperPiece
    {
        get { return block.UpperPiece; }
        set { block.UpperPiece = value; }
    }

    public Piece LowerPiece
    {
        get { return block.LowerPiece; }
        set { block.LowerPiece = value; }
    }

    /// <summary>
    /// Full means the upper slot is taken, so a cell with only a lower piece can still accept one
    /// more.
    /// </summary>
    public bool IsFull
    {
        get { return !(UpperPiece == null); }
    }

    public bool IsCellEmpty
    {
        get { return isCellEmpty; }
        set { isCellEmpty = value; }
    }

    /// <summary>
    /// Fills the lower slot first, then the upper one; a push into a full cell is dropped silently.
    /// </summary>
    public void PushPiece(Piece piece)
    {
        if (!IsFull)
        {
            if (LowerPiece != null) { UpperPiece = piece; } else if (LowerPiece == null) { LowerPiece = piece; }
        }
    }

    public Piece GetTopmostPiece()
    {
        Piece topmostPiece = null;
        if (UpperPiece != null) { topmostPiece = UpperPiece;} else if (LowerPiece != null) { topmostPiece = LowerPiece; }
        return topmostPiece;
    }

    /// <summary>
    /// Takes the upper piece if present, and only removing the lower piece marks the cell empty.
    /// Returns null when both slots are empty.
    /// </summary>
    public Piece PopPiece()
    {
        Piece piece = null;
        if (UpperPiece != null)
        {
            piece = UpperPiece;
            UpperPiece = null;
        }
        else if (LowerPiece != null)
        {
            piece = LowerPiece;
            LowerPiece = null;
            IsCellEmpty = true;
        }
        return piece;
    }

    /// <summary>
    /// Does nothing without an upper piece; if the lower slot is empty, the upper piece simply
    /// moves down.
    /// </summary>
    public void SwapPieces()
    {
        if (UpperPiece != null)
        {
            Piece piece = UpperPiece;
            UpperPiece = LowerPiece;
            LowerPiece = piece;
        }
    }

    public void DropUpperPieceDown()
    {
        if (UpperPiece != null && LowerPiece == null) { LowerPiece = UpperPiece; UpperPiece = null; }
    }

    public void PlaceBlock(Block other)
    {
        block = other;
        IsCellEmpty = false;
    }

    public void RemoveUpperPiece() { UpperPiece = null; }

    /// <summary>
    /// Counts the slots whose piece has the given colour, from 0 to 2; a red-over-red cell returns
    /// 2 for red.
    /// </summary>
    public int Contains(PieceColor color)
    {
        int containsCounter = 0;
        if (LowerPiece != null) { if (LowerPiece.PieceColor == color) { containsCounter++; } }
        if (UpperPiece != null) { if (UpperPiece.PieceColor == color) { containsCounter++; } }
        return containsCounter;
    }

    public void MovePieceByWind(Piece piece)
    {
        if (LowerPiece == null)
        {
            LowerPiece = piece;
            IsCellEmpty = false;
        }
    }

    /// <summary>
    /// Uses the dictionary indexer, so an unset direction throws; BoardCreator sets all five
    /// directions, with edges set to null.
    /// </summary>
    public BoardCell GetNeighborCell(Direction direction)
    {
        return neighborCells[direction];
    }

    /// <summary>
    /// Gives Empty when there is no neighbour or the neighbour holds no piece.
    /// </summary>
    public PieceColor GetNeighbourColor(Direction dir)
    {
        PieceColor neighbourColor = PieceColor.Empty;

        if (GetNeighborCell(dir) != null)
        {
            if (GetNeighborCell(dir).GetTopmostPiece() != null)
            {
                neighbourColor = GetNeighborCell(dir).GetTopmostPiece().PieceColor;
            }
        }

        return neighbourColor;
    }

    /// <summary>
    /// Null links are dropped, so a corner cell returns two neighbours and an interior cell four.
    /// </summary>
    public List<BoardCell> GetNeighbourList()
    {
        List<BoardCell> boardCellList = new List<BoardCell>();
        foreach (KeyValuePair<Direction, BoardCell> cell in neighborCells)
        {
            if (cell.Value != null) { boardCellList.Add(cell.Value); }
        }
        return boardCellList;
    }

    public List<Piece> GetPieceList()
    {
        List<Piece> pieceList = new List<Piece>();
        if (UpperPiece != null) { pieceList.Add(UpperPiece); }
        if (LowerPiece != null) { pieceList.Add(LowerPiece); }
        return pieceList;
    }

    public bool IsNeighbour(BoardCell cell)
    {
        if (GetNeighbourList().Contains(cell)) { return true; }
        return false;
    }

    public PieceColor GetTopColor()
    {
        PieceColor topColor = PieceColor.Empty;
        if (GetTopmostPiece() != null)
        {
            topColor = GetTopmostPiece().PieceColor;
        }
        return topColor;
    }

    public void SetNeighborCells(BoardCell neighborCell, Direction direction)
    {
        neighborCells[direction] = neighborCell;
    }

    /// <summary>
    /// Swaps in a fresh pieceless block rather than clearing slots, so a block shared with another
    /// holder keeps its pieces.
    /// </summary>
    public void Clear()
    {
        block = new Block(null, null);
        IsCellEmpty = true;
    }
}
