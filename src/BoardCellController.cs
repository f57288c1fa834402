using UnityEngine;

/// <summary>
/// The view of one board cell: the shadow under its pieces, the highlight shown while something is
/// dragged over it, its dust and its collider.
/// </summary>
public class BoardCellController : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer shadow;

    [SerializeField]
    private SpriteRenderer highlight;

    [SerializeField]
    private ParticleSystem dust;

    [SerializeField]
    private Collider2D cellCollider;

    [SerializeField]
    private float shadowFadeTime = 0.3f;

    private BoardCell boardCell;

    public BoardCell BoardCell
    {
        get { return boardCell; }
    }

    public bool CollisionEnabled
    {
        set { cellCollider.enabled = value; }
    }

    public void CreateBoardCell(BoardCell boardCell)
    {
        this.boardCell = boardCell;
    }

    /// <summary>
    /// With animate the shadow fades in from clear; otherwise it shows at once.
    /// </summary>
    public void ShowShadow(bool animate)
    {
        shadow.enabled = true;
        Color color = shadow.color;
        if (animate)
        {
            color.a = 0f;
            shadow.color = color;
            shadow.ZKalphaTo(1f, shadowFadeTime).start();
        }
        else
        {
            color.a = 1f;
            shadow.color = color;
        }
    }

    public void HideShadow()
    {
        shadow.enabled = false;
    }

    public void ShowHighlight()
    {
        highlight.enabled = true;
    }

    public void HideHighlight()
    {
        highlight.enabled = false;
    }

    /// <summary>
    /// Shows the highlight in red, marking a cell a bomb can hit.
    /// </summary>
    public void TurnHighlightRed()
    {
        highlight.sprite = GenericSingletonMonoBehaviour<SpriteHandler>.Instance.highlightRed;
        highlight.enabled = true;
    }

    /// <summary>
    /// Puts the default highlight sprite back and hides it.
    /// </summary>
    public void TurnHighlightDefault()
    {
        highlight.sprite = GenericSingletonMonoBehaviour<SpriteHandler>.Instance.highlightDefault;
        highlight.enabled = false;
    }

    public void TriggerBlockDustAnim()
    {
        dust.Play();
    }
}
