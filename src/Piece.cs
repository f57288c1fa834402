/*
 * A single coloured piece, the unit held in a block's upper or lower slot; its colour stays
 * changeable after creation.
 */
using System;

[Serializable]
public class Piece
{
    private PieceColor pieceColor;

    public Piece(PieceColor pieceColor)
    {
        this.pieceColor = pieceColor;
    }

    public PieceColor PieceColor
    {
        get { return pieceColor; }
        set { pieceColor = value; }
    }
}
