/*
 * Every event is a static field, so a subscription outlives any scene and the object that made it.
 * A listener subscribes in OnEnable and unsubscribes in OnDisable, as TimerUtility does with
 * OnGameIdle; otherwise a destroyed object stays on the list. Each Trigger method raises its event
 * synchronously: all listeners run, in the order they subscribed, before the Trigger call returns.
 * An exception thrown by a listener reaches the caller and stops the listeners after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static event hub of a game session: the board, the drags over it, the boosters and the pieces.
/// BoardManager listens to most of these; the Trigger methods are how the rest of the game reaches
/// it. Raising an event with no listeners does nothing.
/// </summary>
public static class SessionEventController
{
    public static event Action<Board> OnBoardCreate;

    public static event Action<Board> OnBoardClean;

    /// <summary>
    /// The cell arrives as a name, not a BoardCell. A listener answers through the callback, the
    /// only way a result reaches the caller, since the event returns nothing. With no listener the
    /// callback is never called.
    /// </summary>
    public static event Action<string, Block, Action<bool, BoardCell, Transform>> OnBlockRaycastHitCell;

    /// <summary>
    /// Drag events carry only the cell name and no callback, so they notify without waiting for an
    /// answer, unlike the RaycastHit events.
    /// </summary>
    public static event Action<string> OnBlockDragRaycastHitCell;

    /// <summary>
    /// Same pattern as the block hit, but the callback has no Transform.
    /// </summary>
    public static event Action<string, Action<bool, BoardCell>> OnBombRaycastHitCell;

    public static event Action<string> OnBombDragRaycastHitCell;

    /// <summary>
    /// The DragEnd events take no arguments, so a listener that needs the last dragged cell must
    /// keep it from the matching Drag event.
    /// </summary>
    public static event Action OnBombDragEnd;

    /// <summary>
    /// Unlike the block and bomb hits, this callback carries only the cell, with no bool.
    /// </summary>
    public static event Action<string, Action<BoardCell>> OnBoosterRaycastHitCell;

    public static event Action<string> OnBigBombDragRaycastHitCell;

    public static event Action OnBigBombDragEnd;

    public static event Action<string> OnStormDragRaycastHitCell;

    public static event Action OnStormDragEnd;

    public static event Action<string> OnHurricaneDragRaycastHitCell;

    public static event Action OnHurricaneDragEnd;

    /// <summary>
    /// The Action events from here on take the target cell itself rather than its name.
    /// </summary>
    public static event Action<BoardCell> OnHurricaneAction;

    public static event Action OnEarthquakeAction;

    public static event Action<string> OnColorBombsDragRaycastHitCell;

    public static event Action OnColorBombsDragEnd;

    public static event Action<BoardCell> OnColorBombAction;

    public static event Action<BoardCell> OnMulticolorPieceAction;

    public static event Action<BoardCell> OnMulticolorPieceNLAction;

    public static event Action<BoardCell> OnMulticolorBombAction;

    public static event Action<BoardCell> OnHammerDestroy;

    /// <summary>
    /// Piece and cell events run in the caller's call stack, so a listener that triggers another
    /// event here runs that event's listeners before this one returns.
    /// </summary>
    public static event Action<Piece, BoardCell> OnPieceMovedOnCell;

    public static event Action<BoardCell> OnPieceMatchedOnCell;

    /// <summary>
    /// Every listener receives the same list object, so a listener that changes it changes what
    /// later listeners and the caller see.
    /// </summary>
    public static event Action<List<BoardCell>, int> OnMatchOccured;

    /// <summary>
    /// Upper and lower placement have the same signature; which event fires, not an argument, tells
    /// a listener which layer the piece goes on.
    /// </summary>
    public static event Action<Piece, Transform, BoardCell> OnUpperPiecePlaceWhenCreate;

    public static event Action<Piece, Transform, BoardCell> OnLowerPiecePlaceWhenCreate;

    public static event Action<Piece> OnPieceClear;

    public static event Action<Piece, Direction> OnPieceDropped;

    public static event Action<Piece> OnPieceExploded;

    public static event Action<Piece> OnDropUpperPieceDown;

    public static event Action<Piece, bool, int, bool, bool> OnMakePieceMulticolor;

    public static event Action OnMulticolorPiecePlaced;

    /// <summary>
    /// Despite the name, true means the game runs and false that it is paused.
    /// </summary>
    public static event Action<bool> OnGameIdle;

    /// <summary>
    /// Every Trigger method has this shape: a null test, then a direct call of the event with the
    /// arguments unchanged.
    /// </summary>
    public static void TriggerBoardCreate(Board board)
    {
        if (OnBoardCreate != null)
        {
            OnBoardCreate(board);
        }
    }

    /// <summary>
    /// Raised with the board being cleaned; the counterpart of TriggerBoardCreate.
    /// </summary>
    public static void TriggerBoardClean(Board board)
    {
        if (OnBoardClean != null)
        {
            OnBoardClean(board);
        }
    }

    /// <summary>
    /// callbackAction goes to each listener as it is. Whether and how often it runs is up to the
    /// listeners, so the caller cannot count on exactly one call.
    /// </summary>
    public static void TriggerBlockRaycastHitCell(string cellName, Block block, Action<bool, BoardCell, Transform> callbackAction)
    {
        if (OnBlockRaycastHitCell != null)
        {
            OnBlockRaycastHitCell(cellName, block, callbackAction);
        }
    }

    public static void TriggerBlockDragRaycastHitCell(string cellName)
    {
        if (OnBlockDragRaycastHitCell != null)
        {
            OnBlockDragRaycastHitCell(cellName);
        }
    }

    public static void TriggerBombRaycastHitCell(string cellName, Action<bool, BoardCell> callbackAction)
    {
        if (OnBombRaycastHitCell != null)
        {
            OnBombRaycastHitCell(cellName, callbackAction);
        }
    }

    public static void TriggerBombDragRaycastHitCell(string cellName)
    {
        if (OnBombDragRaycastHitCell != null)
        {
            OnBombDragRaycastHitCell(cellName);
        }
    }

    public static void TriggerBombDragEnd()
    {
        if (OnBombDragEnd != null)
        {
            OnBombDragEnd();
        }
    }

    public static void TriggerBoosterRaycastHitCell(string cellName, Action<BoardCell> callbackAction)
    {
        if (OnBoosterRaycastHitCell != null)
        {
            OnBoosterRaycastHitCell(cellName, callbackAction);
        }
    }

    public static void TriggerBigBombDragRaycastHitCell(string cellName)
    {
        if (OnBigBombDragRaycastHitCell != null)
        {
            OnBigBombDragRaycastHitCell(cellName);
        }
    }

    public static void TriggerBigBombDragEnd()
    {
        if (OnBigBombDragEnd != null)
        {
            OnBigBombDragEnd();
        }
    }

    public static void TriggerStormDragRaycastHitCell(string cellName)
    {
        if (OnStormDragRaycastHitCell != null)
        {
            OnStormDragRaycastHitCell(cellName);
        }
    }

    public static void TriggerStormDragEnd()
    {
        if (OnStormDragEnd != null)
        {
            OnStormDragEnd();
        }
    }

    public static void TriggerHurricaneDragRaycastHitCell(string cellName)
    {
        if (OnHurricaneDragRaycastHitCell != null)
        {
            OnHurricaneDragRaycastHitCell(cellName);
        }
    }

    public static void TriggerHurricaneDragEnd()
    {
        if (OnHurricaneDragEnd != null)
        {
            OnHurricaneDragEnd();
        }
    }

    public static void TriggerHurricaneAction(BoardCell boardCell)
    {
        if (OnHurricaneAction != null)
        {
            OnHurricaneAction(boardCell);
        }
    }

    /// <summary>
    /// The only Action trigger that names no target cell.
    /// </summary>
    public static void TriggerEarthquakeAction()
    {
        if (OnEarthquakeAction != null)
        {
            OnEarthquakeAction();
        }
    }

    public static void TriggerColorBombsDragRaycastHitCell(string cellName)
    {
        if (OnColorBombsDragRaycastHitCell != null)
        {
            OnColorBombsDragRaycastHitCell(cellName);
        }
    }

    public static void TriggerColorBombsDragEnd()
    {
        if (OnColorBombsDragEnd != null)
        {
            OnColorBombsDragEnd();
        }
    }

    public static void TriggerColorBombAction(BoardCell boardCell)
    {
        if (OnColorBombAction != null)
        {
            OnColorBombAction(boardCell);
        }
    }

    public static void TriggerMulticolorPieceAction(BoardCell boardCell)
    {
        if (OnMulticolorPieceAction != null)
        {
            OnMulticolorPieceAction(boardCell);
        }
    }

    public static void TriggerMulticolorPieceNLAction(BoardCell boardCell)
    {
        if (OnMulticolorPieceNLAction != null)
        {
            OnMulticolorPieceNLAction(boardCell);
        }
    }

    public static void TriggerMulticolorBombAction(BoardCell boardCell)
    {
        if (OnMulticolorBombAction != null)
        {
            OnMulticolorBombAction(boardCell);
        }
    }

    public static void TriggerHammerDestroy(BoardCell boardCell)
    {
        if (OnHammerDestroy != null)
        {
            OnHammerDestroy(boardCell);
        }
    }

    public static void TriggerPieceMovedOnCell(Piece piece, BoardCell boardCell)
    {
        if (OnPieceMovedOnCell != null)
        {
            OnPieceMovedOnCell(piece, boardCell);
        }
    }

    public static void TriggerPieceMatchedOnCell(BoardCell boardCell)
    {
        if (OnPieceMatchedOnCell != null)
        {
            OnPieceMatchedOnCell(boardCell);
        }
    }

    /// <summary>
    /// The score is passed on as given; nothing here adds it up or checks it.
    /// </summary>
    public static void TriggerMatchOccured(List<BoardCell> cellList, int score)
    {
        if (OnMatchOccured != null)
        {
            OnMatchOccured(cellList, score);
        }
    }

    public static void TriggerUpperPiecePlaceWhenCreate(Piece piece, Transform cellTransform, BoardCell boardCell)
    {
        if (OnUpperPiecePlaceWhenCreate != null)
        {
            OnUpperPiecePlaceWhenCreate(piece, cellTransform, boardCell);
        }
    }

    public static void TriggerLowerPiecePlaceWhenCreate(Piece piece, Transform cellTransform, BoardCell boardCell)
    {
        if (OnLowerPiecePlaceWhenCreate != null)
        {
            OnLowerPiecePlaceWhenCreate(piece, cellTransform, boardCell);
        }
    }

    public static void TriggerPieceClear(Piece piece)
    {
        if (OnPieceClear != null)
        {
            OnPieceClear(piece);
        }
    }

    public static void TriggerPieceDropped(Piece piece, Direction direction)
    {
        if (OnPieceDropped != null)
        {
            OnPieceDropped(piece, direction);
        }
    }

    public static void TriggerPieceExploded(Piece piece)
    {
        if (OnPieceExploded != null)
        {
            OnPieceExploded(piece);
        }
    }

    public static void TriggerDropUpperPieceDown(Piece piece)
    {
        if (OnDropUpperPieceDown != null)
        {
            OnDropUpperPieceDown(piece);
        }
    }

    /// <summary>
    /// leftColumns is true for a piece in the two leftmost columns, and order is the value
    /// BoardManager derives from the cell's row. fromNLAction is true only for the multicolour
    /// booster on an existing piece, rainbowCreated only for a rainbow piece made on a cell.
    /// </summary>
    public static void TriggerMakePieceMulticolor(Piece piece, bool leftColumns, int order, bool fromNLAction, bool rainbowCreated)
    {
        if (OnMakePieceMulticolor != null)
        {
            OnMakePieceMulticolor(piece, leftColumns, order, fromNLAction, rainbowCreated);
        }
    }

    public static void TriggerMulticolorPiecePlaced()
    {
        if (OnMulticolorPiecePlaced != null)
        {
            OnMulticolorPiecePlaced();
        }
    }

    /// <summary>
    /// TimerUtility listens here: false stops its game clock, so every pending timer waits, and
    /// true lets the clock run again. Raising the same value twice changes nothing there.
    /// </summary>
    public static void TriggerGameIdle(bool value)
    {
        if (OnGameIdle != null)
        {
            OnGameIdle(value);
        }
    }
}
