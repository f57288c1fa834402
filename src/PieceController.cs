/*
 * Shows a piece: CreatePiece keeps the model piece, picks the sprite for its colour and sets its
 * sorting order, while MulticolorPieceCreateAnim scales the object in from zero and the properties
 * expose the renderers and animator to callers.
 */
using UnityEngine;

/// <summary>
/// The view of one piece, handed out by ObjectPool.
/// </summary>
public class PieceController : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer pieceSprite;

    [SerializeField]
    private SpriteRenderer moveAnimSprite;

    [SerializeField]
    private Animator pieceAnimator;

    /// <summary>
    /// Seconds the grow animation takes; it is set in the inspector and is 0.3 by default.
    /// </summary>
    [SerializeField]
    private float multicolorCreateTime = 0.3f;

    private Piece piece;

    public Piece Piece
    {
        get { return piece; }
    }

    public SpriteRenderer PieceSprite
    {
        get { return pieceSprite; }
    }

    public SpriteRenderer MoveAnimSprite
    {
        get { return moveAnimSprite; }
    }

    public Animator PieceAnimator
    {
        get { return pieceAnimator; }
    }

    /// <summary>
    /// Shows the piece's colour at the given sorting order. Cyan uses SpriteHandler's green sprite.
    /// </summary>
    public void CreatePiece(Piece piece, int order)
    {
        this.piece = piece;
        // Empty, and any colour without its own case, falls to the default branch and gets a null
        // sprite, so the renderer shows nothing.
        pieceSprite.sprite = GetColorSprite(piece.PieceColor);
        // A higher sorting order draws over overlapping sprites with a lower one.
        pieceSprite.sortingOrder = order;
    }

    /// <summary>
    /// Grows the piece from nothing to its full size.
    /// </summary>
    public void MulticolorPieceCreateAnim()
    {
        transform.localScale = Vector3.zero;
        transform.ZKlocalScaleTo(Vector3.one, multicolorCreateTime).start();
    }

    private Sprite GetColorSprite(PieceColor color)
    {
        // Read from the scene singleton on each call, so a SpriteHandler must have woken before
        // any piece is created; otherwise Instance is still null.
        SpriteHandler sprites = GenericSingletonMonoBehaviour<SpriteHandler>.Instance;
        switch (color)
        {
            case PieceColor.Red:
                return sprites.pieceColorRed;
            case PieceColor.Cyan:
                return sprites.pieceColorGreen;
            case PieceColor.Blue:
                return sprites.pieceColorBlue;
            case PieceColor.Purple:
                return sprites.pieceColorPurple;
            case PieceColor.Yellow:
                return sprites.pieceColorYellow;
            case PieceColor.Multicolor:
                return sprites.pieceColorMulticolor;
            default:
                return null;
        }
    }
}
