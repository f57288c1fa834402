/// <summary>
/// The seven boosters take the values 0 to 6 that UIEventController loops over; None comes last,
/// outside that range.
/// </summary>
public enum Booster
{
    BigBomb,
    Storm,
    Hurricane,
    Earthquake,
    ColorBomb,
    MulticolorPiece,
    MulticolorBomb,
    None
}
