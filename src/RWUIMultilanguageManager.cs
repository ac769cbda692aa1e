using System.Collections.Generic;
using GameSparks.Core;

/// <summary>
/// The UI strings of each language, as the server's GET_UI_LANGUAGE callback sends them: a tree
/// of objects by menu ("Global", "Scenes" ...) and key, with the strings as leaves. Each language
/// is kept once fetched, so switching back to it needs no new request.
/// </summary>
public static class RWUIMultilanguageManager
{
    /// <summary>
    /// The key under which the response may hold the tree; without it the whole response is the tree.
    /// </summary>
    const string DATA_KEY = "data";
    const string SUCCESS_KEY = "success";

    static readonly Dictionary<UserProfile.LanguageType, Dictionary<string, object>> _cache = new Dictionary<UserProfile.LanguageType, Dictionary<string, object>>();
    static Dictionary<string, object> _current = new Dictionary<string, object>();

    /// <summary>
    /// Words used inside texts built in code.
    /// </summary>
    public static class Words
    {
        public static string Get_Off()
        {
            string off_ = GetString("Global", "Words", "Off");
            return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(off_, "OFF", "RWUIMM1");
        }
    }

    #region Language data

    public static bool GetBHasLanguageCached(UserProfile.LanguageType type_)
    {
        return _cache.ContainsKey(type_);
    }

    public static void SetLanguageFromCache(UserProfile.LanguageType type_)
    {
        Dictionary<string, object> tree_;
        if (!_cache.TryGetValue(type_, out tree_))
        {
            RWDebug.LogError("SetLanguageFromCache: language not cached: " + type_);
            return;
        }
        _current = tree_;
    }

    /// <summary>
    /// Keeps the response's string tree for type_ and makes it the current language.
    /// </summary>
    public static void ExctractAllLanguageDataFromGSData(UserProfile.LanguageType type_, GSData data_)
    {
        if (RWUtils.IsNull(data_, "ExctractAllLanguageDataFromGSData data_"))
        {
            return;
        }
        Dictionary<string, object> tree_ = new Dictionary<string, object>();
        IDictionary<string, object> baseData_ = data_.BaseData;
        object inner_;
        if (baseData_.TryGetValue(DATA_KEY, out inner_) && inner_ is IDictionary<string, object>)
        {
            baseData_ = (IDictionary<string, object>)inner_;
        }
        foreach (KeyValuePair<string, object> iPair_ in baseData_)
        {
            if (iPair_.Key == SUCCESS_KEY)
            {
                continue;
            }
            tree_[iPair_.Key] = iPair_.Value;
        }
        _cache[type_] = tree_;
        _current = tree_;
    }

    #endregion

    #region Strings

    /// <summary>
    /// The string at path_ (menu, sub-menus, key) in the current language, or string.Empty when the
    /// language lacks it; callers then fall back with GetOtherStringIfNullOrEmptyForMultilanguage.
    /// </summary>
    public static string GetString(params string[] path_)
    {
        if (path_ == null || path_.Length == 0)
        {
            RWDebug.LogError("RWUIMultilanguageManager.GetString called without a path");
            return string.Empty;
        }
        object node_ = _current;
        foreach (string iKey_ in path_)
        {
            IDictionary<string, object> dictionary_ = node_ as IDictionary<string, object>;
            if (dictionary_ == null || !dictionary_.TryGetValue(iKey_, out node_))
            {
                RWDebug.LogWarning("RWUIMultilanguageManager no string for " + string.Join("/", path_) + " in " + UserProfile.CurrentLanguage);
                return string.Empty;
            }
        }
        if (node_ is string)
        {
            return (string)node_;
        }
        RWDebug.LogWarning("RWUIMultilanguageManager " + string.Join("/", path_) + " is not a string");
        return string.Empty;
    }

    #endregion
}
