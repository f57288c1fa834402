/*
 * Keeps a grid of cell controllers in step with the board model and drives what the player sees
 * while blocks and boosters are dragged and used. Static SessionEventController events feed the
 * handlers: board creation and cleanup, raycast hits during drags, and booster actions such as
 * hurricane, earthquake and colour bombs. Drag handlers share prevHighlightedCellName, so only one
 * highlight pattern is tracked at a time, and each drag-end handler resets it. Booster actions
 * change pieces on the BoardCell model and raise events so that piece views explode, drop or move.
 * A few public helpers let other code look up controllers, show or hide shadows, or toggle cell
 * collision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoardManager : GenericSingletonMonoBehaviour<BoardManager>
 {
    /// <summary>
    /// Assigned in the inspector. A cell's GameObject name, parsed as an integer, is used as its
    /// index here, so list order must match the board's row-major order.
    /// </summary>
    [SerializeField]
    private List<BoardCellController> cellControllers;

    /// <summary>
    /// Name of the cell highlighted by the last drag hit, or null when none is. Every drag handler
    /// reads and writes it, so only one drag may be active at a time.
    /// </summary>
    private string prevHighlightedCellName;
    /// <summary>
    /// Snapshot of all pieces, rebuilt by GetPiecesCountOnBoard before an earthquake and shrunk as
    /// random pieces are destroyed.
    /// </summary>
    private List<Piece> piecesOnBoard;
    /// <summary>
    /// Raised by GenerateMulticolorPieceOnCell with the cell whose piece was made multicolour.
    /// </summary>
    public event Action<BoardCell> OnRanbowPieceCreated;
    /// <summary>
    /// Each subscription here is undone in OnDisable. Because the events are static, a handler left
    /// attached would keep firing on this instance after it is disabled.
    /// </summary>
    private void OnEnable()
    {
        SessionEventController.OnBoardCreate += OnBoardCreate;
        SessionEventController.OnBoardClean += OnBoardClean;

        SessionEventController.OnBlockRaycastHitCell += OnBlockRaycastHitCell;
        SessionEventController.OnBlockDragRaycastHitCell += OnBlockDragRaycastHitCell;
        SessionEventController.OnBombRaycastHitCell += OnBombRaycastHitCell;
        SessionEventController.OnBombDragRaycastHitCell += OnBombDragRaycastHitCell;
        SessionEventController.OnBombDragEnd += OnBombDragEnd;
        SessionEventController.OnBoosterRaycastHitCell += OnBoosterRaycastHitCell;
        SessionEventController.OnBigBombDragRaycastHitCell += OnBigBombDragRaycastHitCell;
        SessionEventController.OnBigBombDragEnd += OnBigBombDragEnd;
        SessionEventController.OnStormDragRaycastHitCell += OnStormDragRaycastHitCell;
        SessionEventController.OnStormDragEnd += OnStormDragEnd;
        SessionEventController.OnHurricaneDragRaycastHitCell += OnHurricaneDragRaycastHitCell;
        SessionEventController.OnHurricaneDragEnd += OnHurricaneDragEnd;
        SessionEventController.OnHurricaneAction += OnHurricaneAction;
        SessionEventController.OnEarthquakeAction += OnEarthquakeAction;
        SessionEventController.OnColorBombsDragRaycastHitCell += OnColorBombsDragRaycastHitCell;
        SessionEventController.OnColorBombsDragEnd += OnColorBombsDragEnd;
        SessionEventController.OnColorBombAction += OnColorBombAction;
        SessionEventController.OnMulticolorPieceAction += OnMulticolorPieceAction;
        SessionEventController.OnMulticolorPieceNLAction += OnMulticolorPieceNLAction;
        SessionEventController.OnMulticolorBombAction += OnMulticolorBombAction;
        SessionEventController.OnHammerDestroy += OnHammerDestroy;

        SessionEventController.OnPieceMovedOnCell += OnPieceMovedOnCell;
        SessionEventController.OnPieceMatchedOnCell += OnPieceMatchedOnCell;
        SessionEventController.OnMatchOccured += OnMatchOccured;
    }

    private void OnDisable()
    {
        SessionEventController.OnBoardCreate -= OnBoardCreate;
        SessionEventController.OnBoardClean -= OnBoardClean;

        SessionEventController.OnBlockRaycastHitCell -= OnBlockRaycastHitCell;
        SessionEventController.OnBlockDragRaycastHitCell -= OnBlockDragRaycastHitCell;
        SessionEventController.OnBombRaycastHitCell -= OnBombRaycastHitCell;
        SessionEventController.OnBombDragRaycastHitCell -= OnBombDragRaycastHitCell;
        SessionEventController.OnBombDragEnd -= OnBombDragEnd;
        SessionEventController.OnBoosterRaycastHitCell -= OnBoosterRaycastHitCell;
        SessionEventController.OnBigBombDragRaycastHitCell -= OnBigBombDragRaycastHitCell;
        SessionEventController.OnBigBombDragEnd -= OnBigBombDragEnd;
        SessionEventController.OnStormDragRaycastHitCell -= OnStormDragRaycastHitCell;
        SessionEventController.OnStormDragEnd -= OnStormDragEnd;
        SessionEventController.OnHurricaneDragRaycastHitCell -= OnHurricaneDragRaycastHitCell;
        SessionEventController.OnHurricaneDragEnd -= OnHurricaneDragEnd;
        SessionEventController.OnHurricaneAction -= OnHurricaneAction;
        SessionEventController.OnEarthquakeAction -= OnEarthquakeAction;
        SessionEventController.OnColorBombsDragRaycastHitCell-=OnColorBombsDragRaycastHitCell;
        SessionEventController.OnColorBombsDragEnd-=OnColorBombsDragEnd;
        SessionEventController.OnColorBombAction-=OnColorBombAction;
        SessionEventController.OnMulticolorPieceAction-=OnMulticolorPieceAction; 
        SessionEventController.OnMulticolorPieceNLAction-=OnMulticolorPieceNLAction; 
        SessionEventController.OnMulticolorBombAction-=OnMulticolorBombAction;
        SessionEventController.OnHammerDestroy-=OnHammerDestroy;

        SessionEventController.OnPieceMovedOnCell -= OnPieceMovedOnCell;
        SessionEventController.OnPieceMatchedOnCell -= OnPieceMatchedOnCell;
        SessionEventController.OnMatchOccured -= OnMatchOccured;
        
    }

    /// <summary>
    /// A private Awake hides the base one, so the base Awake is called explicitly to keep its setup
    /// running.
    /// </summary>
    private void Awake()
    {
        base.Awake();
    }

    private void OnBoardCreate(Board board)
    {
        GenerateBoard(board);
    }

    private void OnBoardClean(Board board)
    {
        ClearBoard(board);
    }

    /// <summary>
    /// Binds each model cell to its controller, then raises placement events for existing pieces,
    /// then locks any cell already flagged Locked. Placement must follow binding because it reads
    /// item.BoardCell.
    /// </summary>
    private void GenerateBoard(Board board)
    {
        for (int i = 0; i < BoardParameters.Row; i++)
        {
            for (int j = 0; j < BoardParameters.Column; j++)
            {
                BoardCell boardCell = board.GetBoardCells[i, j];
                // Index is i * Row + j, while other methods use i * Column + j. The two agree when
                // the board has as many rows as columns.
                cellControllers[i * BoardParameters.Row + j].CreateBoardCell(boardCell);
            }
        }

        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell != null)
            {
                if (item.BoardCell.UpperPiece != null)
                {
                    SessionEventController.TriggerUpperPiecePlaceWhenCreate(item.BoardCell.UpperPiece, item.gameObject.transform, item.BoardCell);
                }
                if (item.BoardCell.LowerPiece != null)
                {
                    SessionEventController.TriggerLowerPiecePlaceWhenCreate(item.BoardCell.LowerPiece, item.gameObject.transform, item.BoardCell);
                    // A lower piece means the cell is occupied, so its shadow is shown as soon as
                    // the board is built.
                    item.ShowShadow(false);
                }
            }
        }
         // Unlike the loop above, this reads BoardCell.Locked with no null check, so every
         // controller must have a cell by now.
         cellControllers.ForEach(item=>{
            if(item.BoardCell.Locked)
            {
                LockBoardcellForWindShield(item.BoardCell);
            }
        });
    }

    /// <summary>
    /// Raises a clear event for each piece so its view can be removed, and hides shadows on cells
    /// that held a lower piece. The BoardCell references themselves are not reset here.
    /// </summary>
    private void ClearBoard(Board board)
    {
        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell != null)
            {
                if (item.BoardCell.UpperPiece != null)
                {
                    SessionEventController.TriggerPieceClear(item.BoardCell.UpperPiece);
                }
                if (item.BoardCell.LowerPiece != null)
                {
                    SessionEventController.TriggerPieceClear(item.BoardCell.LowerPiece);
                    item.HideShadow();
                }
            }
        }
    }

    /// <summary>
    /// cellName is the hit cell's index as text. The callback is told whether the cell is free
    /// before the block is placed, and only a free cell (no lower piece) accepts it.
    /// </summary>
    private void OnBlockRaycastHitCell(string cellName, Block block, Action<bool, BoardCell, Transform> callbackAction)
    {
        BoardCellController cellController = cellControllers[Convert.ToInt32(cellName)];

        bool isCellEmpty = cellController.BoardCell.LowerPiece == null ? true : false;
        callbackAction(isCellEmpty, cellController.BoardCell, cellController.gameObject.transform);

        if (isCellEmpty)
        {
            cellController.BoardCell.PlaceBlock(block);
            cellController.ShowShadow(true);
            cellController.HideHighlight();
            cellController.TriggerBlockDustAnim();
        }
    }

    /// <summary>
    /// Reports to the caller whether the cell has no lower piece. On an empty cell the shadow is
    /// also hidden.
    /// </summary>
    private void OnBombRaycastHitCell(string cellName, Action<bool, BoardCell> callbackAction)
    {
        BoardCellController cellController = cellControllers[Convert.ToInt32(cellName)];
        callbackAction(cellController.BoardCell.LowerPiece == null, cellController.BoardCell);

        if (cellController.BoardCell.LowerPiece == null)
        {
            cellController.HideShadow();
        }
    }

    private void OnBoosterRaycastHitCell(string cellName, Action<BoardCell> callbackAction)
    {
        callbackAction(cellControllers[Convert.ToInt32(cellName)].BoardCell);
    }

    /// <summary>
    /// "Border" means the pointer left the grid. On a new cell, the previous highlight is cleared
    /// and the new cell is lit only when it has no lower piece. Repeated hits on the same cell
    /// change nothing.
    /// </summary>
    private void OnBlockDragRaycastHitCell(string cellName)
    {
        if (cellName != "Border")
        {
            if (prevHighlightedCellName == null || prevHighlightedCellName != cellName)
            {
                // When no cell was highlighted yet, Convert.ToInt32(null) returns 0, so this
                // clears cell 0's highlight, which is harmless.
                cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();

                if (cellControllers[Convert.ToInt32(cellName)].BoardCell.LowerPiece == null)
                {
                    cellControllers[Convert.ToInt32(cellName)].ShowHighlight();
                }

                prevHighlightedCellName = cellName;
            }
        }
        else if (cellName == "Border")
        {
            cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();
            prevHighlightedCellName = null;
        }
    }

    /// <summary>
    /// Same flow as the block drag, but uses the red/default highlight states and marks only cells
    /// that do hold a lower piece, since those are the ones a bomb can hit.
    /// </summary>
    private void OnBombDragRaycastHitCell(string cellName)
    {
        if (cellName != "Border")
        {
            if (prevHighlightedCellName == null || prevHighlightedCellName != cellName)
            {
                cellControllers[Convert.ToInt32(prevHighlightedCellName)].TurnHighlightDefault();

                if (cellControllers[Convert.ToInt32(cellName)].BoardCell.LowerPiece != null)
                {
                    cellControllers[Convert.ToInt32(cellName)].TurnHighlightRed();
                }

                prevHighlightedCellName = cellName;
            }
        }
        else if (cellName == "Border")
        {
            cellControllers[Convert.ToInt32(prevHighlightedCellName)].TurnHighlightDefault();
            prevHighlightedCellName = null;
        }
    }

    /// <summary>
    /// Lights every cell whose model matches the predicate and clears all others, so the whole
    /// board ends in a known state.
    /// </summary>
    public void HightlightCells(Predicate<BoardCell> pred)
    {
        foreach (var item in cellControllers)
        {
            if (pred(item.BoardCell))
            {
                item.ShowHighlight();
            }
            else
            {
                item.HideHighlight();
            }
        }
    }
    
    /// <summary>
    /// Resets both highlight channels on every cell, since a bomb drag may have left a cell red.
    /// </summary>
    private void OnBombDragEnd()
    {
        foreach (BoardCellController item in cellControllers)
        {
            item.HideHighlight();
            item.TurnHighlightDefault();
        }
        prevHighlightedCellName = null;
    }

    /// <summary>
    /// Hides the shadow of the hammered cell only when its lower piece is gone. If a lower piece
    /// remains, the shadow stays.
    /// </summary>
    private void OnHammerDestroy(BoardCell cell) {
        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell == cell && cell.LowerPiece == null)
            {
                item.HideShadow();
                break;
            }
        }
    }

    /// <summary>
    /// Highlights the hit cell and its eight neighbours on a 5-wide, 25-cell grid. Each bound check
    /// drops neighbours that would fall off an edge or wrap to the next row. For cell 12 (row 2,
    /// column 2), cells 6, 7, 8, 11, 13, 16, 17 and 18 light up. For corner cell 0, only 1, 5 and 6
    /// do.
    /// </summary>
    private void OnBigBombDragRaycastHitCell(string cellName)
    {
        if (cellName != "Border")
        {
            if (prevHighlightedCellName == null || prevHighlightedCellName != cellName)
            {
                int cellNameInt = Convert.ToInt32(cellName);
                BoardCellController hitCellController = cellControllers[cellNameInt];
                // Earlier 3x3 highlights are wiped first, since the new block overlaps the old one
                // only partly.
                HideAllHighlights();
                hitCellController.ShowHighlight();

                if (cellNameInt > 4)
                {
                    cellControllers[cellNameInt - 5].ShowHighlight();
                }
                if (cellNameInt < 20)
                {
                    cellControllers[cellNameInt + 5].ShowHighlight();
                }
                // cellNameInt % 5 is the column: below 4 means a right neighbour exists, and above
                // 0 means a left one does.
                if (cellNameInt % 5 < 4)
                {
                    cellControllers[cellNameInt + 1].ShowHighlight();
                }
                if (cellNameInt % 5 > 0)
                {
                    cellControllers[cellNameInt - 1].ShowHighlight();
                }

                if (cellNameInt > 4 && cellNameInt % 5 < 4)
                {
                    cellControllers[cellNameInt - 4].ShowHighlight();
                }
                if (cellNameInt > 4 && cellNameInt % 5 > 0)
                {
                    cellControllers[cellNameInt - 6].ShowHighlight();
                }
                if (cellNameInt < 20 && cellNameInt % 5 < 4)
                {
                    cellControllers[cellNameInt + 6].ShowHighlight();
                }
                if (cellNameInt < 20 && cellNameInt % 5 > 0)
                {
                    cellControllers[cellNameInt + 4].ShowHighlight();
                }

                prevHighlightedCellName = cellName;
            }
        }
        else if (cellName == "Border")
        {
            HideAllHighlights();
            prevHighlightedCellName = null;
        }
    }

    private void OnBigBombDragEnd()
    {
        HideAllHighlights();
        prevHighlightedCellName = null;
    }
    /// <summary>
    /// Highlights the hit cell only when it has an upper piece.
    /// </summary>
    private void OnStormDragRaycastHitCell(string cellName)
    {
        if (cellName != "Border")
        {
            if (prevHighlightedCellName == null || prevHighlightedCellName != cellName)
            {
                cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();

                if (cellControllers[Convert.ToInt32(cellName)].BoardCell.UpperPiece != null)
                {
                    cellControllers[Convert.ToInt32(cellName)].ShowHighlight();
                }

                prevHighlightedCellName = cellName;
            }
        }
        else if (cellName == "Border")
        {
            cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();
            prevHighlightedCellName = null;
        }
    }
    
    /// <summary>
    /// Always clears through prevHighlightedCellName. When it is null, that is cell 0.
    /// </summary>
    private void OnStormDragEnd()
    {
        cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();
        prevHighlightedCellName = null;
    }

    /// <summary>
    /// Lights the hit cell's full row and column and clears every other cell. For example, on a 5x5
    /// board cell 7 gives row 1 and column 2, so 9 cells light up.
    /// </summary>
    private void OnHurricaneDragRaycastHitCell(string cellName)
    {
        if (cellName != "Border")
        {
            if (prevHighlightedCellName == null || prevHighlightedCellName != cellName)
            {
                int cellNameInt = Convert.ToInt32(cellName);
                BoardCellController hitCellController = cellControllers[cellNameInt];

                int targetRow = cellNameInt / BoardParameters.Row;
                int targetColumn = cellNameInt % BoardParameters.Column;

                for (int i = 0; i < BoardParameters.Row; i++)
                {
                    for (int j = 0; j < BoardParameters.Column; j++)
                    {
                        if (i == targetRow || j == targetColumn)
                        {
                            cellControllers[i * BoardParameters.Column + j].ShowHighlight();
                        }
                        else
                        {
                            cellControllers[i * BoardParameters.Column + j].HideHighlight();
                        }
                    }
                }

                prevHighlightedCellName = cellName;
            }
        }
        else if (cellName == "Border")
        {
            HideAllHighlights();
            prevHighlightedCellName = null;
        }
    }

    private void OnHurricaneDragEnd()
    {
        HideAllHighlights();
        prevHighlightedCellName = null;
    }

    /// <summary>
    /// Pushes every upper piece in the target cell's row and column one step outward, away from the
    /// target. The target cell itself falls in none of the four cases and stays put.
    /// </summary>
    private void OnHurricaneAction(BoardCell boardCell)
    {
        Dictionary<BoardCell, Direction> upperPieceCellDictionary = new Dictionary<BoardCell, Direction>();

        int parsedBoardCell = -1;

        // The target's index comes from its controller's GameObject name, the same numbering used
        // by the drag handlers.
        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell == boardCell)
            {
                parsedBoardCell = Convert.ToInt32(item.gameObject.name);
                break;
            }
        }

        int targetRow = parsedBoardCell / BoardParameters.Row;
        int targetColumn = parsedBoardCell % BoardParameters.Column;

        // Direction is decided for all affected cells first and the moves happen afterwards, so
        // pieces moved in the second loop do not change which cells were picked. Cells above the
        // target (smaller row) go N, below go S, right go E, left go W.
        for (int i = 0; i < BoardParameters.Row; i++)
        {
            for (int j = 0; j < BoardParameters.Column; j++)
            {
                if (cellControllers[i * BoardParameters.Column + j].BoardCell.UpperPiece != null)
                {
                    if (j == targetColumn && i < targetRow)
                    {
                        upperPieceCellDictionary.Add(cellControllers[i * BoardParameters.Column + j].BoardCell, Direction.N);
                    }
                    else if (j == targetColumn && i > targetRow)
                    {
                        upperPieceCellDictionary.Add(cellControllers[i * BoardParameters.Column + j].BoardCell, Direction.S);
                    }
                    else if (i == targetRow && j > targetColumn)
                    {
                        upperPieceCellDictionary.Add(cellControllers[i * BoardParameters.Column + j].BoardCell, Direction.E);
                    }
                    else if (i == targetRow && j < targetColumn)
                    {
                        upperPieceCellDictionary.Add(cellControllers[i * BoardParameters.Column + j].BoardCell, Direction.W);
                    }
                }
            }
        }

        // The four branches differ only in direction. A piece moves only if the neighbour that way
        // exists and has no lower piece. Otherwise it stays where it is.
        foreach (KeyValuePair<BoardCell, Direction> item in upperPieceCellDictionary)
        {
            if (item.Value == Direction.N)
            {
                Direction sourceDirection = Direction.N;

                if (item.Key.UpperPiece != null && item.Key.GetNeighborCell(sourceDirection) != null && item.Key.GetNeighborCell(sourceDirection).LowerPiece == null)
                {
                    BoardCell targetCell = item.Key.GetNeighborCell(sourceDirection);
                    targetCell.MovePieceByWind(item.Key.UpperPiece);

                    // The drop and move events are raised while the source cell still holds the
                    // piece, and it is removed only afterwards.
                    SessionEventController.TriggerPieceDropped(item.Key.UpperPiece, sourceDirection);
                    SessionEventController.TriggerPieceMovedOnCell(item.Key.UpperPiece, targetCell);

                    item.Key.RemoveUpperPiece();
                }
            }
            else if (item.Value == Direction.S)
            {
                Direction sourceDirection = Direction.S;

                if (item.Key.UpperPiece != null && item.Key.GetNeighborCell(sourceDirection) != null && item.Key.GetNeighborCell(sourceDirection).LowerPiece == null)
                {
                    BoardCell targetCell = item.Key.GetNeighborCell(sourceDirection);
                    targetCell.MovePieceByWind(item.Key.UpperPiece);

                    SessionEventController.TriggerPieceDropped(item.Key.UpperPiece, sourceDirection);
                    SessionEventController.TriggerPieceMovedOnCell(item.Key.UpperPiece, targetCell);

                    item.Key.RemoveUpperPiece();
                }
            }
            else if (item.Value == Direction.E)
            {
                Direction sourceDirection = Direction.E;

                if (item.Key.UpperPiece != null && item.Key.GetNeighborCell(sourceDirection) != null && item.Key.GetNeighborCell(sourceDirection).LowerPiece == null)
                {
                    BoardCell targetCell = item.Key.GetNeighborCell(sourceDirection);
                    targetCell.MovePieceByWind(item.Key.UpperPiece);

                    SessionEventController.TriggerPieceDropped(item.Key.UpperPiece, sourceDirection);
                    SessionEventController.TriggerPieceMovedOnCell(item.Key.UpperPiece, targetCell);

                    item.Key.RemoveUpperPiece();
                }
            }
            else if (item.Value == Direction.W)
            {
                Direction sourceDirection = Direction.W;

                if (item.Key.UpperPiece != null && item.Key.GetNeighborCell(sourceDirection) != null && item.Key.GetNeighborCell(sourceDirection).LowerPiece == null)
                {
                    BoardCell targetCell = item.Key.GetNeighborCell(sourceDirection);
                    targetCell.MovePieceByWind(item.Key.UpperPiece);

                    SessionEventController.TriggerPieceDropped(item.Key.UpperPiece, sourceDirection);
                    SessionEventController.TriggerPieceMovedOnCell(item.Key.UpperPiece, targetCell);

                    item.Key.RemoveUpperPiece();
                }
            }
        }
    }

    /// <summary>
    /// The count is fractional and the loop runs while i is below it, so it rounds up. For example,
    /// 10 pieces at a rate of 0.25 gives 2.5, and 3 pieces are destroyed. An empty board destroys
    /// none.
    /// </summary>
    private void OnEarthquakeAction()
    {
        // GetPiecesCountOnBoard must run first, because it rebuilds piecesOnBoard, which
        // DestroyRandomPiecesFromBoard draws from.
        float piecesDestroyCount = GetPiecesCountOnBoard() * BoosterParameters.earthquakeDestroyRate;

        for (int i = 0; i < piecesDestroyCount; i++)
        {
            DestroyRandomPiecesFromBoard();
        }
    }

    /// <summary>
    /// Picks a random piece from the snapshot, raises its explosion, and clears it from whichever
    /// slot holds it. Removing it from the list afterwards stops it from being picked twice.
    /// </summary>
    private void DestroyRandomPiecesFromBoard()
    {
        int randomPieceIndex = UnityEngine.Random.Range(0, piecesOnBoard.Count);

        SessionEventController.TriggerPieceExploded(piecesOnBoard[randomPieceIndex]);

        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell.UpperPiece == piecesOnBoard[randomPieceIndex])
            {
                item.BoardCell.UpperPiece = null;
            }
            else if (item.BoardCell.LowerPiece == piecesOnBoard[randomPieceIndex])
            {
                // When a lower piece goes, any upper piece on that cell falls into the lower slot.
                // If there is none, the cell is now empty and its shadow is hidden.
                item.BoardCell.LowerPiece = null;

                if (item.BoardCell.UpperPiece != null)
                {
                    SessionEventController.TriggerDropUpperPieceDown(item.BoardCell.UpperPiece);
                    item.BoardCell.DropUpperPieceDown();
                }
                else
                {
                    item.HideShadow();
                }
            }
        }

        piecesOnBoard.RemoveAt(randomPieceIndex);
    }

    /// <summary>
    /// Rebuilds piecesOnBoard from both slots of every cell and returns its size, so a cell with
    /// two pieces counts twice.
    /// </summary>
    private int GetPiecesCountOnBoard()
    {
        piecesOnBoard = new List<Piece>();

        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell.UpperPiece != null)
            {
                piecesOnBoard.Add(item.BoardCell.UpperPiece);
            }
            if (item.BoardCell.LowerPiece != null)
            {
                piecesOnBoard.Add(item.BoardCell.LowerPiece);
            }
        }

        return piecesOnBoard.Count;
    }
    /// <summary>
    /// Highlights the hit cell only when it has a lower piece, which is the piece a colour bomb
    /// reads its colour from.
    /// </summary>
    private void OnColorBombsDragRaycastHitCell(string cellName)
    {
        if(cellName!="Border")
        {
            if(prevHighlightedCellName==null||prevHighlightedCellName!=cellName)
            {
                cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();
                if(cellControllers[Convert.ToInt32(cellName)].BoardCell.LowerPiece!=null)
                {
                    cellControllers[Convert.ToInt32(cellName)].ShowHighlight();
                }

                prevHighlightedCellName=cellName;

            }
        }
        else if(cellName=="Border")
        {
            cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();
            prevHighlightedCellName=null;
        }
    }
    /// <summary>
    /// Like OnStormDragEnd, it clears the last highlighted cell, which is cell 0 when none was
    /// recorded.
    /// </summary>
    private void OnColorBombsDragEnd()
    {
        cellControllers[Convert.ToInt32(prevHighlightedCellName)].HideHighlight();
        prevHighlightedCellName=null;
    }

    /// <summary>
    /// Takes the colour of the target cell's topmost piece and explodes every piece of that colour
    /// on the board, including the target's own.
    /// </summary>
    private void OnColorBombAction(BoardCell boardCell)
    {
        PieceColor transformedColor = boardCell.GetTopmostPiece().PieceColor;
        
        foreach (BoardCellController item in cellControllers)
        {
            // The upper slot is checked first. If both pieces match, the upper is already null
            // when the lower goes, so the cell ends empty and its shadow is hidden.
            if(item.BoardCell.UpperPiece!=null && item.BoardCell.UpperPiece.PieceColor==transformedColor)
            {
                SessionEventController.TriggerPieceExploded(item.BoardCell.UpperPiece);
                item.BoardCell.UpperPiece=null;
            }
            if(item.BoardCell.LowerPiece!=null && item.BoardCell.LowerPiece.PieceColor==transformedColor)
            {
                SessionEventController.TriggerPieceExploded(item.BoardCell.LowerPiece);
                item.BoardCell.LowerPiece=null;
                // If the lower piece matched but the upper did not, the survivor drops into the
                // lower slot.
                if(item.BoardCell.UpperPiece!=null)
                {
                    SessionEventController.TriggerDropUpperPieceDown(item.BoardCell.UpperPiece);
                    item.BoardCell.DropUpperPieceDown();
                }
                else
                {
                    item.HideShadow();
                }

            }
        }
    }

    /// <summary>
    /// Raises the make-multicolour event for the topmost piece of the matching cell. The second
    /// argument is true for columns 0 and 1. OnRanbowPieceCreated is raised afterwards.
    /// </summary>
    public void GenerateMulticolorPieceOnCell(BoardCell boardCell)
    {
      
          foreach (BoardCellController item in cellControllers)
           {
                if(item.BoardCell==boardCell)
                {
                       SessionEventController.TriggerMakePieceMulticolor(boardCell.GetTopmostPiece(),(item.BoardCell.Column<2),0,false,true);
                       if (OnRanbowPieceCreated != null)
                           OnRanbowPieceCreated(boardCell);
               }
           }
    }
    /// <summary>
    /// Find returns null when no controller holds the cell, so the cell must belong to this board,
    /// or the position read throws.
    /// </summary>
    public Vector3 GetBoardCellPosition(BoardCell cell)
    {
        var cellController=cellControllers.Find(it=>it.BoardCell==cell);
        return cellController.transform.position;
    }
    /// <summary>
    /// Takes a pooled piece object, parents it to the cell at its local origin, and sets it up as a
    /// new multicolour piece on the lower layer. It then places it into the model as a block and
    /// shows the same shadow and dust feedback as a normal block placement.
    /// </summary>
    private void OnMulticolorPieceAction(BoardCell boardCell)
    {
        foreach (BoardCellController item in cellControllers)
        {
            if(item.BoardCell==boardCell)
            {
                GameObject newObj=ObjectPool.current.GetPooledObject(PoolObjects.Pieces);
                newObj.transform.SetParent(item.transform,false);
                newObj.transform.localPosition=Vector3.zero;
                newObj.SetActive(true);

                PieceController newPieceController=newObj.GetComponent<PieceController>();
                newPieceController.CreatePiece(new Piece(PieceColor.Multicolor),BoardParameters.lowerPieceLayer);
                // The move sprite is turned off and the animator's MulticolorTransform flag is set
                // before the create animation starts.
                newPieceController.MoveAnimSprite.enabled=false;
                newPieceController.PieceAnimator.SetBool("MulticolorTransform",true);
                newPieceController.MulticolorPieceCreateAnim();

                item.BoardCell.PlaceBlock(new Block(null,newPieceController.Piece)); 
                item.ShowShadow(false);
                item.HideHighlight();
                item.TriggerBlockDustAnim();

                SessionEventController.TriggerMulticolorPiecePlaced();

            }
        }
    }
    /// <summary>
    /// Turns the existing topmost piece of the cell multicolour rather than creating one. The third
    /// argument is 20 minus the cell's row, and a cell with no piece is skipped.
    /// </summary>
    private void OnMulticolorPieceNLAction(BoardCell boardCell)
    {
        foreach (BoardCellController item in cellControllers)
        {
            if(item.BoardCell==boardCell)
            {
                Piece multicolorPiece=boardCell.GetTopmostPiece();
                
                if(multicolorPiece!=null)
                {
                    SessionEventController.TriggerMakePieceMulticolor(multicolorPiece,(item.BoardCell.Column<2),20-item.BoardCell.Row,true,false);
                    SessionEventController.TriggerMulticolorPiecePlaced();

                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine because the transformations are staggered over time.
    /// </summary>
    private void OnMulticolorBombAction(BoardCell boardCell)
    {
        StartCoroutine(MulticolorBombRoutine(boardCell));

    }
    /// <summary>
    /// Turns up to four pieces that share the tapped cell's topmost colour into multicolour pieces,
    /// 0.1 seconds apart. Candidates come from non-empty cells containing that colour, sorted by
    /// BoardCellDistanceComparer using the tapped cell's world position.
    /// </summary>
    IEnumerator MulticolorBombRoutine(BoardCell boardCell)
     {
        int pieceCountToTransform=4;
        List<BoardCellController> fullList=cellControllers.FindAll(item=>!item.BoardCell.IsCellEmpty);
        PieceColor transformedColor=boardCell.GetTopmostPiece().PieceColor;

        List<BoardCellController> colorList=fullList.FindAll(item=>item.BoardCell.Contains(transformedColor)>0);

        var currentBoardcellController=cellControllers.Find(item=>item.BoardCell==boardCell);
        Dictionary<Piece,BoardCell> pieceCellList=new Dictionary<Piece, BoardCell>();

        var comparer=new BoardCellDistanceComparer(currentBoardcellController.transform.position);
        colorList.Sort(comparer);

       
        colorList.ForEach(item=>{
            // Each cell can give two pieces of the colour, one per slot, and both become entries
            // in the map.
            foreach (Piece colorPiece in item.BoardCell.GetPieceList().FindAll(it=>it.PieceColor==transformedColor))
            {
                pieceCellList.Add(colorPiece,item.BoardCell);
            }
        
        });

        int pieceCount=0;
        foreach (var item in pieceCellList)
        {
              // The third argument is row * 20 + (25 - row), plus 15 when the cell is not full.
              // For row 2, that is 63 on a full cell and 78 otherwise.
              SessionEventController.TriggerMakePieceMulticolor(item.Key,(item.Value.Column<2),((item.Value.IsFull?0:15)+item.Value.Row*20+(25-item.Value.Row)),false,false);
              pieceCount++;
              // The check comes after the transform and before the wait, so the fourth piece is
              // transformed and the loop ends with no further delay.
              if(pieceCount>=pieceCountToTransform)
              {
                break;
              }
              yield return new WaitForSeconds(0.1f);
        }

        // Raised once after the batch, including when no pieces matched.
        SessionEventController.TriggerMulticolorPiecePlaced();
     
     }

    /// <summary>
    /// Updates the model right away, then defers the visuals. The dust timer fires 0.3 seconds
    /// before the piece is created, so the dust plays just ahead of the landing. Only the first
    /// matching controller is handled.
    /// </summary>
    private void OnPieceMovedOnCell(Piece piece, BoardCell boardCell)
    {
        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell == boardCell)
            {
                item.BoardCell.MovePieceByWind(piece);

                TimerUtility.Instance.RegisterTimer(BoardParameters.pieceDropDelay, CountdownScope.Game, delegate
                {
                    CreateDroppedPiece(piece, item, boardCell);
                });

                TimerUtility.Instance.RegisterTimer(BoardParameters.pieceDropDelay - 0.3f, CountdownScope.Game, delegate
                {
                    CreateDropDust(item);
                });
                break;
            }
        }
    }
    /// <summary>
    /// Hides the shadow on every controller bound to the given cell. No match means no effect.
    /// </summary>
    public void HideShadow(BoardCell boardCell)
    {
        foreach (var item in cellControllers)
        {
            if(item.BoardCell==boardCell)
            {
                item.HideShadow();
            }
        }
    }
    public void ShowShadow(BoardCell boardCell)
    {
        foreach (var item in cellControllers)
        {
            if(item.BoardCell==boardCell)
            {
                item.ShowShadow(false);
            }
        }
    }
    /// <summary>
    /// Public, cell-based form. It plays the dust on every controller bound to the cell, unlike the
    /// private overload below that takes a controller directly.
    /// </summary>
    public void CreateDropDust(BoardCell boardCell)
    {
        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell == boardCell)
            {
                item.TriggerBlockDustAnim();
            }
        }
    }
    private void CreateDropDust(BoardCellController cellController)
    {
        cellController.TriggerBlockDustAnim();
    }
    /// <summary>
    /// Builds the view for a piece that has landed: a pooled piece is parented to the cell, raised
    /// by the lower-piece block offset, and shown. Its sorting order is then taken from the cell's
    /// row, so rows overlap correctly.
    /// </summary>
    private static void CreateDroppedPiece(Piece piece, BoardCellController item, BoardCell boardCell)
    {
        PieceController newPieceController = ObjectPool.current.GetPooledPiece();
        GameObject pieceObj = newPieceController.gameObject;

        newPieceController.CreatePiece(piece,0);
        pieceObj.transform.SetParent(item.transform, false);
        pieceObj.transform.localPosition = new Vector3(0f, OffsetParameters.lowerPieceBlockOffset, 0f);
        pieceObj.SetActive(true);

        item.ShowShadow(false);

        newPieceController.PieceSprite.sortingOrder = GenericSingletonMonoBehaviour<LayerOrderController>.Instance.GetPieceLayer(boardCell.Row, 0);
    }

    /// <summary>
    /// Hides the shadow after a match only if the cell lost its lower piece. A remaining lower
    /// piece keeps it.
    /// </summary>
    private void OnPieceMatchedOnCell(BoardCell boardCell)
    {
        foreach (BoardCellController item in cellControllers)
        {
            if (item.BoardCell == boardCell && item.BoardCell.LowerPiece == null)
            {
                item.HideShadow();
                break;
            }
        }
    }

    private void HideAllHighlights()
    {
        foreach (BoardCellController item in cellControllers)
        {
            item.HideHighlight();
        }
    }

    /// <summary>
    /// Reports each exploded cell's GameObject name with the match score to the UI. Cells with no
    /// controller are skipped without error.
    /// </summary>
    private void OnMatchOccured(List<BoardCell> cellList, int score)
    {
        for (int i = 0; i < cellList.Count; i++)
        {
            for (int j = 0; j < cellControllers.Count; j++)
            {
                if (cellList[i] == cellControllers[j].BoardCell)
                {
                    UIEventController.TriggerGetCellNameFromExplode(cellControllers[j].gameObject.name, score);
                    break;
                }
            }
        }
    }

     /// <summary>
     /// Marks the cell locked and reads the cell's controller, the layer just above its pieces and
     /// its topmost piece. GenerateBoard calls it for cells that start locked.
     /// </summary>
     public void LockBoardcellForWindShield(BoardCell cell)
     {
        cell.Locked=true;
        BoardCellController item=cellControllers.Find(it=>it.BoardCell==cell);
        int boardcellLayer=GenericSingletonMonoBehaviour<LayerOrderController>.Instance.GetPieceLayer(cell.Row, 1)+1;

        Piece cellTopPiece=cell.GetTopmostPiece();
     }
    public BoardCellController GetCellController(BoardCell cell)
    {
        return cellControllers.Find(item=>item.BoardCell==cell);
    }
    /// <summary>
    /// Disables collision on every cell except the given one, so only that cell keeps accepting
    /// raycasts. UnlockBoardcells re-enables all of them.
    /// </summary>
    public void LockBoardcells(BoardCell cell)
    {
        cellControllers.ForEach(item=>{
            if(item.BoardCell!=cell)
            {
                item.CollisionEnabled=false;
            }
        });
    }
    public void UnlockBoardcells()
    {
          cellControllers.ForEach(item=>{
              item.CollisionEnabled=true;
        });
    }
    /// <summary>
    /// True as soon as any cell reports IsFull.
    /// </summary>
    public bool HasFullCell
    {
        get{ return cellControllers.Find(item=>item.BoardCell.IsFull)!=null;}
    }
    /// <summary>
    /// Counts cells whose model reports IsCellEmpty.
    /// </summary>
    public int EmptyCellCount
    {
        get{ return cellControllers.FindAll(item=>item.BoardCell.IsCellEmpty).Count; }
    }
    /// <summary>
    /// Returns a new list, in board order, of controllers whose cell matches the predicate. It is
    /// empty when none match.
    /// </summary>
    public List<BoardCellController> GetControllers(Predicate<BoardCell> pred)
    {
        List<BoardCellController> controllers=new List<BoardCellController>();
        foreach (BoardCellController item in cellControllers)
        {
            if(pred(item.BoardCell))
            {
                controllers.Add(item);
            }
        }

        return controllers;

    }


}
