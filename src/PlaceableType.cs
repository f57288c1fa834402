/// <summary>
/// Kinds of placeable: Block is 0 and Bomb is 1.
/// </summary>
public enum PlaceableType {
    Block, Bomb
}
