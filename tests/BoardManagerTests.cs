/*
 * Builds a 5 by 5 board in the test scene, fires SessionEventController triggers on it and checks
 * the board cells, the Shadow and Highlight sprites of the 25 cell objects, the pieces placed
 * under them and the events heard along the way. Create turns letter strings into cells, hands
 * them to BoardCreator and fires the board-create trigger. Listen hooks static events by name
 * through reflection and hands their removal to Cleanup. Run, given seconds, lets that much play
 * time pass before the asserts that wait on tweens or delays. Cells are indexed 0 to 24 in row
 * order: row i / 5, column i % 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BoardManagerTests : SceneTest
{
    /// <summary>
    /// xUnit makes a new instance for each Fact, so this Run comes before every test.
    /// </summary>
    public BoardManagerTests()
    {
        Run();
    }

    private BoardCell Cell(int i)
    {
        return scene.Cells[i].BoardCell;
    }

    /// <summary>
    /// The true argument takes in inactive children too; First throws when no renderer has that
    /// name.
    /// </summary>
    private SpriteRenderer Part(int i, string name)
    {
        return scene.Cells[i].GetComponentsInChildren<SpriteRenderer>(true).First(r => r.name == name);
    }

    /// <summary>
    /// Indices come back ascending, so the asserts compare them with sorted arrays.
    /// </summary>
    private int[] Lit()
    {
        return Enumerable.Range(0, 25).Where(i => Part(i, "Highlight").enabled).ToArray();
    }

    private int[] Shadowed()
    {
        return Enumerable.Range(0, 25).Where(i => Part(i, "Shadow").enabled).ToArray();
    }

    /// <summary>
    /// Gives null while no piece controller hangs under the cell, which the wind test checks before
    /// the piece appears.
    /// </summary>
    private PieceController PieceUnder(int i)
    {
        return scene.Cells[i].GetComponentInChildren<PieceController>();
    }

    private static SpriteHandler Sprites
    {
        get { return GenericSingletonMonoBehaviour<SpriteHandler>.Instance; }
    }

    /// <summary>
    /// Each layer is 25 letters in row order: '.' no piece, else R C B P Y M.
    /// </summary>
    private Board Create(string lower, string upper = "")
    {
        // Spaces only split the letters into rows of five and are removed before indexing.
        lower = lower.Replace(" ", "");
        upper = upper.Replace(" ", "");
        List<BoardCell> cells = new List<BoardCell>();
        for (int i = 0; i < 25; i++)
        {
            // Index 7 is row 1, column 2; each Block takes the upper piece first, then the lower.
            cells.Add(new BoardCell(i / 5, i % 5, new Block(PieceAt(upper, i), PieceAt(lower, i))));
        }
        Board board = BoardCreator.CreateBoard(cells);
        // The board is shown through this trigger, so a test that records create events must call
        // Listen before Create.
        SessionEventController.TriggerBoardCreate(board);
        return board;
    }

    private static Piece PieceAt(string layer, int i)
    {
        // A layer shorter than 25 letters leaves the rest empty, so Create("R") puts one red piece
        // at index 0 and nothing else. The colour is the letter's position in "RCBPYM".
        return i < layer.Length && layer[i] != '.' ? new Piece((PieceColor)"RCBPYM".IndexOf(layer[i])) : null;
    }

    /// <summary>
    /// GetEvent returns null for a name it doesn't know, and AddEventHandler throws when the
    /// handler's delegate type differs from the event's. That is why placed++ lambdas are cast to
    /// Action, since their natural type would be Func&lt;int&gt;.
    /// </summary>
    private void Listen(string name, Delegate handler, Type hub = null)
    {
        EventInfo info = (hub ?? typeof(SessionEventController)).GetEvent(name);
        info.AddEventHandler(null, handler);
        // Without this removal, static handlers left by one test would fire in the next.
        Cleanup(() => info.RemoveEventHandler(null, handler));
    }

    [Fact]
    public void BoardShownThenCleaned()
    {
        List<string> events = new List<string>();
        // Each cell object is named by its index, so the handler checks that the cell passed in is
        // the one at that index.
        Listen("OnUpperPiecePlaceWhenCreate", (Piece p, Transform t, BoardCell c) => events.Add("upper " + p.PieceColor + " " + t.name + " " + (c == Cell(int.Parse(t.name)))));
        Listen("OnLowerPiecePlaceWhenCreate", (Piece p, Transform t, BoardCell c) => events.Add("lower " + p.PieceColor + " " + t.name + " " + (c == Cell(int.Parse(t.name)))));
        Listen("OnPieceClear", (Piece p) => events.Add("clear " + p.PieceColor));

        // Cell 7 holds upper blue over lower red and cell 9 lower yellow. The events are expected
        // upper before lower within cell 7, then cell 9, and only cells with a lower piece get a
        // shadow.
        Board board = Create("..... ..R.Y", "..... ..B..");

        for (int i = 0; i < 25; i++)
        {
            Assert.Same(board.GetBoardCells[i / 5, i % 5], Cell(i));
        }
        Assert.Equal(new[] { "upper Blue 7 True", "lower Red 7 True", "lower Yellow 9 True" }, events);
        Assert.Equal(new[] { 7, 9 }, Shadowed());
        // The shadow is already fully opaque straight after creation, with no Run in between.
        Assert.Equal(1f, Part(7, "Shadow").color.a);

        events.Clear();
        SessionEventController.TriggerBoardClean(board);

        // Cleaning reports one clear per piece in the same order as creation and hides every
        // shadow.
        Assert.Equal(new[] { "clear Blue", "clear Red", "clear Yellow" }, events);
        Assert.Empty(Shadowed());
    }

    [Fact]
    public void BlockPlacedOnlyOnCellWithNoLowerPieceAndBombAnswers()
    {
        Create("R");
        // The highlight is switched on by hand so the placement can be seen to turn it off.
        Part(3, "Highlight").enabled = true;
        Block block = new Block(new Piece(PieceColor.Blue), new Piece(PieceColor.Yellow));
        List<string> answers = new List<string>();

        // The callback gets an empty flag, the cell and its transform; an empty cell answers true
        // and the block's two pieces land on it.
        SessionEventController.TriggerBlockRaycastHitCell("3", block, (empty, cell, t) => answers.Add(empty + " " + (cell == Cell(3)) + " " + t.name + " " + (cell.LowerPiece == null)));

        Assert.Equal("True True 3 True", answers.Single());
        Assert.Same(block.LowerPiece, Cell(3).LowerPiece);
        Assert.Same(block.UpperPiece, Cell(3).UpperPiece);
        Assert.Equal(new[] { 0, 3 }, Shadowed());
        Assert.Empty(Lit());
        Assert.True(scene.Cells[3].GetComponentInChildren<ParticleSystem>().isPlaying);
        Run(0.4f);
        Assert.Equal(1f, Part(3, "Shadow").color.a);

        // Cell 0 already has a lower piece, so the answer is false, no cyan piece is added and no
        // particles play.
        SessionEventController.TriggerBlockRaycastHitCell("0", new Block(null, new Piece(PieceColor.Cyan)), (empty, cell, t) => answers.Add(empty + " " + (cell == Cell(0)) + " " + t.name));

        Assert.Equal("False True 0", answers[1]);
        Assert.Equal(PieceColor.Red, Cell(0).LowerPiece.PieceColor);
        Assert.DoesNotContain(Cell(0).GetPieceList(), p => p.PieceColor == PieceColor.Cyan);
        Assert.False(scene.Cells[0].GetComponentInChildren<ParticleSystem>().isPlaying);

        // The bomb's empty flag is false on a cell with pieces, and the shadows stay as they were.
        SessionEventController.TriggerBombRaycastHitCell("3", (empty, cell) => answers.Add("bomb " + empty + " " + (cell == Cell(3))));
        Assert.Equal(new[] { 0, 3 }, Shadowed());
        // Empty cell 4 gets a shadow by hand; the bomb answers true there and the shadow goes off
        // again.
        Part(4, "Shadow").enabled = true;
        SessionEventController.TriggerBombRaycastHitCell("4", (empty, cell) => answers.Add("bomb " + empty + " " + (cell == Cell(4))));

        Assert.Equal(new[] { "bomb False True", "bomb True True" }, answers.Skip(2));
        Assert.Equal(new[] { 0, 3 }, Shadowed());
    }

    [Fact]
    public void BlockAndBombDragHighlights()
    {
        Create("..... ..R..");

        // A block drag lights only empty cells: 6 and 8, but not 7, which holds red; "Border"
        // clears all highlights.
        SessionEventController.TriggerBlockDragRaycastHitCell("6");
        Assert.Equal(new[] { 6 }, Lit());
        SessionEventController.TriggerBlockDragRaycastHitCell("7");
        Assert.Empty(Lit());
        SessionEventController.TriggerBlockDragRaycastHitCell("8");
        Assert.Equal(new[] { 8 }, Lit());
        SessionEventController.TriggerBlockDragRaycastHitCell("Border");
        Assert.Empty(Lit());

        // A bomb drag works the other way round, lighting only the occupied cell, with the red
        // sprite. That sprite goes back to default when the drag leaves the cell or ends.
        SessionEventController.TriggerBombDragRaycastHitCell("8");
        Assert.Empty(Lit());
        SessionEventController.TriggerBombDragRaycastHitCell("7");
        Assert.Equal(new[] { 7 }, Lit());
        Assert.Same(Sprites.highlightRed, Part(7, "Highlight").sprite);
        SessionEventController.TriggerBombDragRaycastHitCell("Border");
        Assert.Empty(Lit());
        Assert.Same(Sprites.highlightDefault, Part(7, "Highlight").sprite);

        SessionEventController.TriggerBombDragRaycastHitCell("7");
        SessionEventController.TriggerBombDragEnd();
        Assert.Empty(Lit());
        Assert.Same(Sprites.highlightDefault, Part(7, "Highlight").sprite);
    }

    [Fact]
    public void BigBombAndHurricaneDragHighlights()
    {
        Create("");

        // The big bomb lights a 3 by 3 square around the hit cell, cut off at the edges. Corner 0
        // gives rows 0 to 1 and columns 0 to 1, so cells 0, 1, 5 and 6.
        SessionEventController.TriggerBigBombDragRaycastHitCell("0");
        Assert.Equal(new[] { 0, 1, 5, 6 }, Lit());
        SessionEventController.TriggerBigBombDragRaycastHitCell("4");
        Assert.Equal(new[] { 3, 4, 8, 9 }, Lit());
        SessionEventController.TriggerBigBombDragRaycastHitCell("20");
        Assert.Equal(new[] { 15, 16, 20, 21 }, Lit());
        SessionEventController.TriggerBigBombDragRaycastHitCell("24");
        Assert.Equal(new[] { 18, 19, 23, 24 }, Lit());
        SessionEventController.TriggerBigBombDragRaycastHitCell("12");
        Assert.Equal(new[] { 6, 7, 8, 11, 12, 13, 16, 17, 18 }, Lit());
        SessionEventController.TriggerBigBombDragRaycastHitCell("Border");
        Assert.Empty(Lit());
        SessionEventController.TriggerBigBombDragRaycastHitCell("0");
        SessionEventController.TriggerBigBombDragEnd();
        Assert.Empty(Lit());

        // The hurricane lights the hit cell's whole row and column. Cell 13 (row 2, column 3)
        // gives 10 to 14 plus 3, 8, 18 and 23.
        SessionEventController.TriggerHurricaneDragRaycastHitCell("13");
        Assert.Equal(new[] { 3, 8, 10, 11, 12, 13, 14, 18, 23 }, Lit());
        SessionEventController.TriggerHurricaneDragRaycastHitCell("0");
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 10, 15, 20 }, Lit());
        SessionEventController.TriggerHurricaneDragRaycastHitCell("Border");
        Assert.Empty(Lit());
        SessionEventController.TriggerHurricaneDragRaycastHitCell("24");
        SessionEventController.TriggerHurricaneDragEnd();
        Assert.Empty(Lit());
    }

    [Fact]
    public void StormAndColorBombDragHighlights()
    {
        Create("..... ..RR.", "..... ..B..");

        // A storm drag lights only cells with an upper piece: 7 has blue over red, while 8 holds
        // only a lower red.
        SessionEventController.TriggerStormDragRaycastHitCell("8");
        Assert.Empty(Lit());
        SessionEventController.TriggerStormDragRaycastHitCell("7");
        Assert.Equal(new[] { 7 }, Lit());
        SessionEventController.TriggerStormDragRaycastHitCell("Border");
        Assert.Empty(Lit());
        SessionEventController.TriggerStormDragRaycastHitCell("7");
        SessionEventController.TriggerStormDragEnd();
        Assert.Empty(Lit());

        // A colour-bomb drag lights any cell holding a piece, 7 or 8, but not empty 6.
        SessionEventController.TriggerColorBombsDragRaycastHitCell("6");
        Assert.Empty(Lit());
        SessionEventController.TriggerColorBombsDragRaycastHitCell("8");
        Assert.Equal(new[] { 8 }, Lit());
        SessionEventController.TriggerColorBombsDragRaycastHitCell("7");
        Assert.Equal(new[] { 7 }, Lit());
        SessionEventController.TriggerColorBombsDragRaycastHitCell("Border");
        Assert.Empty(Lit());
        SessionEventController.TriggerColorBombsDragRaycastHitCell("8");
        SessionEventController.TriggerColorBombsDragEnd();
        Assert.Empty(Lit());
    }

    [Fact]
    public void HurricanePushesUpperPiecesOneCellAlongTheCross()
    {
        // Cells 6, 7, 11, 12, 13, 14 and 17 each hold blue over red.
        Create("..... .RR.. .RRRR ..R.. .....", "..... .BB.. .BBBB ..B.. .....");
        Piece north = Cell(7).UpperPiece, west = Cell(11).UpperPiece, south = Cell(17).UpperPiece;
        List<string> events = new List<string>();
        Listen("OnPieceDropped", (Piece p, Direction d) => events.Add("dropped " + d + " " + scene.Cells.First(x => x.BoardCell.UpperPiece == p).name));
        Listen("OnPieceMovedOnCell", (Piece p, BoardCell c) => events.Add("moved " + scene.Cells.First(x => x.BoardCell == c).name));

        // Hitting 12 pushes the upper pieces one step away along the cross: 7 to 2, 11 to 10 and
        // 17 to 22, each landing as a lower piece. The one at 13 stays, since 14 is full. The next
        // three hits are expected to add no events.
        SessionEventController.TriggerHurricaneAction(Cell(12));
        SessionEventController.TriggerHurricaneAction(Cell(2));
        SessionEventController.TriggerHurricaneAction(Cell(22));
        SessionEventController.TriggerHurricaneAction(Cell(14));

        Assert.Equal(new[] { "dropped N 7", "moved 2", "dropped W 11", "moved 10", "dropped S 17", "moved 22" }, events);
        Assert.Same(north, Cell(2).LowerPiece);
        Assert.Same(west, Cell(10).LowerPiece);
        Assert.Same(south, Cell(22).LowerPiece);
        Assert.Equal(new[] { 6, 12, 13, 14 }, Enumerable.Range(0, 25).Where(i => Cell(i).UpperPiece != null));
        Assert.Equal(PieceColor.Red, Cell(7).LowerPiece.PieceColor);
    }

    [Fact]
    public void EarthquakeRemovesRoundedUpThirtyPercentOfPieces()
    {
        List<Piece> exploded = new List<Piece>();
        Listen("OnPieceExploded", (Piece p) => exploded.Add(p));
        Create("");
        // On an empty board the earthquake explodes nothing.
        SessionEventController.TriggerEarthquakeAction();
        Assert.Empty(exploded);

        // 4 lower and 3 upper pieces make 7. 30% of 7 is 2.1, which rounds up to 3 explosions.
        Create("RCB.Y", "PYM");
        List<Piece> before = Enumerable.Range(0, 25).SelectMany(i => Cell(i).GetPieceList()).ToList();

        SessionEventController.TriggerEarthquakeAction();

        List<Piece> after = Enumerable.Range(0, 25).SelectMany(i => Cell(i).GetPieceList()).ToList();
        Assert.Equal(3, exploded.Distinct().Count());
        Assert.Equal(before.Except(exploded), after);
        // No upper piece may be left floating without a lower one, and the shadows must match the
        // lower pieces.
        Assert.All(Enumerable.Range(0, 25), i => Assert.True(Cell(i).UpperPiece == null || Cell(i).LowerPiece != null));
        Assert.Equal(Enumerable.Range(0, 25).Where(i => Cell(i).LowerPiece != null), Shadowed());
    }

    [Fact]
    public void ColorBombClearsOneColourAndDropsUpperPieces()
    {
        // The hit cell's top piece is red, and reds sit at upper 7, lower 8, lower 9 and both
        // layers of 13, five in all.
        Create("..... ..BRR ...R. ..B..", "..... ..RY. ...R.");
        Piece yellow = Cell(8).UpperPiece;
        List<string> events = new List<string>();
        Listen("OnPieceExploded", (Piece p) => events.Add("exploded " + p.PieceColor));
        Listen("OnDropUpperPieceDown", (Piece p) => events.Add("down " + (p == yellow)));

        SessionEventController.TriggerColorBombAction(Cell(7));

        // The yellow at 8 drops down after the first two red explosions. The blue pieces at 7 and
        // 17 stay.
        Assert.Equal(new[] { "exploded Red", "exploded Red", "down True", "exploded Red", "exploded Red", "exploded Red" }, events);
        Assert.Null(Cell(7).UpperPiece);
        Assert.Equal(PieceColor.Blue, Cell(7).LowerPiece.PieceColor);
        Assert.Same(yellow, Cell(8).LowerPiece);
        Assert.Null(Cell(8).UpperPiece);
        Assert.Empty(Cell(9).GetPieceList());
        Assert.Empty(Cell(13).GetPieceList());
        Assert.Equal(new[] { 7, 8, 17 }, Shadowed());
    }

    [Fact]
    public void MulticolorPiecePlacedOnCell()
    {
        Create("");
        int placed = 0;
        Listen("OnMulticolorPiecePlaced", (Action)(() => placed++));
        Part(3, "Highlight").enabled = true;

        SessionEventController.TriggerMulticolorPieceAction(Cell(3));

        PieceController piece = PieceUnder(3);
        Assert.True(piece.gameObject.activeSelf);
        Assert.Equal(PieceColor.Multicolor, piece.Piece.PieceColor);
        Assert.Same(Sprites.pieceColorMulticolor, piece.PieceSprite.sprite);
        Assert.False(piece.MoveAnimSprite.enabled);
        Assert.True(piece.PieceAnimator.GetBool("MulticolorTransform"));
        Assert.Same(piece.Piece, Cell(3).LowerPiece);
        Assert.Null(Cell(3).UpperPiece);
        Assert.Equal(new[] { 3 }, Shadowed());
        Assert.Empty(Lit());
        Assert.Equal(1, placed);
        // The piece starts at zero scale and has grown to full size 0.4 s later.
        Assert.Equal(Vector3.zero, piece.transform.localScale);
        Run(0.4f);
        Assert.Equal(Vector3.one, piece.transform.localScale);
        piece.gameObject.SetActive(false);
        // Once deactivated, the same piece controller comes back from the pool.
        Assert.Same(piece, ObjectPool.current.GetPooledPiece());
    }

    [Fact]
    public void MulticolorBombTurnsFourNearestPiecesOfTheColour()
    {
        // Red lower pieces sit at 0, 4, 11, 12, 13 and 20, and a red upper piece at 7.
        Create("R...R ..Y.. .RRR. ..... R....", "..... ..R.. ..B..");
        List<string> events = new List<string>();
        List<float> times = new List<float>();
        List<Piece> turned = new List<Piece>();
        Listen("OnMakePieceMulticolor", (Piece p, bool left, int order, bool nl, bool rainbow) =>
        {
            turned.Add(p);
            times.Add(Time.time);
            events.Add(left + " " + order + " " + nl + " " + rainbow);
        });
        Listen("OnMulticolorPiecePlaced", (Action)(() => times.Add(Time.time)));

        SessionEventController.TriggerMulticolorBombAction(Cell(11));
        // Only the hit cell's piece turns at once; the rest follow after the Run.
        Assert.Single(turned);
        Run(0.5f);

        Assert.Same(Cell(11).LowerPiece, turned[0]);
        Assert.Equal("True 78 False False", events[0]);
        Assert.Same(Cell(7).UpperPiece, turned[2]);
        // The three turned next are at 7, 12 and 13, so the farther reds at 0, 4 and 20 stay
        // unturned; at 7 it is the upper red, not the yellow below it.
        Assert.Equal(new[] { 7, 12, 13 }, turned.Skip(1).Select(p => Enumerable.Range(0, 25).First(i => Cell(i).GetPieceList().Contains(p))).OrderBy(i => i));
        Assert.Equal(5, times.Count);
        for (int i = 1; i < 4; i++)
        {
            // The turns come 0.1 s apart, with some slack for the frame step; the placed event
            // shares the fourth turn's time.
            Assert.InRange(times[i] - times[i - 1], 0.1f - Frame / 2, 0.1f + Frame * 1.5f);
        }
        Assert.Equal(times[3], times[4]);
    }

    [Fact]
    public void MulticolorPieceNLTurnsTheTopPieceOfTheBoosterCell()
    {
        Create("..R", "..B");
        List<string> events = new List<string>();
        Listen("OnMakePieceMulticolor", (Piece p, bool left, int order, bool nl, bool rainbow) => events.Add((p == Cell(2).UpperPiece) + " " + left + " " + order + " " + nl + " " + rainbow));
        Listen("OnMulticolorPiecePlaced", (Action)(() => events.Add("placed")));
        BoardCell target = null;

        // The booster callback hands back the hit cell, which the NL action then gets.
        SessionEventController.TriggerBoosterRaycastHitCell("2", cell => target = cell);
        SessionEventController.TriggerMulticolorPieceNLAction(target);

        Assert.Same(Cell(2), target);
        // The piece turned is cell 2's upper blue, with order 20 and the NL flag set, followed by
        // one placed event.
        Assert.Equal(new[] { "True False 20 True False", "placed" }, events);
    }

    [Fact]
    public void HammerAndMatchHideShadowOnlyWhenNoLowerPieceIsLeft()
    {
        Create("..RRR", "..B");

        // As the asserts show, PopPiece takes the upper blue first; the red below keeps cell 2's
        // shadow on until the second pop.
        Cell(2).PopPiece();
        SessionEventController.TriggerHammerDestroy(Cell(2));
        Assert.Equal(new[] { 2, 3, 4 }, Shadowed());

        Cell(2).PopPiece();
        SessionEventController.TriggerHammerDestroy(Cell(2));
        Assert.Equal(new[] { 3, 4 }, Shadowed());

        Cell(4).PopPiece();
        // A match on cell 3, which still holds a piece, leaves the shadows alone; on emptied cell
        // 4 it hides that cell's shadow.
        SessionEventController.TriggerPieceMatchedOnCell(Cell(3));
        Assert.Equal(new[] { 3, 4 }, Shadowed());
        SessionEventController.TriggerPieceMatchedOnCell(Cell(4));
        Assert.Equal(new[] { 3 }, Shadowed());
    }

    [Fact]
    public void WindMovedPieceAppearsAfterDelayAndWaitsWhileGameIsPaused()
    {
        Create("");
        Piece piece = new Piece(PieceColor.Blue);
        ParticleSystem dust = scene.Cells[8].GetComponentInChildren<ParticleSystem>();

        SessionEventController.TriggerPieceMovedOnCell(piece, Cell(8));
        // The cell gets the piece at once; only the visuals wait.
        Assert.Same(piece, Cell(8).LowerPiece);
        Run(0.1f);
        // While the game isn't idle no time is counted: a whole second passes with no dust.
        SessionEventController.TriggerGameIdle(false);
        Run(1f);
        Assert.False(dust.isPlaying);
        SessionEventController.TriggerGameIdle(true);
        Run(0.15f);
        // Dust starts 0.25 s of unpaused time after the move, with the piece still hidden and no
        // shadow.
        Assert.True(dust.isPlaying);
        Assert.Null(PieceUnder(8));
        Assert.Empty(Shadowed());
        Run(0.3f);

        PieceController controller = PieceUnder(8);
        Assert.Same(piece, controller.Piece);
        Assert.Same(Sprites.pieceColorBlue, controller.PieceSprite.sprite);
        // The piece appears with its colour sprite, the lower piece offset and layer (1, 0), and
        // the shadow comes on.
        Assert.Equal(OffsetParameters.lowerPieceBlockOffset, controller.transform.localPosition.y);
        Assert.Equal(GenericSingletonMonoBehaviour<LayerOrderController>.Instance.GetPieceLayer(1, 0), controller.PieceSprite.sortingOrder);
        Assert.Equal(new[] { 8 }, Shadowed());
    }

    [Fact]
    public void MatchReportsEachMatchedCellNameWithTheScore()
    {
        Create("");
        List<string> names = new List<string>();
        // This event lives on UIEventController and has its own delegate type, so the handler is
        // built as that type.
        Listen("OnGetCellNameFromExplode", new UIEventController.StringIntEvent((name, score) => names.Add(name + " " + score)), typeof(UIEventController));

        // The extra cell is not one of the board's, so its name is expected to be left out even
        // though Cell(0) has the same row and column.
        SessionEventController.TriggerMatchOccured(new List<BoardCell> { Cell(12), new BoardCell(0, 0, new Block(null, null)), Cell(3) }, 30);

        Assert.Equal(new[] { "12 30", "3 30" }, names);
    }
}
