/// <summary>
/// A booster's name is localized under "booster_" and its lowercased name, e.g. "booster_bigbomb".
/// </summary>
public static class BoosterNameParameters
{
    public static string GetBoosterText(Booster booster)
    {
        return new DynamicLocalizedText("booster_" + booster.ToString().ToLower()).Text;
    }
}
