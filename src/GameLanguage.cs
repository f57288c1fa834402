/// <summary>
/// Game languages by declaration order: English is 0 and Turkish is 1.
/// </summary>
public enum GameLanguage
{
    English,
    Turkish
}
