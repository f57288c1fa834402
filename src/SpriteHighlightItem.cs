using UnityEngine;

/// <summary>
/// A sprite the tutorial raises above its overlay by moving it to another sorting layer, order or
/// parent. Reset puts back the ones it had at Awake.
/// </summary>
public class SpriteHighlightItem : MonoBehaviour, IHightlightable
{
    [SerializeField]
    private SpriteRenderer sprite;

    private string originalLayer;
    private int originalIndex;
    private Transform originalParent;

    private void Awake()
    {
        originalLayer = sprite.sortingLayerName;
        originalIndex = sprite.sortingOrder;
        originalParent = transform.parent;
    }

    public void Reset()
    {
        Layer = originalLayer;
        Index = originalIndex;
        if (transform.parent != originalParent)
        {
            Parent = originalParent;
        }
    }

    public int Index
    {
        get { return sprite.sortingOrder; }
        set { sprite.sortingOrder = value; }
    }

    public string Layer
    {
        set { sprite.sortingLayerName = value; }
    }

    public Transform Parent
    {
        set { transform.SetParent(value); }
    }
}
