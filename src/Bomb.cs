using System;

/// <summary>
/// A placeable with no colour. Only its type marks it as a bomb.
/// </summary>
[Serializable]
public class Bomb : Placeable
{
    Placeable placeable;

    public Bomb() { }

    public PlaceableType PlaceableType
    {
        get
        {
            return PlaceableType.Bomb;
        }
    }
}
