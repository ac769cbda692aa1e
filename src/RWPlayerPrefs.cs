using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The device's own settings and remembered login, kept in PlayerPrefs under the Type's name.
/// Unlike RWServerPlayerPrefs nothing here goes to the server.
/// </summary>
public static class RWPlayerPrefs
{
    public enum Type
    {
        language,
        RememberedUserName,
        RememberedPassword,
        B_WasLastLoginSuccesfull,
        fbAuthToken,
        BSteamAutoLogin,
        BGooglePlayAutoLogin,
        BSeenLanguageMenu,
        RunInBackground,
        InGameFPS,
        BackgroundFPS,
        VolumeSFX,
        VolumeMusic,
        SeenSpecialOfferMenus,
    }

    const string LOCAL_DEVICE_UNIQUE_ID_KEY = "LocalDeviceUniqueID";

    /// <summary>
    /// The login details that logging out forgets; the device settings and the last user name stay.
    /// </summary>
    static readonly Type[] _clearedOnLogOut = new Type[] {
        Type.RememberedPassword,
        Type.B_WasLastLoginSuccesfull,
        Type.fbAuthToken,
        Type.BSteamAutoLogin,
        Type.BGooglePlayAutoLogin,
    };

    #region Keys

    public static string GetKeyForLocalDeviceUniqueID()
    {
        return LOCAL_DEVICE_UNIQUE_ID_KEY;
    }

    static string GetKey(Type type_)
    {
        return type_.ToString();
    }

    #endregion

    #region Get / Set

    public static bool Contains(Type type_)
    {
        return Contains(GetKey(type_));
    }
    public static bool Contains(string key_)
    {
        return PlayerPrefs.HasKey(key_);
    }

    public static string GetString(Type type_)
    {
        return GetString(GetKey(type_));
    }
    public static string GetString(string key_)
    {
        return PlayerPrefs.GetString(key_, string.Empty);
    }

    public static void SetString(Type type_, string value_)
    {
        SetString(GetKey(type_), value_);
    }
    public static void SetString(string key_, string value_)
    {
        PlayerPrefs.SetString(key_, value_);
        PlayerPrefs.Save();
    }

    public static int GetInt(Type type_, int defaultValue_ = 0)
    {
        return PlayerPrefs.GetInt(GetKey(type_), defaultValue_);
    }

    /// <summary>
    /// Only the volumes are read as floats; a volume never set reads as full (1).
    /// </summary>
    public static float GetFloat(Type type_, float defaultValue_ = 1f)
    {
        return PlayerPrefs.GetFloat(GetKey(type_), defaultValue_);
    }

    /// <summary>
    /// A list is kept the way RWServerPlayerPrefs keeps it: a JSON object holding it under "list".
    /// Missing or malformed data gives an empty list.
    /// </summary>
    public static List<string> GetStringList(Type type_)
    {
        if (!Contains(type_))
        {
            return new List<string>();
        }
        Dictionary<string, object> dictionary_ = GSJson.From(GetString(type_)) as Dictionary<string, object>;
        if (dictionary_ == null)
        {
            return new List<string>();
        }
        List<string> list_ = new GSRequestData(dictionary_).GetStringList("list");
        return list_ ?? new List<string>();
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Forgets the remembered login so the next start does not log in automatically.
    /// </summary>
    public static void OnLogOut()
    {
        foreach (Type iType_ in _clearedOnLogOut)
        {
            PlayerPrefs.DeleteKey(GetKey(iType_));
        }
        PlayerPrefs.Save();
    }

    #endregion
}
