using UnityEngine;

public class LayerOrderController : GenericSingletonMonoBehaviour<LayerOrderController>
{
    [SerializeField]
    private int rowStep = 10;
    [SerializeField]
    private int layerStep = 5;

    /// <summary>
    /// Sorting order of a piece: each row draws over the rows above it, the upper layer (1) over
    /// the lower (0), and each layer leaves room for an overlay just above it.
    /// </summary>
    public int GetPieceLayer(int row, int layer)
    {
        return row * rowStep + layer * layerStep;
    }
}
