/// <summary>
/// Text font styles: Standart, Stroke, Shadow and Motivational, numbered 0 to 3.
/// </summary>
public enum TMPROFontType
{
    Standart,
    Stroke,
    Shadow,
    Motivational
}
