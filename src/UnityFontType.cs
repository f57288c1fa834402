/// <summary>
/// Two font sizes, Small and Big; Small is zero, the default value.
/// </summary>
public enum UnityFontType
{
    Small,Big
}
