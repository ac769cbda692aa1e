/*
 * Signs the player in through Google Play Games and then into GameSparks with the resulting server
 * auth code. GooglePlayLogin activates the Play Games platform and authenticates the local user.
 * On success it starts a coroutine that polls for the server auth code before sending a
 * GooglePlayConnectRequest. The LoginType decides whether progress-bar text is shown, whether
 * accounts are merged, and what happens on success or failure. The class also sends Google Play
 * purchase receipts to GameSparks, stores the auto-login preference, and signs out.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GameSparks.Core;
using System;
using System.Collections;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public static class RWGooglePlayManager
{
    /// <summary>
    /// Holds the last code fetched from Play Games by the wait coroutine; ReAuthenticate sends
    /// whatever it holds at the time it is called.
    /// </summary>
    public static string googlePlayAuthCode = string.Empty;
    /// <summary>
    /// Set to true when a connect request fails; nothing in this class sets it back to false.
    /// </summary>
    public static bool googlePlayError = false;

	public static void GooglePlayLogin(UserProfile.LoginType type_)
    {
        if (RWDebug.IsDebug)
            RWDebug.Log("RWGooglePlayManager.GooglePlayLogin("+type_+")");

        // GooglePlayLoggedIn is the path without progress bar updates; every other type shows the
        // activation text and moves the bar to 0.3. When the localized string is judged empty by
        // the helper, the English text is used instead.
        if (type_ != UserProfile.LoginType.GooglePlayLoggedIn)
        {
            string fs = RWUIMultilanguageManager.GetString("Global", "ProgressBar", "ActivatingGooglePlay");
            fs = RWUtils.GetIsNullOrEmptyForMultilanguage(fs, "34") ? "Activating GooglePlay service..." : fs;
            ProgressBar.SetText(fs);
            ProgressBar.LerpFastValueTo(0.3f);
        }

        // Activation must come first, because it makes Play Games the active Social platform that
        // Social.localUser.Authenticate goes through.
        ActivateGooglePlay();
        AuthenticateGooglePlay(type_);
    }

    static void ActivateGooglePlay()
    {
        PlayGamesClientConfiguration.Builder config = new PlayGamesClientConfiguration.Builder();
        // Configures Play Games to request a server auth code at sign-in, which the polling
        // coroutine below reads through GetServerAuthCode.
        config.RequestServerAuthCode(false);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config.Build());
        PlayGamesPlatform.Activate();
    }

    static void AuthenticateGooglePlay(UserProfile.LoginType type_)
    {
        if (RWDebug.IsDebug)
        {
            RWDebug.Log("RWGooglePlayManager.AuthenticateGooglePlay("+type_+")");
            RWDebug.Log("Social.localUser.Authenticate...");
        }
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                if (type_ != UserProfile.LoginType.GooglePlayLoggedIn)
                {
                    string fs = RWUIMultilanguageManager.GetString("Global", "ProgressBar", "WaitingForGooglePlay");
                    fs = RWUtils.GetIsNullOrEmptyForMultilanguage(fs, "68") ? "Waiting for GooglePlay authentication..." : fs;
                    ProgressBar.SetText(fs);
                    ProgressBar.LerpValueTo(0.6f);
                }
                RWDebug.LogSuccess("Social.localUser.Authenticate Welcome " + Social.localUser.userName);
                // A static class cannot run coroutines itself, so the polling is started on
                // ZalteNiaSparksManager.instance.
                ZalteNiaSparksManager.instance.StartCoroutine(WaitForGooglePlayServerAuthCode(type_));
            }
            else
            {
                // A visible progress bar on an interactive login gets the failure message.
                // Otherwise the GameSparks session is logged out.
                if (type_ != UserProfile.LoginType.GooglePlayLoggedIn && MenuPanelSingleton<ProgressBar>.IsVisible)
                {
                    string fs = RWUIMultilanguageManager.GetString("Global", "Messages", "FailedToAuthenticate");
                    fs = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(fs, "Failed to authenticate.", "81");
                    ProgressBar.ShowFailedMessage(fs, null);
                }
                else
                    ZalteNiaSparksManager.GSLogOut();

                RWDebug.LogGameSparksError("Social.localUser.Authenticate Authentication failed.");
            }
        });
    }

    static IEnumerator WaitForGooglePlayServerAuthCode(UserProfile.LoginType type_)
    {
        if (RWDebug.IsDebug)
            RWDebug.Log("RWGooglePlayManager.WaitForGooglePlayServerAuthCode(" + type_ + ")");

        googlePlayAuthCode = PlayGamesPlatform.Instance.GetServerAuthCode();
        float timeOutTimer_ = 0;
        float timeIntervals_ = 3;
        // Polls every 3 seconds and gives up once the timer exceeds 10. The timer goes 0, 3, 6, 9,
        // 12, so the code is fetched five times over four waits, about 12 seconds, before the
        // timeout branch runs.
        while (googlePlayAuthCode == null || googlePlayAuthCode == string.Empty)
        {
            if (timeOutTimer_ > 10f)
            {
                // Same split as an authentication failure: a timeout message on a visible progress
                // bar for interactive logins, logout otherwise. The yield break means no connect
                // request is sent.
                if (type_ != UserProfile.LoginType.GooglePlayLoggedIn && MenuPanelSingleton<ProgressBar>.IsVisible)
                    ProgressBar.ShowTimeoutMessage();
                else
                    ZalteNiaSparksManager.GSLogOut();

                yield break;
            }
            
            if (RWDebug.IsDebug)
                RWDebug.Log("Waiting for ServerAuthCode to be assigned...");
            
            yield return new WaitForSeconds(timeIntervals_);
            timeOutTimer_ += timeIntervals_;
            googlePlayAuthCode = PlayGamesPlatform.Instance.GetServerAuthCode();
        }

        if (type_ != UserProfile.LoginType.GooglePlayLoggedIn)
        {
            string fs = RWUIMultilanguageManager.GetString("Global", "ProgressBar", "LoggingIn");
            fs = RWUtils.GetIsNullOrEmptyForMultilanguage(fs, "131") ? "Logging in..." : fs;
            ProgressBar.SetText(fs);
            ProgressBar.LerpValueTo(0.8f);
        }
        GameSparksGooglePlayLogin(type_);
    }

    static void GetAuthenticationInfo(out string displayName_, out string email_, out string id_)
    {
        displayName_ = string.Empty;
        email_ = string.Empty;
        id_ = string.Empty;
        displayName_ = PlayGamesPlatform.Instance.GetUserDisplayName();
        email_ = PlayGamesPlatform.Instance.GetUserEmail();
        id_ = PlayGamesPlatform.Instance.GetUserId();
    }

    static void GameSparksGooglePlayLogin(UserProfile.LoginType type_)
    {
        if (RWDebug.IsDebug)
        {
            RWDebug.Log("RWGooglePlayManager.GameSparksGooglePlayLogin("+type_+")");
            RWDebug.Log("GooglePlayConnectRequest...");
        }
        string displayName_;
        string email_;
        string id_;
        GetAuthenticationInfo(out displayName_, out email_, out id_);

        if (RWDebug.IsDebug)
        {
            RWDebug.Log("googlePlayAuthCode received " + !string.IsNullOrEmpty(googlePlayAuthCode));
            RWDebug.Log("displayName " + displayName_);
            RWDebug.Log("email " + email_);
            RWDebug.Log("id " + id_);
        }

        // Script data for the server: email, player id, device type and this device's unique id.
        // mergeAccounts is only added for GooglePlayConnect, whose success branch records the
        // Google Play connection on the current player.
        GSRequestData gsData = new GSRequestData();
        gsData.Add("email", email_);
        gsData.Add("id", id_);
        gsData.Add("device", RWUtils.GetDeviceTypeAsString());
        gsData.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);

        if (type_ == UserProfile.LoginType.GooglePlayConnect)
            gsData.Add("mergeAccounts", true);

        new GameSparks.Api.Requests.GooglePlayConnectRequest().SetRedirectUri(GetREdirectUri()).SetCode(googlePlayAuthCode).SetDisplayName(displayName_).SetScriptData(gsData).Send((response) =>
        {
            if (!response.HasErrors)
            {
                // GooglePlay and GooglePlayLoggedIn finish through OnLoginSuccess, the second
                // without touching the progress bar. GooglePlayConnect shows "Done!", records the
                // connection on RWPlayer.Me, and refreshes the quests viewer and the settings
                // button.
                switch (type_)
                {
                    case UserProfile.LoginType.GooglePlay:
                        ProgressBar.LerpFastValueTo(1.0f);
                        ZalteNiaSparksManager.OnLoginSuccess(response, type_);
                        break;

                    case UserProfile.LoginType.GooglePlayLoggedIn:
                        ZalteNiaSparksManager.OnLoginSuccess(response, type_);
                        break;

                    case UserProfile.LoginType.GooglePlayConnect:
                        ProgressBar.LerpFastValueTo(1.0f);
                        ProgressBar.ShowSuccessMessage("Done!");
                        RWPlayer.Me.AddAlreadyConnectedTo(UserProfile.LoginType.GooglePlay);

                        if (SceneInfo.InMainMenu)
                            MainMenu.MainMenuQuestsAmountViewer.Refresh();

                        RWUtils.Do<SettingsMenu>(SettingsMenu.Instance, (x) => x.RefreshGooglePlayButton());
                        break;
                }
                RWDebug.LogSuccess("GooglePlayConnectRequest type " + type_ + " success JSON: " + response.JSONString);

                // Runs for every successful type. It marks the session as a Google Play login and
                // stores the auto-login preference so GetBShouldLoginAutomatically returns true.
                // It reports the login to analytics when RWPlayer.Me is valid.
                ZalteNiaSparksManager.loginWithGooglePlay = true;
                SetBShouldLogAutomatically();
                if (RWUtils.IsValid<RWPlayer>(RWPlayer.Me, "212"))
                    ZalteNiaAnalytics.SendUserLogin(RWPlayer.Me.UserName, RWPlayer.Me.DisplayName, RWPlayer.Me.Email, type_);
            }
            else
            {
                // The three listed types each handle the failure themselves; any other LoginType
                // falls to default and logs out.
                switch (type_)
                {
                    case UserProfile.LoginType.GooglePlay:
                        ZalteNiaSparksManager.OnLoginFailed(response);
                        break;

                    case UserProfile.LoginType.GooglePlayLoggedIn:
                        RWUtils.Do<SettingsMenu>(SettingsMenu.Instance, (x) => x.RefreshGooglePlayButton());
                        ZalteNiaSparksManager.OnLoginFailed(response);
                        break;

                    case UserProfile.LoginType.GooglePlayConnect:
                        if (MenuPanelSingleton<ProgressBar>.IsVisible)
                        {
                            // A response JSON containing the text mergeAccounts selects the
                            // already-connected message instead of the generic authentication
                            // failure.
                            if (response.JSONString.Contains("mergeAccounts"))
                            {
                                string fs = RWUIMultilanguageManager.GetString("Global", "Messages", "GoogleFailedMergeAccounts");
                                fs = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(fs, "Your Google account is already connected to another user.", "252");
                                ProgressBar.ShowFailedMessage(fs, null);
                            }
                            else
                            {
                                string fs = RWUIMultilanguageManager.GetString("Global", "Messages", "FailedToAuthenticate");
                                fs = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(fs, "Failed to authenticate.", "258");
                                ProgressBar.ShowFailedMessage(fs, null);
                            }
                        }
                        else
                            ZalteNiaSparksManager.GSLogOut();
                        break;

                    default:
                        ZalteNiaSparksManager.GSLogOut();
                        break;
                }
                RWDebug.LogGameSparksError("GooglePlayConnectRequest type " + type_ + " error " + response.Errors.JSON + " JSON: " + response.JSONString);
                googlePlayError = true;
            }
        });
    }

    static string GetREdirectUri()
    {
        return "https://www.ixvenex.com/downloads/oauth2callback";
    }

    public static void ReAuthenticate(Action<bool> onFinish_)
    {
        // The screen stays blocked until onFinish_ runs. The handler appended to the delegate
        // removes the block after the caller's own handler, whether the result is true or false.
        RWUtils.BlockScreenWithLoadingCircle(true);
        onFinish_ += (x) => RWUtils.BlockScreenWithLoadingCircle(false);
        GSRequestData gsData = new GSRequestData();
        // Unlike GameSparksGooglePlayLogin, the script data carries only the isReconnecting flag,
        // and the cached googlePlayAuthCode is sent again.
        gsData.Add("isReconnecting", true);
        string displayName_;
        string email_;
        string id_;
        GetAuthenticationInfo(out displayName_, out email_, out id_);
        new GameSparks.Api.Requests.GooglePlayConnectRequest().SetRedirectUri(GetREdirectUri()).SetCode(googlePlayAuthCode).SetDisplayName(displayName_).SetScriptData(gsData).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWUtils.Run(onFinish_, true);
                RWDebug.LogSuccess("response: " + response.JSONString);
            }
            else
            {
                // On timeout the call repeats with the already extended delegate, which blocks the
                // screen again and appends one more unblocking handler; any other error reports
                // false.
                if (RWUtils.IsTimeout(response))
                    ReAuthenticate(onFinish_);
                else
                    RWUtils.Run(onFinish_, false);
                RWDebug.LogError("response: " + response.JSONString);
            }
        });
    }

    static void SetBShouldLogAutomatically()
    {
        // The flag is stored as the string "yes", and the getter below returns true only for that
        // exact value.
        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.BGooglePlayAutoLogin, "yes");
    }

    public static bool GetBShouldLoginAutomatically()
    {
        // Contains is checked first, so an absent key yields false without reading a value.
        return RWPlayerPrefs.Contains(RWPlayerPrefs.Type.BGooglePlayAutoLogin) && RWPlayerPrefs.GetString(RWPlayerPrefs.Type.BGooglePlayAutoLogin) == "yes";
    }

    public static void BuyVirtualGoodGoogle(Purchaser.IAPInfo info_, Action<GameSparks.Api.Responses.BuyVirtualGoodResponse, Purchaser.IAPInfo> onSuccess_, Action<string> onFailed_)
    {
        GSRequestData gsData = new GSRequestData();
        // The transaction id goes in script data, while the signed receipt data and its signature
        // are set on the request itself.
        gsData.Add("transactionId", info_.transactionId);

        new GameSparks.Api.Requests.GooglePlayBuyGoodsRequest().SetSignedData(info_.signedData).SetSignature(info_.signature).SetScriptData(gsData).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_(response, info_);
                RWDebug.LogSuccess("Buy Virtual Good Google successfully ");
            }
            else
            {
                // A timeout resends the same purchase. Any other error passes the text from
                // RWJsonUtil.parseServerError to onFailed_, if one is given. Both callbacks are
                // null-checked, so either may be omitted.
                if (RWUtils.IsTimeout(response))
                    BuyVirtualGoodGoogle(info_, onSuccess_, onFailed_);
                else if (onFailed_ != null)
                    onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                RWDebug.LogGameSparksError("Buy Virtual Good  Google error LastProductId: " + Purchaser.LastProductId + " JSON: " + response.JSONString);
            }
        });
    }
    
    public static void SignOut()
    {
        RWDebug.Log("Signing Out from GooglePlay...");
        PlayGamesPlatform.Instance.SignOut();
    }
}
