public static class OffsetParameters
{
    /// <summary>
    /// Height of a lower piece above its cell's centre.
    /// </summary>
    public const float lowerPieceBlockOffset = 0.15f;
}
