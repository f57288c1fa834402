/// <summary>
/// N is the row above, S the row below, E the next column and W the previous one. Empty is no
/// direction; every cell has a null neighbour there.
/// </summary>
public enum Direction
{
    N,
    S,
    E,
    W,
    Empty
}
