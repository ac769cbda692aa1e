using System;
using GameSparks.Core;
using UnityEngine;

public static partial class RWUtils
{
    #region Platform

    public static bool IsAndroid { get { return Application.platform == RuntimePlatform.Android; } }
    public static bool IsIOS { get { return Application.platform == RuntimePlatform.IPhonePlayer; } }
    public static bool IsWebGL { get { return Application.platform == RuntimePlatform.WebGLPlayer; } }
    public static bool IsMac
    {
        get { return Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor; }
    }
    /// <summary>
    /// Windows, and Linux (a standalone desktop build that takes the PC versions and bundles).
    /// </summary>
    public static bool IsPC
    {
        get
        {
            return Application.platform == RuntimePlatform.WindowsPlayer
                || Application.platform == RuntimePlatform.WindowsEditor
                || Application.platform == RuntimePlatform.LinuxPlayer
                || Application.platform == RuntimePlatform.LinuxEditor;
        }
    }
    public static bool IsMobile { get { return IsAndroid || IsIOS; } }
    public static bool IsDesktop { get { return !IsMobile; } }

    /// <summary>
    /// The store builds are chosen by RWServerDetails' build flags, not by the platform.
    /// </summary>
    public static bool IsSteam { get { return RWServerDetails.IS_STEAM; } }
    public static bool IsBazaar { get { return RWServerDetails.IS_BAZAAR; } }
    public static bool IsFaceBook { get { return RWServerDetails.IS_FACEBOOK_GAMEROOM; } }

    /// <summary>
    /// The device kind sent with logins and the game status check: the same order of tests as
    /// RWServerDetails.GetVersions, so the server answers for the versions this build carries.
    /// </summary>
    public static string GetDeviceTypeAsString()
    {
        if (IsWebGL) return "WebGL";
        if (IsFaceBook) return "FacebookGameroom";
        if (IsPC) return "PC";
        if (IsAndroid) return "Android";
        if (IsIOS) return "IOS";
        if (IsMac) return "Mac";
        return "PC";
    }

    #endregion

    #region Login / server

    /// <summary>
    /// A connect started from the settings menu links an account to the logged-in player.
    /// </summary>
    public static bool IsConnectViaSettingsMenu(UserProfile.LoginType type_)
    {
        return type_ == UserProfile.LoginType.FacebookConnect
            || type_ == UserProfile.LoginType.GooglePlayConnect
            || type_ == UserProfile.LoginType.SteamConnect;
    }

    /// <summary>
    /// The game status answer's "version" must be one of the versions this build supports.
    /// </summary>
    public static bool GetIsGameVersionGood(JSONObject response_)
    {
        if (IsNull(response_, "GetIsGameVersionGood response_") || !response_.HasField("version"))
        {
            return false;
        }
        string serverVersion_ = response_.GetField("version").str;
        return Array.IndexOf(RWServerDetails.GetVersions(), serverVersion_) >= 0;
    }

    /// <summary>
    /// A request that got no answer in time comes back with the error "timeout".
    /// </summary>
    public static bool IsTimeout(this GSTypedResponse response_)
    {
        if (response_ == null || !response_.HasErrors || response_.Errors == null)
        {
            return false;
        }
        return response_.Errors.GetString("error") == "timeout";
    }

    #endregion

    #region Match types

    /// <summary>
    /// Played on this device against the AI: the server only starts and records the match.
    /// </summary>
    public static bool IsOffline(Constants.MatchType type_)
    {
        switch (type_)
        {
            case Constants.MatchType.Single:
            case Constants.MatchType.Campaign:
            case Constants.MatchType.Tutorial:
            case Constants.MatchType.Adventure:
            case Constants.MatchType.EventCampaign:
            case Constants.MatchType.RankedBot:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Against another player through the server.
    /// </summary>
    public static bool IsMultiplayer(Constants.MatchType type_)
    {
        return type_ == Constants.MatchType.Ranked
            || type_ == Constants.MatchType.UnRanked
            || type_ == Constants.MatchType.Battle;
    }

    /// <summary>
    /// The ranked bot, which is shown to the player as a ranked opponent.
    /// </summary>
    public static bool IsBot(Constants.MatchType type_)
    {
        return type_ == Constants.MatchType.RankedBot;
    }

    public static bool IsMultiplayerOrBot(Constants.MatchType type_)
    {
        return IsMultiplayer(type_) || IsBot(type_);
    }

    #endregion

    #region Analytics

    static readonly long[] _gameAnalyticsBinsUpperLimits = new long[] { 0, 1, 2, 5, 10, 20, 30, 60, 120, 300, 600, 1000 };

    /// <summary>
    /// A number as the name of its range ("0", "1", "3-5", "61-120" ... "1000+"), so that design
    /// event ids stay few.
    /// </summary>
    public static string GetStringFromNumberForGameAnalytics(long number_)
    {
        long lower_ = 0;
        foreach (long iUpper_ in _gameAnalyticsBinsUpperLimits)
        {
            if (number_ <= iUpper_)
            {
                return lower_ == iUpper_ ? iUpper_.ToString() : lower_ + "-" + iUpper_;
            }
            lower_ = iUpper_ + 1;
        }
        return _gameAnalyticsBinsUpperLimits[_gameAnalyticsBinsUpperLimits.Length - 1] + "+";
    }

    #endregion
}
