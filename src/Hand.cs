/*
 * A hand is a fixed-size array of placeables in which empty slots are null, so IsEmpty and Count
 * look only at non-null entries. SpawnPlaceables fills every slot at random while rejecting
 * certain neighbouring combinations. The other methods fill, clear or replace slots directly.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Hand
{
    private Placeable[] placeables;

    public Placeable[] Placeables
    {
        get { return placeables; }
    }

    public Hand(Placeable[] placeables)
    {
        this.placeables = placeables;
    }

    public bool IsEmpty
    {
        get
        {
            foreach (Placeable placeable in placeables)
            {
                if (placeable != null) { return false; }
            }
            return true;
        }
    }

    public int Count
    {
        get
        {
            int count = 0;
            foreach (Placeable placeable in placeables)
            {
                if (placeable != null) { count++; }
            }
            return count;
        }
    }

    public void SpawnPlaceables()
    {
        placeables = new Placeable[BoardParameters.Hand];
        // Each rule that rejects a draw decrements i, so the loop's increment returns to the same
        // slot for a new draw. For example, if slot 0 is a bomb and slot 1 draws a bomb, i drops
        // to 0 and slot 1 is drawn again. The rules assume every block has both pieces.
        for (int i = 0; i < BoardParameters.Hand; i++)
        {
            placeables[i] = SpawnGenerator.GenerateRandomPlaceable();

            // Rejects two bombs side by side.
            if (i > 0 && placeables[i - 1].PlaceableType == PlaceableType.Bomb && placeables[i].PlaceableType == PlaceableType.Bomb)
            {
                i--;

            }
            // Rejects a block whose pieces are both multicolour. The part after the || also
            // applies at slot 0, since it lacks the i > 0 guard.
            if (i > 0 && placeables[i - 1].PlaceableType == PlaceableType.Block && ((Block)placeables[i - 1]).LowerPiece.PieceColor == PieceColor.Multicolor && ((Block)placeables[i - 1]).UpperPiece.PieceColor == PieceColor.Multicolor
                    || placeables[i].PlaceableType == PlaceableType.Block && ((Block)placeables[i]).LowerPiece.PieceColor == PieceColor.Multicolor && ((Block)placeables[i]).UpperPiece.PieceColor == PieceColor.Multicolor)
            {
                i--;
            }
            // Rejects two neighbouring blocks that each contain at least one multicolour piece.
            if (i > 0 && placeables[i - 1].PlaceableType == PlaceableType.Block)
            {
                if (((Block)placeables[i - 1]).LowerPiece.PieceColor == PieceColor.Multicolor || ((Block)placeables[i - 1]).UpperPiece.PieceColor == PieceColor.Multicolor)
                {
                    if (placeables[i].PlaceableType == PlaceableType.Block)
                    {
                        if (((Block)placeables[i]).LowerPiece.PieceColor == PieceColor.Multicolor || ((Block)placeables[i]).UpperPiece.PieceColor == PieceColor.Multicolor)
                        {
                            i--;
                        }
                    }
                }
            }
            // Rejects a block with a multicolour piece right after a bomb; the next check covers
            // the reverse order.
            if (i > 0 && placeables[i - 1].PlaceableType == PlaceableType.Bomb && placeables[i].PlaceableType == PlaceableType.Block)
            {
                if (((Block)placeables[i]).LowerPiece.PieceColor == PieceColor.Multicolor || ((Block)placeables[i]).UpperPiece.PieceColor == PieceColor.Multicolor)
                { 
                    i--;
                }
            }
            if (i > 0 && placeables[i - 1].PlaceableType == PlaceableType.Block)
            {
                if (((Block)placeables[i - 1]).LowerPiece.PieceColor == PieceColor.Multicolor || ((Block)placeables[i - 1]).UpperPiece.PieceColor == PieceColor.Multicolor)
                {
                    if (placeables[i].PlaceableType == PlaceableType.Bomb)
                    {          
                            i--;
                    }
                }
            }

        }
    }

    /// <summary>
    /// Fills slot 0 if free, else slot 1; later slots are never filled here, and the placeable is
    /// dropped when both are taken.
    /// </summary>
    public void AddOnePlacable(Placeable placeable)
    {
        if (placeables[0] == null)
        {
            placeables[0] = placeable;
        }
        else if (placeables[1] == null)
        {
            placeables[1] = placeable;
        }
    }

    public void RemovePlaceable(Placeable placeable)
    {
        for (int i = 0; i < placeables.Length; i++)
        {
            // Compares references, so every slot holding this same object is cleared.
            if (placeables[i] == placeable) { placeables[i] = null; }
        }
    }

    public void RemoveAllPlaceables()
    {
        for (int i = 0; i < placeables.Length; i++)
        {
            placeables[i] = null;
        }
    }

    public void SpawnOnePlaceable(int i)
    {
        // Replaces the whole array, leaving every slot except i null.
        placeables = new Placeable[BoardParameters.Hand];
        placeables[i] = SpawnGenerator.GenerateRandomPlaceable();
    }

    /// <summary>
    /// Requires no more items than BoardParameters.Hand; the remaining slots stay null.
    /// </summary>
    public void SpawnSpecificPlaceables(Placeable[] specificPlaceables)
    {
        placeables = new Placeable[BoardParameters.Hand];
        for (int i = 0; i < specificPlaceables.Length; i++)
        {
            placeables[i] = specificPlaceables[i];
        }
    }

    /// <summary>
    /// Casts each slot to Block, so null slots stay null in the list and a bomb throws
    /// InvalidCastException.
    /// </summary>
    public List<Block> GetBlocks()
    {
        List<Block> list = new List<Block>();

        foreach (Placeable placeable in placeables)
        {
            list.Add((Block)placeable);
        }

        return list;
    }
}
