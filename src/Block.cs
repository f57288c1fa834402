/*
 * Pairs an upper and a lower piece as one placeable; the constructor and both setters store any
 * value, null included, without checks.
 */
using System;

/// <summary>
/// Two stacked pieces placed together. Either piece may be null.
/// </summary>
[Serializable]
public class Block : Placeable
{
    private Piece upperPiece;
    private Piece lowerPiece;

    public Block(Piece upperPiece, Piece lowerPiece)
    {
        this.upperPiece = upperPiece;
        this.lowerPiece = lowerPiece;
    }

    public Piece UpperPiece
    {
        get { return upperPiece; }
        set { upperPiece = value; }
    }

    public Piece LowerPiece
    {
        get { return lowerPiece; }
        set { lowerPiece = value; }
    }

    /// <summary>
    /// Fixed for every block, whatever its pieces hold.
    /// </summary>
    public PlaceableType PlaceableType
    {
        get { return PlaceableType.Block; }
    }
}
