using System.Collections.Generic;
using GameSparks.Core;

/// <summary>
/// Values kept in the player's script data on the server, one per Type. Loaded from the
/// "scriptData" block of the player data; each Set changes the local copy and sends that value to
/// the server.
/// </summary>
public static class RWPlayerScriptDataManager
{
    public enum Type
    {
        OneTimeMessages,
        FacebookPictureURL,
    }

    static Dictionary<Type, object> _dictionary = new Dictionary<Type, object>();

    public static void ClearLocalData()
    {
        _dictionary.Clear();
    }

    /// <summary>
    /// Replaces the local copy with the server's; keys that are not a Type are skipped.
    /// </summary>
    public static void SetLocalData(GSData scriptData_)
    {
        _dictionary.Clear();
        if (scriptData_ == null)
        {
            return;
        }
        foreach (KeyValuePair<string, object> pair_ in scriptData_.BaseData)
        {
            Type type_ = RWUtils.GetAsEnum(pair_.Key, string.Empty, (Type)(-1));
            if ((int)type_ >= 0)
            {
                _dictionary[type_] = pair_.Value;
            }
        }
    }

    public static string GetString(Type type_)
    {
        object value_;
        return _dictionary.TryGetValue(type_, out value_) && value_ != null ? value_.ToString() : string.Empty;
    }

    /// <summary>
    /// The value as an object; a missing value gives an empty object, so changes made to it can be
    /// saved back with SetData.
    /// </summary>
    public static GSRequestData GetData(Type type_)
    {
        object value_;
        if (_dictionary.TryGetValue(type_, out value_))
        {
            IDictionary<string, object> dictionary_ = value_ as IDictionary<string, object>;
            if (dictionary_ == null && value_ is GSData)
            {
                dictionary_ = ((GSData)value_).BaseData;
            }
            if (dictionary_ == null && value_ is string)
            {
                dictionary_ = GSJson.From((string)value_) as IDictionary<string, object>;
            }
            if (dictionary_ != null)
            {
                return new GSRequestData(dictionary_);
            }
        }
        return new GSRequestData();
    }

    public static void SetString(Type type_, string value_)
    {
        Set(type_, value_);
    }

    public static void SetInt(Type type_, int value_)
    {
        Set(type_, value_);
    }

    public static void SetData(Type type_, GSData value_)
    {
        Set(type_, value_ == null ? null : new Dictionary<string, object>(value_.BaseData));
    }

    static void Set(Type type_, object value_)
    {
        _dictionary[type_] = value_;

        GSRequestData data_ = new GSRequestData();
        data_.Add(type_.ToString(), value_ is IDictionary<string, object> ? new GSRequestData((IDictionary<string, object>)value_) : value_);
        RWGSPlayerDataManager.SetPlayerScriptData(data_, null);
    }
}
