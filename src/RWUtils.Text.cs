using System;
using TMPro;
using UnityEngine;

public static partial class RWUtils
{
    #region Texts

    /// <summary>
    /// Shows value_ (its ToString; null shows as empty) on the text mesh.
    /// </summary>
    public static void RWSetText(this TextMeshPro this_, object value_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.text = value_ == null ? string.Empty : value_.ToString();
    }

    public static void RWSetText(this TextMesh this_, object value_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.text = value_ == null ? string.Empty : value_.ToString();
    }

    /// <summary>
    /// Shows a text of the player's language with the font of forcedLanguage (default: the current
    /// language), so that its letters can be drawn; prices pass FAR for their digits. An unchanged
    /// text is left alone unless forceUpdateBecauseYouMightHaveChangedLanguage asks for the font
    /// to be set again.
    /// </summary>
    public static void RWSetTextMultilanguage(this TextMeshPro tmPro, string text, string _debugIdentifier = "", UserProfile.LanguageType? forcedLanguage = null, bool forceUpdateBecauseYouMightHaveChangedLanguage = false)
    {
        if (tmPro.IsNull(_debugIdentifier))
        {
            return;
        }
        text = text ?? string.Empty;
        if (tmPro.text == text && !forceUpdateBecauseYouMightHaveChangedLanguage)
        {
            return;
        }
        tmPro.text = text;
        TMP_FontAsset font_ = StorageManager.GetTMProFont(forcedLanguage ?? UserProfile.CurrentLanguage);
        if (font_ != null)
        {
            tmPro.font = font_;
        }
    }

    public static string GetText(this TextMeshPro this_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return string.Empty;
        }
        return this_.text;
    }

    public static void RWSetSprite(this SpriteRenderer this_, Sprite sprite_, string logIfError_ = "")
    {
        if (this_.IsNull(logIfError_))
        {
            return;
        }
        this_.sprite = sprite_;
    }

    /// <summary>
    /// The race's name in the player's language (English name when the language lacks it).
    /// </summary>
    public static string GetMultilanguageString(this Card.Race this_)
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Races", this_.ToString());
        return GetOtherStringIfNullOrEmptyForMultilanguage(text_, this_.ToString(), "GetMultilanguageString Race");
    }

    /// <summary>
    /// The affiliation's name in the player's language (English name when the language lacks it).
    /// </summary>
    public static string GetMultilanguageString(this Card.Affiliation this_)
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Affiliations", this_.ToString());
        return GetOtherStringIfNullOrEmptyForMultilanguage(text_, this_.ToString(), "GetMultilanguageString Affiliation");
    }

    public static string GetMultilanguageString(this Card.Rarity this_)
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "Rarities", this_.ToString());
        return GetOtherStringIfNullOrEmptyForMultilanguage(text_, this_.ToString(), "GetMultilanguageString Rarity");
    }

    /// <summary>
    /// The name of an enlarged card's extra info (Immunity, BattleFormation ...) in the player's
    /// language.
    /// </summary>
    public static string GetMultilanguageString(this ZalteNia.GameEnlargedCardExtraInfo.Type this_)
    {
        string text_ = RWUIMultilanguageManager.GetString("Global", "ExtraInfos", this_.ToString());
        return GetOtherStringIfNullOrEmptyForMultilanguage(text_, this_.ToString(), "GetMultilanguageString ExtraInfo");
    }

    /// <summary>
    /// Splits at every occurrence of separator_ (a string, not single characters).
    /// </summary>
    public static string[] Split(this string this_, string separator_)
    {
        if (this_ == null)
        {
            return new string[0];
        }
        return this_.Split(new string[] { separator_ }, StringSplitOptions.None);
    }

    #endregion
}
