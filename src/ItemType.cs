/// <summary>
/// Two item parts, FillArea and Handle; FillArea is zero, the default value.
/// </summary>
public enum ItemType
{
    
    FillArea,
    Handle
}
