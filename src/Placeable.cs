/// <summary>
/// Contract for anything placeable to report its kind, Block or Bomb.
/// </summary>
public interface Placeable
{
    PlaceableType PlaceableType { get; }
}
