/*
 * Checks the board, hand, spawn rules, persistence key names and composite commands directly,
 * without running frames. Boards are built from short text rows, and results are compared as
 * sorted strings of cell names, so they do not depend on order. Most tests build their own
 * objects. The wind test places, locks and moves pieces by hand between queries, so the order of
 * its steps is what the expected results depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ModelTests : SceneTest
{
    private static Board Make(params string[] rows)
    {
        Board board = BoardCreator.CreateBoard();
        for (int i = 0; i < rows.Length; i++)
        {
            for (int j = 0; j < rows[i].Length; j++)
            {
                // The character's index in this string is cast to PieceColor, so 'B' gives
                // (PieceColor)2. Any other character, such as '.', gives -1 and leaves the cell
                // empty.
                int color = "RCBPYM".IndexOf(rows[i][j]);
                if (color >= 0)
                {
                    // Each cell gets a block with no upper piece and only a lower one.
                    board.GetBoardCells[i, j].PlaceBlock(new Block(null, new Piece((PieceColor)color)));
                }
            }
        }
        return board;
    }

    private static string Names(IEnumerable<BoardCell> cells)
    {
        // Each cell becomes its row digit followed by its column digit, so row 2, column 4 is
        // "24". The names are sorted ordinally, and a cell listed twice would appear twice, so an
        // exact match also proves there are no duplicates.
        return string.Join(" ", cells.Select(c => "" + c.Row + c.Column).OrderBy(n => n));
    }

    private static Block Full(PieceColor upper, PieceColor lower)
    {
        return new Block(new Piece(upper), new Piece(lower));
    }

    [Fact]
    public void CreateBoardLinksNeighboursAndKeepsPreMadeCells()
    {
        // A ready-made cell passed to CreateBoard must be the very object found at its position.
        BoardCell made = new BoardCell(1, 3, Full(PieceColor.Red, PieceColor.Blue));
        BoardCell[,] cells = BoardCreator.CreateBoard(new List<BoardCell> { made }).GetBoardCells;

        Assert.Same(made, cells[1, 3]);
        // The upper piece is the one GetTopColor reports.
        Assert.Equal(PieceColor.Red, cells[1, 3].GetTopColor());
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                BoardCell cell = cells[i, j];
                Assert.Equal(i, cell.Row);
                Assert.Equal(j, cell.Column);
                Assert.Same(i > 0 ? cells[i - 1, j] : null, cell.GetNeighborCell(Direction.N));
                Assert.Same(i < 4 ? cells[i + 1, j] : null, cell.GetNeighborCell(Direction.S));
                Assert.Same(j < 4 ? cells[i, j + 1] : null, cell.GetNeighborCell(Direction.E));
                Assert.Same(j > 0 ? cells[i, j - 1] : null, cell.GetNeighborCell(Direction.W));
                Assert.Null(cell.GetNeighborCell(Direction.Empty));
                // Only the pre-made cell at row 1, column 3 may hold anything.
                Assert.Equal(i != 1 || j != 3, cell.IsCellEmpty);
            }
        }
    }

    [Fact]
    public void ExplodeListHoldsRunsGoingSouthAndEastOnce()
    {
        Board board = Make(
            "RRRR.",
            "R....",
            "R...B",
            "....B",
            "..BBB");

        // Row 0 has a run of four going east and column 0 a run of three going south, and both
        // runs share cell 00. Column 4 and row 4 share cell 44. Each shared cell must still be
        // listed once, giving eleven names.
        Assert.Equal("00 01 02 03 10 20 24 34 42 43 44", Names(board.GetCellListToExplode()));
    }

    [Fact]
    public void MulticolourMatchesAnyColourAndTheTopPieceCounts()
    {
        Board board = Make(
            "RMR..",
            ".....",
            "MBB..",
            ".....",
            "YY...");
        // This full block fills the empty third cell of row 4 so that row 4 matches on its upper
        // colour.
        board.GetBoardCells[4, 2].PlaceBlock(Full(PieceColor.Yellow, PieceColor.Cyan));

        // Three runs are expected: a letter between two others in row 0, a letter before two equal
        // ones in row 2, and row 4 closed by the top of a two-piece block.
        Assert.Equal("00 01 02 20 21 22 40 41 42", Names(board.GetCellListToExplode()));
    }

    [Fact]
    public void NoMatchForPairsGapsEmptyCellsOrMixedColours()
    {
        Board board = Make(
            "YY.YR",
            "....R",
            "RMB..",
            "C....",
            "C....");
        // This block has a different colour on top than in the two cells above it, so column 4
        // must not match on its lower colour.
        board.GetBoardCells[2, 4].PlaceBlock(Full(PieceColor.Blue, PieceColor.Red));

        // The pairs, the gap in row 0, the mixed letters in row 2 and the mixed column 0 must all
        // give no match.
        Assert.Empty(board.GetCellListToExplode());
    }

    [Fact]
    public void WindTakesFullUnlockedCellsBesideEmptyOnesUntilMoved()
    {
        Board board = BoardCreator.CreateBoard();
        BoardCell[,] cells = board.GetBoardCells;
        cells[1, 1].PlaceBlock(Full(PieceColor.Red, PieceColor.Blue));
        cells[1, 4].PlaceBlock(Full(PieceColor.Red, PieceColor.Blue));
        cells[2, 0].PlaceBlock(Full(PieceColor.Red, PieceColor.Blue));
        cells[2, 1].PlaceBlock(new Block(null, new Piece(PieceColor.Red)));
        cells[4, 0].PlaceBlock(Full(PieceColor.Red, PieceColor.Blue));
        cells[4, 1].PlaceBlock(new Block(null, new Piece(PieceColor.Red)));
        // Popping the only piece is expected to leave cell 41 empty, which puts it beside the full
        // cell 40.
        cells[4, 1].PopPiece();
        cells[1, 1].Locked = true;

        // Cell 11 is locked, 14 has no east neighbour, and 21 already holds a piece, so only 40
        // qualifies.
        Assert.Equal("40", Names(board.GetTilesEffectedByWind(Direction.E)));
        board.UnlockTiles();
        Assert.Equal("11 40", Names(board.GetTilesEffectedByWind(Direction.E)));
        Assert.Empty(board.GetTilesEffectedByWind(Direction.Empty));

        Piece upper = cells[4, 0].UpperPiece;
        // Moving first and removing after leaves cell 40 with only a lower piece, so it is no
        // longer full.
        cells[4, 1].MovePieceByWind(upper);
        cells[4, 0].RemoveUpperPiece();
        Assert.Same(upper, cells[4, 1].LowerPiece);
        Assert.False(cells[4, 1].IsCellEmpty);
        Assert.Equal("11", Names(board.GetTilesEffectedByWind(Direction.E)));

        Piece kept = cells[2, 1].LowerPiece;
        // A cell that already has a lower piece keeps it when a piece arrives by wind.
        cells[2, 1].MovePieceByWind(new Piece(PieceColor.Yellow));
        Assert.Same(kept, cells[2, 1].LowerPiece);
    }

    private static bool HasMulticolour(Placeable placeable)
    {
        // A Bomb or a null slot fails the cast and counts as not multicolour.
        Block block = placeable as Block;
        return block != null && (block.UpperPiece.PieceColor == PieceColor.Multicolor || block.LowerPiece.PieceColor == PieceColor.Multicolor);
    }

    [Fact]
    public void SpawnedHandsKeepTheRules()
    {
        Hand hand = new Hand(new Placeable[2]);
        int bombs = 0, multicolour = 0;
        // Repeating the draw 3000 times checks the pairing rules on every hand and also requires
        // that bombs and multicolour blocks each appear at least once.
        for (int n = 0; n < 3000; n++)
        {
            hand.SpawnPlaceables();
            Placeable[] p = hand.Placeables;
            Assert.Equal(2, hand.Count);
            Assert.False(p[0] is Bomb && p[1] is Bomb);
            Assert.False(HasMulticolour(p[0]) && HasMulticolour(p[1]));
            Assert.False(p[0] is Bomb && HasMulticolour(p[1]) || HasMulticolour(p[0]) && p[1] is Bomb);
            foreach (Block block in p.OfType<Block>())
            {
                Assert.False(block.UpperPiece.PieceColor == PieceColor.Multicolor && block.LowerPiece.PieceColor == PieceColor.Multicolor);
                Assert.NotEqual(PieceColor.Empty, block.UpperPiece.PieceColor);
                Assert.NotEqual(PieceColor.Empty, block.LowerPiece.PieceColor);
            }
            bombs += p.Count(x => x is Bomb);
            multicolour += p.Count(HasMulticolour);
        }
        Assert.NotEqual(0, bombs);
        Assert.NotEqual(0, multicolour);
    }

    [Fact]
    public void SpawnOneAndSpecificPlaceablesReplaceTheHand()
    {
        Bomb bomb = new Bomb();
        Hand hand = new Hand(new Placeable[] { bomb, bomb });

        // The hand is expected to hold null in slot 0 and a new placeable in slot 1.
        hand.SpawnOnePlaceable(1);
        Assert.Null(hand.Placeables[0]);
        Assert.NotNull(hand.Placeables[1]);

        // A shorter array fills the front of the hand and clears the rest, and a longer one
        // throws.
        hand.SpawnSpecificPlaceables(new Placeable[] { bomb });
        Assert.Same(bomb, hand.Placeables[0]);
        Assert.Null(hand.Placeables[1]);
        Assert.Throws<IndexOutOfRangeException>(() => hand.SpawnSpecificPlaceables(new Placeable[] { bomb, bomb, bomb }));
    }

    [Fact]
    public void AddOneAndRemovePlaceableByReference()
    {
        Block left = Full(PieceColor.Red, PieceColor.Blue);
        Block right = Full(PieceColor.Red, PieceColor.Blue);
        Hand hand = new Hand(new Placeable[] { left, right });

        // Removal matches by reference, so an equal-looking block that is not in the hand changes
        // nothing.
        hand.RemovePlaceable(Full(PieceColor.Red, PieceColor.Blue));
        Assert.Equal(2, hand.Count);
        hand.RemovePlaceable(right);
        Assert.Same(left, hand.Placeables[0]);
        Assert.Null(hand.Placeables[1]);
        hand.RemovePlaceable(left);
        Assert.True(hand.IsEmpty);
        // After the hand is emptied, the added placeable lands in the first slot.
        hand.AddOnePlacable(right);
        Assert.Same(right, hand.Placeables[0]);
        Assert.Null(hand.Placeables[1]);
    }

    [Fact]
    public void EveryPersistanceKeyIsStoredUnderItsOwnName()
    {
        foreach (string name in Enum.GetNames(typeof(PersistanceKeys)))
        {
            // Parsing a name and printing it back gives the same name only when no two names share
            // a value.
            Assert.Equal(name, Enum.Parse(typeof(PersistanceKeys), name).ToString());
        }
    }

    [Fact]
    public void GetBlocksThrowsOnABomb()
    {
        Block block = Full(PieceColor.Red, PieceColor.Blue);

        // Null slots come back as null, while a Bomb slot fails its cast to Block.
        Assert.Equal(new Block[] { block, null }, new Hand(new Placeable[] { block, null }).GetBlocks());
        Assert.Throws<InvalidCastException>(() => new Hand(new Placeable[] { block, new Bomb() }).GetBlocks());
    }

    [Fact]
    public void CompositeCommandRunsItsQueueInOrderOnce()
    {
        List<int> ran = new List<int>();
        CompositeCommand inner = new CompositeCommand();
        inner.AddCommand(new ActionCommand(() => ran.Add(2)));
        CompositeCommand composite = new CompositeCommand();
        composite.AddCommand(new ActionCommand(() => ran.Add(1)));
        composite.AddCommand(inner);
        composite.AddCommand(new ActionCommand(() => ran.Add(3)));

        Assert.Empty(ran);
        composite.Execute();
        // The second Execute must add nothing, and the nested composite runs at its place in the
        // queue.
        composite.Execute();
        Assert.Equal(new[] { 1, 2, 3 }, ran);
    }
}
