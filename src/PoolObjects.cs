/// <summary>
/// Pooled object kinds; GetPooledPiece asks ObjectPool for Pieces.
/// </summary>
public enum PoolObjects
{
    Pieces
}
