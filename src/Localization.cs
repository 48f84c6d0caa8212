using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's strings in the current language, from LocalizationTable. The language is kept in
/// PlayerPrefs; Chinese until switched.
/// </summary>
public static class Localization
{
    public enum LanguageType
    {
        Chinese,
        English,
    }

    private const string LanguageKey = "Language";

    public static LanguageType GetCurrentLangageType()
    {
        return PlayerPrefs.GetString(LanguageKey, "ch") == "en" ? LanguageType.English : LanguageType.Chinese;
    }

    /// <summary>
    /// "ch" or "en". Keeps the choice and tells every OnLocalize listener.
    /// </summary>
    public static void SwitchLanguage(string language)
    {
        PlayerPrefs.SetString(LanguageKey, language);
        PlayerPrefs.Save();
        if (LocalizationManager.OnLocalize != null)
        {
            LocalizationManager.OnLocalize();
        }
    }

    /// <summary>
    /// The key's string in the current language; an unknown key gives the key itself.
    /// </summary>
    public static string Get(string key)
    {
        string[] texts;
        if (LocalizationTable.Strings.TryGetValue(key, out texts))
        {
            return texts[(int)GetCurrentLangageType()];
        }
        return key;
    }
}

public static class LocalizationManager
{
    /// <summary>
    /// Called after the language changes.
    /// </summary>
    public static Action OnLocalize;
}

/// <summary>
/// A Text showing the string of a localization key.
/// </summary>
public class LocalizationText : Text
{
    private string m_keyString;

    public string KeyString
    {
        get { return m_keyString; }
        set
        {
            m_keyString = value;
            text = Localization.Get(value);
        }
    }
}
