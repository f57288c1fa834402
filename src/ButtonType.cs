/// <summary>
/// The answer a ClickListener carries; InfoPanel treats Yes as true and No as false.
/// </summary>
public enum ButtonType
{
    Yes,
    No
}
