public class PieceColorManager : GenericSingleton<PieceColorManager>
{
    /// <summary>
    /// Draws one of the six colours from Red to Multicolor; never Empty.
    /// </summary>
    public PieceColor GenerateRandomPieceColor()
    {
        return (PieceColor)UnityEngine.Random.Range(0, (int)PieceColor.Empty);
    }
}
