using System;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

/// <summary>
/// A text in the language saved under PersistanceKeys.LanguageIndex. The texts come from
/// Resources/Localization.json, where each key holds its English and Turkish texts in GameLanguage
/// order; a key that is missing there reads as itself.
/// </summary>
public class DynamicLocalizedText
{
    private static Dictionary<string, string[]> localizedTexts;
    /// <summary>
    /// Weak, so a text its owner dropped is not kept alive to be told of a language change.
    /// </summary>
    private static readonly List<WeakReference<DynamicLocalizedText>> liveTexts = new List<WeakReference<DynamicLocalizedText>>();

    private string key;
    private Action onChanged;

    public DynamicLocalizedText(string key, Action onChanged = null)
    {
        this.key = key;
        this.onChanged = onChanged;
        DynamicLocalizedText live;
        liveTexts.RemoveAll(item => !item.TryGetTarget(out live));
        liveTexts.Add(new WeakReference<DynamicLocalizedText>(this));
    }

    public string Text
    {
        get
        {
            if (localizedTexts == null)
            {
                localizedTexts = JsonReader.Deserialize<Dictionary<string, string[]>>(Resources.Load<TextAsset>("Localization").text);
            }

            string[] texts;
            if (localizedTexts.TryGetValue(key, out texts))
            {
                return texts[PlayerPrefs.GetInt(PersistanceKeys.LanguageIndex.ToString())];
            }
            return key;
        }
    }

    /// <summary>
    /// Saves the language and calls the onChanged of every live text.
    /// </summary>
    public static void SetLanguage(GameLanguage language)
    {
        PlayerPrefs.SetInt(PersistanceKeys.LanguageIndex.ToString(), (int)language);

        foreach (WeakReference<DynamicLocalizedText> item in liveTexts)
        {
            DynamicLocalizedText text;
            if (item.TryGetTarget(out text) && text.onChanged != null)
            {
                text.onChanged();
            }
        }
    }
}
