/*
 * Wraps the GameSparks client for the game. It tracks connection and authentication, logs players
 * in, out and back in through several account routes, and sends the game's server events, such as
 * card crafting, purchases, rewards and leaderboard queries. Most request methods build a durable
 * request and send it. On a reply they pass ScriptData to a success callback or, on a timeout,
 * call themselves again with the same arguments; the rest hand a lambda that repeats the call to
 * RWUtils.RWSend. Static fields hold the shared session state: player id, last credentials, the
 * login route in use and whether a PayPal purchase is pending. Awake wires the message listeners,
 * so script messages reach OnScriptMessage and availability changes reach
 * OnGSConnectionStatusUpdated, while GSLogOut clears that state before GS.Reset and a reload of
 * the login scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Api;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Api.Messages;
using GameSparks.Core;
using UnityEngine.SceneManagement;

/// <summary>
/// Meant to live as one scene object: the static GSLogOut and Start's timer reach it through the
/// static instance field, for its frame delays and its justLoggedOut flag, so an instance must have
/// woken before logout runs.
/// </summary>
public class ZalteNiaSparksManager : MonoBehaviour
{
    #region Variables
    #region CallBacks
    public System.Action<Notification> NotificationAction;
    public Action<GSData> RefreshedUserDataAction;
    #endregion

    #region general

    [SerializeField]
    private ServerMessage serverMessageOnButton;
    [SerializeField]
    private SearchingForGameServerAdminstratorPopUpMessage searchingForGameServerAdminstratorPopUpMessage;

    /// <summary>
    /// Empty until a login reply carries a user id. ExtractMatchInfo compares the match's Player1
    /// id against it to pick the local side, and GSLogOut resets it to empty.
    /// </summary>
    private static string _myPlayerId = string.Empty;
    /// <summary>
    /// Stored by GSLoginImplement before each request is sent, so that GSReAuthenticate can resend
    /// them after a reconnect; GSLogOut does not touch them.
    /// </summary>
    private static string _lastUserName = string.Empty;
    private static string _lastPassword = string.Empty;

    public static int MAXIMUM_AMOUNT_OF_MOVES_TO_SAVE = 10;

    /// <summary>
    /// Awake assigns it only while it is still null, so the first instance that wakes keeps it.
    /// </summary>
    public static ZalteNiaSparksManager instance;

    /// <summary>
    /// Set when a PayPal purchase request goes out. It is cleared on a non-timeout failure of that
    /// request, when the buyVirtualGoodPaypalResponse script message arrives and on logout, but not
    /// by the immediate success reply.
    /// </summary>
    public static bool BPayPalInProgress = false;

    /// <summary>
    /// While true, every connection status update is ignored outright.
    /// </summary>
    static bool _bResetingGSInProgress = false;

    public static UserProfile.LoginType lastLoginType;

    /// <summary>
    /// Records the route of the current session. ReAuthenticateIfNeeded reads these flags to choose
    /// how to log back in, and GSLogOut reads the Google Play one before setting all four false.
    /// </summary>
    public static bool loginWithFacebook;
    public static bool loginWithUserPass;
    public static bool loginWithGooglePlay;
    public static bool loginWithSteam;

    #endregion

    #endregion
    #region new properties
    /// <summary>
    /// Last value reported by GS.GameSparksAvailable through OnGameSparksConnected; IsGSAvailable
    /// reads GS.Available live instead.
    /// </summary>
    public bool Connected;
    public static string MyPlayerId { get { return _myPlayerId; } }

    /// <summary>
    /// The only writer of _myPlayerId: OnLoginSuccess passes the response's user id, and GSLogOut
    /// passes an empty string.
    /// </summary>
    public static void SetMyPlayerId(string playerId_)
    {
        if (RWDebug.IsDebug) RWDebug.LogWarning("MyPlayerId set to " + playerId_);

        _myPlayerId = playerId_;
    }

    /// <summary>
    /// Null until SetupEnviornments runs from Start, then preview or live depending on
    /// GameSparksSettings.PreviewBuild.
    /// </summary>
    static string _serverStage = null;

    public static string ServerStage
    {
        get
        {
            return _serverStage;
        }
    }

    public static bool IsGSAvailable
    {
        get
        {
            return GS.Available;
        }
    }
    #endregion
    #region GameSparks
    /// <summary>
    /// Reacts to a change in GameSparks availability, but only outside the login and intro scenes.
    /// On a lost connection it shows the no-connection menu unless that menu is already up, the
    /// player just logged out, or the game is quitting. On a regained connection it
    /// re-authenticates, hides the menu, and then either checks the match status in game or asks
    /// the server for on-connect instructions.
    /// </summary>
    private void OnGSConnectionStatusUpdated(bool isConnected_)
    {
        // Returning here also skips the justLoggedOut reset at the end of the method.
        if (_bResetingGSInProgress) return;

        if (RWDebug.IsDebug)
        {
            RWDebug.Log("OnGSConnectionStatusUpdated isConnected:" + isConnected_);
        }

        if (!SceneInfo.InLogin && !SceneInfo.InIntro)
        {
            if (!isConnected_ && !justLoggedOut && !RWSceneEventsManager.IsQuitingGame)
            {
                if (MenuPanelSingleton<NoInternetConnectionMenu>.IsVisible == false)
                {
                    // A match search cannot go on without the server. The search is stopped, the
                    // status is set back to the multiplayer menu and the scene is reloaded, and
                    // the menu is shown from the load callback so that it appears on the new
                    // scene.
                    if (SceneInfo.InMultiplayer && Multiplayer.SearchingForGamePanel.IsVisible)
                    {
                        UICamera.ignoreAllEvents = false;
                        ZalteNia.RWMatchManager.StopSearchingForMatch(null);
                        UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerMenu);

                        // Queued before LoadScene so that it runs for this load. It clears the
                        // current panel, fades the black cover out over 0.25 seconds and shows the
                        // no-connection menu.
                        RWSceneEventsManager.OnNextSceneLoadedAction += ((Scene x) =>
                        {
                            MenuPanel.Current = null;
                            BlackSpriteCover.Fade(false, 0.25f);
                            MenuPanelSingleton<NoInternetConnectionMenu>.SimpleShow();
                        });

                        // Tells the multiplayer scene not to show its black cover on this load,
                        // since the callback above fades the cover itself.
                        BlackSpriteCover.BDontShowBlackSpriteInMultiplayerSceneInNextLoad = true;
                        MenuPanel.Current = null;

                        UnityEngine.SceneManagement.SceneManager.LoadScene(Constants.GetMultiplayerSceneName());
                    }
                    else
                    {
                        MenuPanelSingleton<NoInternetConnectionMenu>.SimpleShow();
                    }
                }
            }
            else if (isConnected_ && !justLoggedOut)
            {
                // justLoggedOut also blocks this branch, so the first update after a logout does
                // not re-authenticate. The callback runs whether re-authentication worked or not;
                // its bool is ignored.
                ReAuthenticateIfNeeded((bool bReAuthenticateIfNeededSuccess_) =>
                {
                    if (MenuPanelSingleton<NoInternetConnectionMenu>.IsVisible == true)
                    {
                        MenuPanelSingleton<NoInternetConnectionMenu>.SimpleHide();
                    }

                    // Checked here because the callback also runs after a failed
                    // re-authentication, in which case nothing further happens.
                    if (GS.Authenticated)
                    {
                        if (SceneInfo.InGame)
                        {
                            // Inside a match the status is checked only when the game manager asks
                            // for it through BShouldCheckMatchStatus.
                            if (ZalteNia.GameManager.BShouldCheckMatchStatus)
                            {
                                ZalteNia.RWMatchManager.CheckMatchStatus();
                            }
                        }
                        else
                        {
                            // Outside a match the onboarding-quests event is reused as on-connect
                            // instructions. A ForceLogOut message in its data shows the connection
                            // error, whose message logs the player out when it is hidden.
                            GetOnConnectedInstructions((data_) =>
                            {
                                // GetOnConnectedInstructions passes null when its request failed,
                                // and then nothing is done.
                                if (data_ == null) return;
                                GSData parseData = data_.GetGSData("data");
                                parseData.Do((x) =>
                                {
                                    switch (x.GetString("message"))
                                    {
                                        case "ForceLogOut":
                                            ShowConnectionErrorMessage();
                                            break;
                                    }
                                });
                            });
                        }
                    }
                });
            }
        }

        // Reached on every call that gets past the reset guard, so the suppression set by GSLogOut
        // lasts for exactly one status update.
        justLoggedOut = false;
    }

    /// <summary>
    /// Passes true as the second argument of GenericTextMessage.Show, the value OnScriptMessage
    /// names bLogOutOnHideMessageFinished, so hiding this message logs the player out. FAR gets its
    /// own text and every other language gets the English text.
    /// </summary>
    public static void ShowConnectionErrorMessage()
    {
        string s = string.Empty;

        switch (UserProfile.CurrentLanguage)
        {
            case UserProfile.LanguageType.FAR:
                s = "خطای ارتباط! لطفا مجددا وارد حساب کاربری شوید";
                break;
            default:
                s = "Connection Error!\nPlease try to login again.";
                break;
        }
        GenericTextMessage.Show(s, true);
    }

    /// <summary>
    /// Builds the event as JSON with its type, the game version and the local device id. It goes
    /// through the unauthenticated log path, since this event is raised from the logo intro scene
    /// before any login.
    /// </summary>
    public static void SendEnteredGameLogToServer()
    {
        GSData data = new GSData();
        data.BaseData.Add("eventType", "enteredLogoIntroScene");
        data.BaseData.Add("version", RWServerDetails.GetVersion());
        data.BaseData.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);

        ZalteNiaSparksCallbacksManager.SendLogsWhileNotAuthenticated(data.JSON);
    }

    /// <summary>
    /// Uses the same unauthenticated log path to report an asset bundle type, whether its download
    /// succeeded and the total progress value as given.
    /// </summary>
    public static void SendAssetBundlesDownloadingProgressLogToServer(RWAssetBundle.Type type_, bool bSuccess_, float totalProgress_)
    {
        GSData data = new GSData();
        data.BaseData.Add("eventType", "assetBundlesDownloadingProgress");

        data.BaseData.Add("type", type_.ToString());
        data.BaseData.Add("bSuccess", bSuccess_);
        data.BaseData.Add("totalProgress", totalProgress_);

        data.BaseData.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);

        ZalteNiaSparksCallbacksManager.SendLogsWhileNotAuthenticated(data.JSON);
    }

    /// <summary>
    /// Registers the GameSparks handlers. Assignments with = replace the single listener for all
    /// messages, achievements and challenge starts, while += adds to the existing lists. A session
    /// that the server terminates runs the full GSLogOut.
    /// </summary>
    private void Awake()
    {
        if (instance == null) instance = this;

        GSMessageHandler._AllMessages = OnReceiveDataMessage;
        AchievementEarnedMessage.Listener = OnAchievementMessageReceived;
        ChallengeStartedMessage.Listener = ZalteNia.RWMatchManager.OnChallengeStartedMessageReceived;
        MatchFoundMessage.Listener += ZalteNia.RWMatchManager.OnMatchFoundMessage;
        MatchNotFoundMessage.Listener += ZalteNia.RWMatchManager.OnSearchingForMatchFailed;
        ScriptMessage.Listener += OnScriptMessage;
        SessionTerminatedMessage.Listener += ((SessionTerminatedMessage x) =>
        {
            GSLogOut();
        });

        TeamChatMessage.Listener += RWFriendsManager.TeamChatMessageRecieved;
        FriendMessage.Listener += RWFriendsManager.FriendChatMessageRecieved;

        // Availability changes go to OnGameSparksConnected, which caches the value in Connected
        // and then runs the status handler.
        GS.GameSparksAvailable += OnGameSparksConnected;
    }

    void Start()
    {
        // After 20 seconds, scheduled on the instance through RWUtils.SetTimer, the status handler
        // runs with a direct read of GS.Available, not only in response to availability events.
        RWUtils.SetTimer(instance, () =>
        {
            OnGSConnectionStatusUpdated(GS.Available);
        }, 20.0F);

        // The server stage is set here, so ServerStage stays null until Start has run.
        SetupEnviornments();
        if (RWUtils.IsSteam)
        {
            RWSteamManager.Initiate();
        }
    }

    /// <summary>
    /// Runs for every GS.GameSparksAvailable event, both true and false.
    /// </summary>
    void OnGameSparksConnected(bool isConnected_)
    {
        Connected = isConnected_;
        OnGSConnectionStatusUpdated(isConnected_);

    }

    /// <summary>
    /// Opens the game's store listing: the Google Play page on Android and the iOS store page on
    /// any other platform.
    /// </summary>
    public static void OpenGamePageMobile()
    {
        if (RWUtils.IsAndroid)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.LorlaTra.Ixvenex");
        }
        else
        {
            Application.OpenURL("https://itunes.apple.com/ph/app/ixvenex-strategy-card-game/id1222681858?ls=1&mt=8");
        }
    }

    /// <summary>
    /// Lets ZalteNiaSparksCallbacksManager set up its environment first, then records the stage
    /// name that ServerStage returns.
    /// </summary>
    public static void SetupEnviornments()
    {
        ZalteNiaSparksCallbacksManager.SetupEnvironment();

        if (GameSparksSettings.PreviewBuild) _serverStage = "preview";
        else _serverStage = "live";
    }
    #endregion

    /// <summary>
    /// Passes the reply's ScriptData to onFinish_ on success, and a timeout resends with the same
    /// callback. Any other error is only logged and onFinish_ is never called.
    /// </summary>
    public static void GetCardsCollection(System.Action<GSData> onFinish_)
    {
        new LogEventRequest_getCardsCollection().SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("GetCardsCollection... \n" + response.JSONString);
                onFinish_(response.ScriptData);
            }
            else
            {
                if (response.IsTimeout())
                {
                    GetCardsCollection(onFinish_);
                }
                RWDebug.LogGameSparksError("Error GetCardsCollection \n " + response.Errors.JSON.ToString());
            }
        });
    }

    /// <summary>
    /// Requests the card texts for one language, sent as the enum name. A timeout resends with the
    /// same arguments, other errors call onFailed_, and either callback may be null. The error log
    /// line runs on timeouts as well.
    /// </summary>
    public static void GetCardsText(UserProfile.LanguageType type_, System.Action<GSData> onSuccess_, System.Action onFailed_)
    {
        new LogEventRequest_getCardsText().Set_languageType(type_.ToString()).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("GetCardsText... \n User Name: " + response.JSONString);

                if (onSuccess_ != null)
                {
                    onSuccess_(response.ScriptData);
                }
            }
            else
            {
                if (response.IsTimeout())
                {
                    GetCardsText(type_, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                    {
                        onFailed_();
                    }
                }
                RWDebug.LogGameSparksError("Error GetCardsText \n " + response.Errors.JSON.ToString());
            }
        });
    }

    /// <summary>
    /// Makes a single attempt and only logs the reply; nothing is handed back to the caller.
    /// </summary>
    public static void GetGlobalParams()
    {
        new LogEventRequest_getGlobalParams().Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("GetGlobalParams... \n User Name: " + response.JSONString);
            }
            else
            {
                RWDebug.LogGameSparksError("Error GetGlobalParams \n " + response.Errors.JSON.ToString());
            }
        });
    }

    /// <summary>
    /// The lambda given to RWUtils.RWSend repeats this call with the same onFinish_, which is how
    /// GSLogOut continues its cleanup once the server has been told.
    /// </summary>
    public static void SendLogMeOutEvent(System.Action onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_logMeOut>(new LogEventRequest_logMeOut(), onFinish_, () =>
        {
            SendLogMeOutEvent(onFinish_);
        }, false);
    }

    /// <summary>
    /// Logs out in a fixed order. Input is blocked and the loading circle shown, then the server is
    /// told through SendLogMeOutEvent. Only in its callback are the social tokens, login flags,
    /// player prefs, server and script data caches and the first-data flag cleared, before GS.Reset
    /// is called. Two frames later input is restored, quest and main-menu statics are reset and the
    /// login scene is loaded.
    /// </summary>
    public static void GSLogOut()
    {
        UICamera.ignoreAllEvents = true;
        LoadingCircle.Show();

        SendLogMeOutEvent(() =>
        {
            // Google Play is signed out only for a Google Play session, but the Facebook and
            // Google Play tokens and error flags are reset on every logout.
            if (loginWithGooglePlay)
            {
                RWGooglePlayManager.SignOut();
            }

            RWGooglePlayManager.googlePlayAuthCode = string.Empty;
            RWGooglePlayManager.googlePlayError = false;
            RWFacebookManager.fbAuthToken = string.Empty;
            RWFacebookManager.fbError = false;

            if (FriendListMenu.IsVisible)
            {
                FriendListMenu.Show(false);
            }
            FriendListMenu.userPictureURL = null;
            FriendListMenu.userPirctureSprite = null;

            ZalteNiaSparksManager.loginWithFacebook = false;
            ZalteNiaSparksManager.loginWithUserPass = false;
            ZalteNiaSparksManager.loginWithGooglePlay = false;
            ZalteNiaSparksManager.loginWithSteam = false;

            RWPlayerPrefs.OnLogOut();

            RWDebug.Log("LoggingOut... ");

            RWServerPlayerPrefs.ClearLocalData();

            RWPlayerScriptDataManager.ClearLocalData();

            UserProfile.BFirstUserDataLoaded = false;
            // Drops the GameSparks connection and session. The justLoggedOut flag set below makes
            // the next status update skip both the no-connection menu and re-authentication.
            GS.Reset();

            // RWUtils.ExecuteAfterFrames runs this on instance after 2 frames, so the lines below
            // it run first, before the scene load.
            RWUtils.ExecuteAfterFrames(instance, () =>
            {
                UICamera.ignoreAllEvents = false;
                LoadingCircle.Hide();

                QuestsAndRewardsFunctions.ResetStaticVariables();
                MainMenu.MainMenuManager.ResetStaticVariablesForGames();

                UnityEngine.SceneManagement.SceneManager.LoadScene(Constants.GetLoginSceneName());
            }, 2);

            // Runs right after the delayed step is scheduled, so the player id is already empty by
            // the time the login scene loads.
            SetMyPlayerId(string.Empty);
            instance.justLoggedOut = true;

            BPayPalInProgress = false;
        });
    }

    /// <summary>
    /// Always a fresh login: this method only forwards to GSFreshLogin.
    /// </summary>
    public static void GSLogin(string userName_, string password_)
    {
        GSFreshLogin(userName_, password_);
    }

    /// <summary>
    /// If a session is still authenticated, GS.Reset is called first and the login is sent only
    /// once GameSparks reports that it is available again. The handler unsubscribes only after an
    /// available event, so a false event leaves it attached for the next event.
    /// </summary>
    public static void GSFreshLogin(string userName_, string password_)
    {
        if (GS.Authenticated)
        {
            RWDebug.LogWarning("ALREADY AUTHENTICATED!!!!!!!!!!!!");
            // Starts as null so that the lambda can refer to this delegate variable and remove
            // itself from the event.
            Action<bool> bAvailable = null;

            bAvailable += ((bool bAvailable_) =>
            {

                if (bAvailable_)
                {
                    if (GS.Authenticated)
                    {
                        RWDebug.LogWarning("STILL AUTHENTICATED.............");
                    }

                    RWDebug.LogWarning("POST GS RESET...");
                    GSLoginImplement(userName_, password_);
                    GS.GameSparksAvailable -= bAvailable;
                }
            });
            GS.GameSparksAvailable += bAvailable;

            GS.Reset();
        }
        else
        {
            GSLoginImplement(userName_, password_);
        }
    }

    /// <summary>
    /// Reports true at once when still authenticated. Otherwise the login flags choose the route in
    /// this priority: Facebook, then Google Play, then Steam, and user name and password for
    /// everything else. The chosen manager reports the result through onFinish_.
    /// </summary>
    public static void ReAuthenticateIfNeeded(System.Action<bool> onFinish_)
    {
        if (GS.Authenticated)
        {
            RWUtils.Run(onFinish_, true);
        }
        else
        {
            if (loginWithFacebook == true)
            {
                RWFacebookManager.ReAuthenticate(onFinish_);
            }
            else if (loginWithGooglePlay == true)
            {
                RWGooglePlayManager.ReAuthenticate(onFinish_);
            }
            else if (loginWithSteam == true)
            {
                RWSteamManager.ReAuthenticate(onFinish_);
            }
            else
            {
                GSReAuthenticate(onFinish_);
            }
        }
    }

    /// <summary>
    /// Resends the stored user name and password with isReconnecting true in the script data. It
    /// reports false without any request in debugging mode, or when either stored value counts as
    /// null or empty for RWUtils.GetIsNullOrEmpty. A timeout resends; other errors report false.
    /// </summary>
    public static void GSReAuthenticate(System.Action<bool> onFinish_)
    {
        if (ZalteNia.GameManager.BDebuggingMode)
        {
            RWUtils.Run(onFinish_, false);
            return;
        }

        if (RWUtils.GetIsNullOrEmpty(_lastUserName, "1"))
        {
            RWUtils.Run(onFinish_, false);
            return;
        }

        if (RWUtils.GetIsNullOrEmpty(_lastPassword, "2"))
        {
            RWUtils.Run(onFinish_, false);
            return;
        }


        GSRequestData data = new GSRequestData();
        data.Add("isReconnecting", true);

        new AuthenticationRequest().SetUserName(_lastUserName).SetPassword(_lastPassword).SetScriptData(data).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWUtils.Run(onFinish_, true);

                RWDebug.LogSuccess("response: " + response.JSONString);
            }
            else
            {
                if (response.IsTimeout())
                {
                    GSReAuthenticate(onFinish_);
                }
                else
                {
                    RWUtils.Run(onFinish_, false);
                }
                RWDebug.LogError("response: " + response.JSONString);
            }

        });
    }

    /// <summary>
    /// The credentials are stored before sending, so that timeout retries and later
    /// GSReAuthenticate calls reuse them. The script data carries the device type and the local
    /// device id.
    /// </summary>
    static void GSLoginImplement(string userName_, string password_)
    {
        RWDebug.Log("Authorizing Player: " + userName_ + " ...");

        _lastUserName = userName_;
        _lastPassword = password_;


        GSRequestData data = new GSRequestData();
        data.Add("device", RWUtils.GetDeviceTypeAsString());
        data.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);


        new AuthenticationRequest().SetUserName(userName_).SetPassword(password_).SetScriptData(data).Send((response) =>
        {
            if (!response.HasErrors)
            {
                // OnLoginSuccess runs before loginWithUserPass is set, so anything it triggers
                // synchronously still sees the previous flag value.
                OnLoginSuccess(response, UserProfile.LoginType.Regular);
                loginWithUserPass = true;

                // Analytics are sent only when RWPlayer.Me is valid after OnLoginSuccess, for
                // example not when it returned early on null ScriptData.
                if (RWUtils.IsValid(RWPlayer.Me, "1"))
                {
                    ZalteNiaAnalytics.SendUserLogin(RWPlayer.Me.UserName, RWPlayer.Me.DisplayName, RWPlayer.Me.Email, UserProfile.LoginType.Regular);
                }

            }
            else
            {
                if (response.IsTimeout())
                {
                    GSLoginImplement(userName_, password_);
                }
                else
                {
                    OnLoginFailed(response);
                    string errorTxt = "GSLogin error " + response.Errors.JSON + "JSON: " + response.JSONString;
                    // These two error codes go to LogWError and all other codes go to the
                    // GameSparks error log. OnLoginFailed has already logged the response
                    // separately.
                    if (response.Errors.JSON.Contains("EmailNotValidatedYet")
                        || response.Errors.JSON.Contains("NoSuchUserName"))
                    {
                        RWDebug.LogWError(errorTxt);
                    }
                    else
                    {
                        RWDebug.LogGameSparksError(errorTxt);
                    }
                }
            }
        });
    }

    /// <summary>
    /// Returns without setting the player id or the profile when ScriptData is null, showing a
    /// server error on the progress bar if that bar is visible. Otherwise it sets the player id
    /// when one is given, hands the response to UserProfile and then sends the device id through
    /// SetUserLoginDetails.
    /// </summary>
    public static void OnLoginSuccess(AuthenticationResponse response, UserProfile.LoginType loginType_)
    {
        if (RWDebug.IsDebug) RWDebug.Log("RWGooglePlayManager.OnLoginSuccess lastLoginType " + lastLoginType);

        if (response.ScriptData == null)
        {
            RWDebug.LogGameSparksError("ZalteNiaSparksManager.GSLogin: response.ScriptData is null! \n response: " + response);

            if (MenuPanelSingleton<ProgressBar>.IsVisible)
            {
                ProgressBar.ShowFailedMessage("Error in the server");
            }
            return;
        }

        if (response.UserId != null)
        {
            SetMyPlayerId(response.UserId);
        }

        RWDebug.LogSuccess("Player Authenticated... \n User Name: " + response.ScriptData.JSON);
        UserProfile.OnLoginSucceeeded(response);

        SetUserLoginDetails();
    }

    /// <summary>
    /// Accepts a null response. It logs only when a user id is present, with EmailNotValidatedYet
    /// as a warning. It then passes UserProfile either the error parsed from the Errors JSON or,
    /// when no error JSON exists, the name of SERVER_RESPONSE.failed.
    /// </summary>
    public static void OnLoginFailed(AuthenticationResponse response)
    {
        if (response != null && response.UserId != null)
        {
            string txt = "OnLoginFailed Error Authenticating Player... \n " + response.UserId + " JSON: " + response.JSONString;
            if (response.Errors.JSON.Contains("EmailNotValidatedYet"))
            {
                RWDebug.LogWarning(txt);
            }
            else
            {
                RWDebug.LogGameSparksError(txt);
            }
        }

        if (response != null && response.Errors != null && response.Errors.JSON != null)
        {
            UserProfile.OnLoginFailed(RWJsonUtil.parseServerError(response.Errors.JSON));
        }
        else
        {
            UserProfile.OnLoginFailed(Constants.LOGIN_MESSAGES.SERVER_RESPONSE.failed.ToString());
        }
    }

    /// <summary>
    /// Creates an account that uses the user name as both display name and user name, with the
    /// email in the script data. On success onFinish_ receives the server's message text and
    /// analytics gets the lower-cased user name. On a non-timeout error onFinish_ receives the
    /// parsed error, so the callback gets a string in both cases.
    /// </summary>
    public static void GSRegister(string userName_, string email_, string password_, System.Action<string> onFinish_)
    {
        GSRequestData data = new GSRequestData();
        data.Add("email", email_);

        Debug.Log("Registering Player...");

        new RegistrationRequest()
            .SetDisplayName(userName_)
            .SetUserName(userName_)
            .SetPassword(password_)
            .SetScriptData(data)
            .SetDurable(true)
            .Send((response) =>
            {
                if (!response.HasErrors)
                {
                    string serverMessage = response.ScriptData.GetString("message");
                    CreateAccountInputField.AssignValues();
                    if (onFinish_ != null) onFinish_(serverMessage);
                    loginWithUserPass = true;

                    ZalteNiaAnalytics.SendUserRegistered(userName_.ToLower(), userName_, email_, UserProfile.LoginType.Regular);
                    RWDebug.LogSuccess("GSRegister \n User Name: " + response.ScriptData.JSON);
                }
                else
                {
                    if (response.IsTimeout())
                    {
                        GSRegister(userName_, email_, password_, onFinish_);
                    }
                    else
                    {
                        string message = RWJsonUtil.parseServerError(response.Errors.JSON);
                        if (onFinish_ != null) onFinish_(message);
                    }
                    RWDebug.LogGameSparksError("GSRegister Player... \n " + response.Errors.JSON + "JSON: " + response.JSONString);
                }
            });
    }

    /// <summary>
    /// Turns the current session into a named account through ChangeUserDetailsRequest instead of a
    /// registration, setting the new password, both names and the email. On success the settings
    /// menu, if it exists, refreshes its register button.
    /// </summary>
    public static void GSRegisterWhileLoggedIn(string userName_, string email_, string password_,
        System.Action<string> onFinish_)
    {
        GSRequestData data = new GSRequestData();
        data.Add("email", email_);

        Debug.Log("Registering Player...");

        new ChangeUserDetailsRequest()
            .SetNewPassword(password_)
            .SetDisplayName(userName_)
            .SetUserName(userName_)
            .SetScriptData(data)
            .SetDurable(true)
            .Send((response) =>
            {
                if (!response.HasErrors)
                {
                    if (onFinish_ != null)
                        onFinish_(response.ScriptData.GetString("message"));

                    if (SettingsMenu.Instance != null)
                    {
                        SettingsMenu.Instance.RefreshRegisterButton();
                    }

                    RWDebug.LogSuccess("GSRegisterWhileLoggedIn \n User Name: " + response.ScriptData.JSON);
                }
                else
                {
                    if (response.IsTimeout())
                    {
                        GSRegisterWhileLoggedIn(userName_, email_, password_, onFinish_);
                    }
                    else
                    {
                        string message = RWJsonUtil.parseServerError(response.Errors.JSON);
                        if (onFinish_ != null)
                            onFinish_(message);
                    }
                    RWDebug.LogGameSparksError("GSRegisterWhileLoggedIn Player... \n " + response.Errors.JSON);
                }
            });
    }

    /// <summary>
    /// Sends the push player id as a durable event; the lambda handed to RWUtils.RWSend repeats the
    /// call with the same id.
    /// </summary>
    public static void SetOneSignalPlayerId(string oneSignalPlayerId_)
    {
        RWUtils.RWSend<LogEventRequest_setOneSignalPlayerId>(new LogEventRequest_setOneSignalPlayerId().Set_oneSignalPlayerId(oneSignalPlayerId_).SetDurable(true), () =>
        {
            SetOneSignalPlayerId(oneSignalPlayerId_);
        }, false);
    }

    /// <summary>
    /// Sends updateLastAlive with no payload, using the same RWSend retry lambda.
    /// </summary>
    public static void UpdateLastAlive()
    {
        RWUtils.RWSend<LogEventRequest_updateLastAlive>(new LogEventRequest_updateLastAlive().SetDurable(true), () =>
        {
            UpdateLastAlive();
        }, false);
    }

    /// <summary>
    /// onFinish_ gets a success flag and the raw response; GetUserData reads virtualGoods from that
    /// response's ScriptData.
    /// </summary>
    public static void GetPlayerVirtualGoods(System.Action<bool, LogEventResponse> onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_getPlayerVirtualGoods, LogEventResponse>(new LogEventRequest_getPlayerVirtualGoods().SetDurable(true), onFinish_, () =>
        {
            GetPlayerVirtualGoods(onFinish_);
        }, false);
    }

    public static void GetRunesForCraftingOnBoarding(System.Action<bool, LogEventResponse> onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_getRunesForCraftingOnBoarding, LogEventResponse>(new LogEventRequest_getRunesForCraftingOnBoarding().SetDurable(true), onFinish_, () =>
        {
            GetRunesForCraftingOnBoarding(onFinish_);
        }, false);
    }

    /// <summary>
    /// onSuccess_ receives the lastUsedDeck value the server returns, not the id that was sent. A
    /// timeout resends and other errors call onFailed_.
    /// </summary>
    public static void SetLastUsedDeck(string deckId, System.Action<string> onSuccess_, System.Action onFailed_)
    {
        new LogEventRequest_SET_LAST_USED_DECK().Set_deckid(deckId).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_(response.ScriptData.GetString("lastUsedDeck"));

                RWDebug.LogSuccess("Set last used deck succeeded");
            }
            else
            {
                if (response.IsTimeout())
                {
                    SetLastUsedDeck(deckId, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_();
                }
                RWDebug.LogGameSparksError("Set last used deck failed! JSON: " + response.JSONString);
            }
        });
    }

    #region analytics
    /// <summary>
    /// Parses sData as JSON into the request data and sends it under the key with the start and end
    /// flags; the reply is only logged.
    /// </summary>
    public static void AnalyticsRequest(string key, string sData, bool start, bool end)
    {
        GSRequestData data = new GSRequestData(sData);

        new AnalyticsRequest().SetData(data).SetDurable(true).SetKey(key).SetStart(start).SetEnd(end).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("AnalyticsRequest successfully ");
            }
            else
            {
                RWDebug.LogGameSparksError("AnalyticsRequest error  JSON: " + response.JSONString);
            }
        });
    }
    #endregion

    /// <summary>
    /// Fetches user data, then friends, then virtual goods, in that nested order, and reports
    /// success only after the goods have parsed into RWPlayer.Me. onSuccess_ receives the first
    /// reply's ScriptData, not the goods. The success flags of the friends and goods calls are not
    /// read; only the shape of the goods response decides the outcome.
    /// </summary>
    public static void GetUserData(Action<GSData> onSuccess_, Action<string> onFailed_)
    {
        new LogEventRequest_getUserData().SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWFriendsManager.GetFriends((bool getFriendsSuccess_, GetTeamResponse getFriendsResponse_) =>
                {
                    GetPlayerVirtualGoods((bool vgSuccess_, LogEventResponse vgResponse_) =>
                    {
                        // When RWPlayer.Me does not exist yet, onFailed_ gets the text Failed and
                        // the goods are not parsed.
                        if (RWPlayer.Me.IsNull("1"))
                        {
                            RWUtils.Run(onFailed_, "Failed");
                            return;
                        }

                        // Each Get step goes on only if the previous value exists, and Do runs its
                        // action at the end of a complete chain. A goods reply without ScriptData
                        // or without a virtualGoods key therefore leaves bParsed false, and
                        // onFailed_ runs.
                        bool bParsed = vgResponse_
                            .Get("899", (LogEventResponse x) => x.ScriptData)
                            .Get("900", (GSData x) => x.GetGSData("virtualGoods"))
                            .Do("901", (GSData x) =>
                            {
                                RWPlayer.Me.ParseVirtualGoods(x);
                                RWUtils.Run(onSuccess_, response.ScriptData);
                            });

                        if (!bParsed)
                        {
                            RWUtils.Run(onFailed_, "Falied");
                        }
                    });
                });
                // Logged as soon as the first reply arrives, before friends and goods have been
                // fetched.
                RWDebug.LogSuccess("get User Data successfully ");
            }
            else
            {
                if (response.IsTimeout())
                {
                    GetUserData(onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                }
                RWDebug.LogGameSparksError("get User Data error  JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// Sends the local device unique id, the same id OnScriptMessage compares against
    /// lastAuthenticationCheckUniqueId when UserLoggedIn arrives. A timeout resends, and other
    /// errors are only logged.
    /// </summary>
    public static void SetUserLoginDetails()
    {
        string strUID = RWDebug.LocalDeviceUniqueID;

        new LogEventRequest_setUserLoginDetails().Set_uniqueId(strUID).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("set User Login Details successfully ");
            }
            else
            {

                if (response.IsTimeout())
                {
                    SetUserLoginDetails();
                }
                RWDebug.LogGameSparksError("set User Login Details error  JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// The card id is sent as a string. RWUtils.RWSend receives onFinish_ and a lambda that repeats
    /// this call.
    /// </summary>
    public static void CraftCard(int cardid_, Action onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_craftCard>(new LogEventRequest_craftCard().Set_cardid(cardid_.ToString()).SetDurable(true), onFinish_, () =>
        {
            CraftCard(cardid_, onFinish_);
        }, false);
    }

    public static void SalvageCard(int cardid_, Action onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_salvageCard>(new LogEventRequest_salvageCard().Set_cardid(cardid_.ToString()).SetDurable(true), onFinish_, () =>
        {
            SalvageCard(cardid_, onFinish_);
        }, false);
    }

    /// <summary>
    /// The card back type is sent as its enum name; the retry works the same way as for cards.
    /// </summary>
    public static void CraftCardBack(CardBack.Type type_, System.Action onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_craftCardBack>(new LogEventRequest_craftCardBack().Set_type(type_.ToString()).SetDurable(true), onFinish_, () =>
        {
            CraftCardBack(type_, onFinish_);
        }, false);
    }

    public static void SalvageCardBack(CardBack.Type type, System.Action onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_salvageCardBack>(new LogEventRequest_salvageCardBack().Set_type(type.ToString()).SetDurable(true), onFinish_, () =>
        {
            SalvageCardBack(type, onFinish_);
        }, false);
    }

    /// <summary>
    /// Non-timeout errors call onFailed_, and the error log line runs on timeouts too.
    /// </summary>
    public static void SalvageAll(Action onSuccess_, Action onFailed_)
    {
        new LogEventRequest_salvageAll().SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_();
                RWDebug.LogSuccess("salvage all successfully ");
            }
            else
            {
                if (response.IsTimeout())
                {
                    SalvageAll(onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_();
                }
                RWDebug.LogGameSparksError("salvage all  error  JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// Sends the ids as a number list under cardids, and on success passes the whole response to
    /// onSuccess_. A No such combination exists error is logged as a warning and other errors as
    /// GameSparks errors; this log check also runs for timeouts.
    /// </summary>
    public static void TransmuteCards(List<int> cardsIds_, System.Action<GSTypedResponse> onSuccess_, System.Action<string> onFailed_)
    {
        GSRequestData data = new GSRequestData().AddNumberList("cardids", cardsIds_);

        new LogEventRequest_transmuteCards().Set_data(data).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_(response);
                RWDebug.LogSuccess("transmute Cards successfully");
            }
            else
            {
                if (response.IsTimeout())
                {
                    TransmuteCards(cardsIds_, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                }

                if (response.Errors.JSON.Contains("No such combination exists"))
                {
                    RWDebug.LogWarning(response.JSONString);
                }
                else
                {
                    RWDebug.LogGameSparksError("transmute Cards  error  JSON: " + response.JSONString);
                }
            }
        });
    }

    /// <summary>
    /// Sends the log type name, text, stack trace and extra data as a durable event. A timeout
    /// resends everything, and success only logs.
    /// </summary>
    public static void SendErrorToServer(LogType type_, string error_, string stackTrace_, GSData extaInfo_)
    {
        new LogEventRequest_logError().Set_type(type_.ToString()).Set_text(error_).Set_strackTrace(stackTrace_).Set_extraInfo(extaInfo_).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("SendErrorToServer Success!");
            }
            else
            {
                if (response.IsTimeout())
                {
                    SendErrorToServer(type_, error_, stackTrace_, extaInfo_);
                }
                RWDebug.LogGameSparksError("SendErrorToServer error  JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// The success reply passes its ScriptData to onSuccess_ but leaves BPayPalInProgress set.
    /// OnScriptMessage clears the flag when buyVirtualGoodPaypalResponse arrives. Only a
    /// non-timeout error clears it here.
    /// </summary>
    public static void InitiateBuyVirtualGoodPaypal(string virtualGoodItem, int itemAmount, System.Action<GSData> onSuccess_, System.Action<string> onFailed_)
    {
        BPayPalInProgress = true;

        new LogEventRequest_buyVirtualGoodPaypal().Set_virtualGood(virtualGoodItem).Set_amount(itemAmount).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_(response.ScriptData);
                RWDebug.LogSuccess("Buy Virtual Good Paypal successfully ");

            }
            else
            {

                if (response.IsTimeout())
                {
                    InitiateBuyVirtualGoodPaypal(virtualGoodItem, itemAmount, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                    BPayPalInProgress = false;
                }
                RWDebug.LogGameSparksError("Buy Virtual Good Paypal error virtualGoodItem: " + virtualGoodItem + " JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// Returns a success flag and the raw response through the RWSend retry pattern.
    /// </summary>
    public static void GetSeasonMatchHistoryData(System.Action<bool, LogEventResponse> onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_getSeasonMatchHistory, LogEventResponse>(new LogEventRequest_getSeasonMatchHistory().SetDurable(true), onFinish_, () =>
        {
            GetSeasonMatchHistoryData(onFinish_);
        }, false);
    }

    /// <summary>
    /// Sends the good, the amount and the store data as given; a retry repeats all of them.
    /// </summary>
    public static void BuyVirtualGoodsBazaar(string virtualGood_, int amount_, GSData data_, System.Action<bool, LogEventResponse> onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_buyVirtualGoodBazaar, LogEventResponse>(new LogEventRequest_buyVirtualGoodBazaar().SetDurable(true).Set_virtualGood(virtualGood_).Set_amount(amount_).Set_gsData(data_), onFinish_, () =>
        {
            BuyVirtualGoodsBazaar(virtualGood_, amount_, data_, onFinish_);
        }, false);
    }

    /// <summary>
    /// Same shape as BuyVirtualGoodsBazaar, on the Ario event.
    /// </summary>
    public static void BuyVirtualGoodsArio(string virtualGood_, int amount_, GSData data_, System.Action<bool, LogEventResponse> onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_buyVirtualGoodArio, LogEventResponse>(new LogEventRequest_buyVirtualGoodArio().SetDurable(true).Set_virtualGood(virtualGood_).Set_amount(amount_).Set_gsData(data_), onFinish_, () =>
        {
            BuyVirtualGoodsArio(virtualGood_, amount_, data_, onFinish_);
        }, false);
    }

    /// <summary>
    /// A timeout resends with the same type and callbacks, and other errors call onFailed_.
    /// </summary>
    public static void GetLeaderboardData(LeaderboardMenu.LeaderboardType type_, Action<GSEnumerable<AroundMeLeaderboardResponse._LeaderboardData>> onSuccess_, Action onFailed_)
    {
        // Every leaderboard type requests 15 entries around the player on rankedMatchLB. Friends
        // restricts this to the friendsList team, and Top also includes the first 15, handed on
        // before the entries around the player.
        AroundMeLeaderboardRequest request = new AroundMeLeaderboardRequest().SetDurable(true).SetEntryCount(15).SetLeaderboardShortCode("rankedMatchLB");


        switch (type_)
        {
            case LeaderboardMenu.LeaderboardType.Friends:
                request.SetSocial(true).SetTeamTypes(new List<string>() { "friendsList" });
                break;
            case LeaderboardMenu.LeaderboardType.Top:
                request.SetIncludeFirst(15);
                break;
        }

        request.Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_(type_ == LeaderboardMenu.LeaderboardType.Top ? new GSEnumerable<AroundMeLeaderboardResponse._LeaderboardData>(System.Linq.Enumerable.Concat(response.First, response.Data)) : response.Data);
                RWDebug.LogSuccess("GetLeaderboardData " + type_ + " successfully");
            }
            else
            {
                if (response.IsTimeout())
                {
                    GetLeaderboardData(type_, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_();
                }
                // An error whose leaderboardShortCode is NO_ENTRY is not logged, though onFailed_
                // has already run for it.
                if (response.Errors != null && response.Errors.GetString("leaderboardShortCode") != "NO_ENTRY")
                {
                    RWDebug.LogGameSparksError("GetLeaderboardData " + type_ + " error  JSON: " + response.JSONString);
                }
            }
        });
    }

    void OnReceiveDataMessage(GSMessage gsMessage_)
    {
    }

    /// <summary>
    /// Sends the receipt from info_, the sandbox flag and the transaction id in the script data.
    /// onSuccess_ gets the response together with the same IAPInfo, and other errors get the parsed
    /// error text.
    /// </summary>
    public static void BuyVirtualGoodIOS(Purchaser.IAPInfo info_, bool bSandBox_, System.Action<BuyVirtualGoodResponse, Purchaser.IAPInfo> onSuccess_, System.Action<string> onFailed_)
    {
        GSRequestData data = new GSRequestData();
        data.Add("transactionId", info_.transactionId);

        new IOSBuyGoodsRequest().SetReceipt(info_.GetReceipt()).SetSandbox(bSandBox_).SetScriptData(data).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null) onSuccess_(response, info_);
                RWDebug.LogSuccess("Buy Virtual Good Apple successfully ");
            }
            else
            {

                if (response.IsTimeout())
                {
                    BuyVirtualGoodIOS(info_, bSandBox_, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null) onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                }
                RWDebug.LogGameSparksError("Buy Virtual Good Apple LastProductId: " + Purchaser.LastProductId + " JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// The callback is optional. It gets true with the response on success, or false with the
    /// response on a non-timeout error.
    /// </summary>
    public static void DebuggingEventTEST1(GSData data_, System.Action<bool, GSTypedResponse> onFinish_ = null)
    {
        new LogEventRequest_TEST1().Set_gsData(data_).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onFinish_ != null) onFinish_(true, response);
                RWDebug.LogSuccess("TEST1 success JSON: " + response.JSONString);
            }
            else
            {
                if (response.IsTimeout())
                {
                    DebuggingEventTEST1(data_, onFinish_);
                }
                else
                {
                    if (onFinish_ != null) onFinish_(false, response);
                }

                RWDebug.LogGameSparksError("TEST1 failed JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// The callback may be null, and RWUtils.RWSend receives it as passed.
    /// </summary>
    public static void GetAIDecks(System.Action<bool, LogEventResponse> onFinish_ = null)
    {
        RWUtils.RWSend<LogEventRequest_getAIDecks, LogEventResponse>(new LogEventRequest_getAIDecks().SetDurable(true), onFinish_, () =>
        {
            GetAIDecks(onFinish_);
        }, false);
    }

    /// <summary>
    /// Buys with currency type 1 through the standard virtual goods request. A failure passes the
    /// raw response JSON to onFailed_ rather than a parsed message, and the log strips backslashes
    /// from that JSON.
    /// </summary>
    public static void BuyVirtualGoodWithGold(string virtualGoodItem, int itemAmount, System.Action<BuyVirtualGoodResponse> onSuccess_, System.Action<string> onFailed_)
    {
        new BuyVirtualGoodsRequest().SetShortCode(virtualGoodItem).SetCurrencyType(1).SetQuantity(itemAmount).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null) onSuccess_(response);
                RWDebug.LogSuccess("BuyVirtualGoodWithGold successfully ");
            }
            else
            {

                if (response.IsTimeout())
                {
                    BuyVirtualGoodWithGold(virtualGoodItem, itemAmount, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null) onFailed_(response.JSONString);
                }
                RWDebug.LogGameSparksError("BuyVirtualGoodWithGold virtualGoodItem: " + virtualGoodItem + " currentGoldAmount: " + RWPlayer.Me.Gold + " JSON: " + response.JSONString.Replace("\\", string.Empty));
            }
        });
    }

    /// <summary>
    /// Sends the card number, type, expiry, CVV, names, good and amount as fields of a durable log
    /// event. A timeout resends the whole card data.
    /// </summary>
    public static void BuyVirtualGoodCreditCard(
        string virtualGoodItem,
        int itemAmount,
        CreditCardData creditCardData,
        System.Action<GSData> onSuccess_,
        System.Action<string> onFailed_)
    {
        new LogEventRequest_buyVirtualGoodCreditCard()
            .Set_number(creditCardData.Number)
            .Set_type(creditCardData.MyType)
            .Set_expire_month(creditCardData.expire_month)
            .Set_expire_year(creditCardData.expire_year)
            .Set_cvv2(creditCardData.cvv2)
            .Set_first_name(creditCardData.first_name)
            .Set_last_name(creditCardData.last_name)
            .Set_virtualGood(virtualGoodItem)
            .Set_amount(itemAmount)
            .SetDurable(true)
            .Send((response) =>
            {
                if (!response.HasErrors)
                {
                    if (onSuccess_ != null) onSuccess_(response.ScriptData);
                    RWDebug.LogSuccess("Buy Virtual Good credit card successfully ");
                }
                else
                {

                    if (response.IsTimeout())
                    {
                        BuyVirtualGoodCreditCard(virtualGoodItem, itemAmount, creditCardData, onSuccess_, onFailed_);
                    }
                    else
                    {
                        if (onFailed_ != null) onFailed_(RWJsonUtil.parseServerError(response.Errors.JSON));
                    }
                    RWDebug.LogGameSparksError("Buy Virtual Good credit card error JSON: " + response.JSONString);
                }
            });
    }

    /// <summary>
    /// Uses the RWSend overload that takes separate success and failure callbacks.
    /// </summary>
    public static void OpenVirtualGood(string virtualGoodItem, System.Action<GSData> onSuccess_, System.Action<string> onFailed_)
    {
        RWUtils.RWSend<LogEventRequest_openChest>(new LogEventRequest_openChest().Set_chestShortCode(virtualGoodItem).SetDurable(true), onSuccess_, onFailed_, () =>
        {
            OpenVirtualGood(virtualGoodItem, onSuccess_, onFailed_);
        }, false);
    }

    /// <summary>
    /// onSuccess_ gets adventureTimeLeftForReset as a long, with -1 passed as the fallback when it
    /// cannot be read. onFailed_ gets the raw error JSON.
    /// </summary>
    public static void ResetAdventure(Action<long> onSuccess_, Action<string> onFailed_)
    {
        new LogEventRequest_resetAdventureStatus().SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                {

                    long nextResetTime = response.Get(x => x.ScriptData.GetNumber("adventureTimeLeftForReset").ToLong(string.Empty, -1));
                    onSuccess_(nextResetTime);
                }
                RWDebug.LogSuccess("ResetAdventure successfully");
            }
            else
            {
                if (response.IsTimeout())
                {
                    ResetAdventure(onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null) onFailed_(response.Errors.JSON);
                }
                RWDebug.LogGameSparksError("ResetAdventure error  JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// The reward type and stage are passed through as given, with separate success and failure
    /// callbacks.
    /// </summary>
    public static void OpenEventCampaignReward(string type_, int stage_, Action<GSData> onSuccess_, Action<string> onFailure_)
    {
        RWUtils.RWSend<LogEventRequest_openEventCampaignReward>(new LogEventRequest_openEventCampaignReward().Set_type(type_).Set_stage(stage_).SetDurable(true), onSuccess_, onFailure_, () =>
        {
            OpenEventCampaignReward(type_, stage_, onSuccess_, onFailure_);
        }, false);
    }

    /// <summary>
    /// Non-timeout errors call onFailed_ without any detail.
    /// </summary>
    public static void OpenAdventureReward(int stage_, Action<GSData> onSuccess_, Action onFailed_)
    {
        new LogEventRequest_openAdventureReward().Set_stage(stage_).SetDurable(true).Send((response) => {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                    onSuccess_(response.ScriptData);
                RWDebug.LogSuccess("OpenAdventureReward successfully ");
            }
            else
            {

                if (response.IsTimeout())
                {
                    OpenAdventureReward(stage_, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                        onFailed_();
                }
                RWDebug.LogGameSparksError("OpenAdventureReward ERROR JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// The quest type is sent as its enum name together with the quest name.
    /// </summary>
    public static void OpenJourneyReward(JourneyQuest.Type type_, string name_, Action<GSData> onSuccess_, Action onFailed_)
    {
        new LogEventRequest_openJourneyReward().Set_type(type_.ToString()).Set_name(name_).SetDurable(true).Send(response =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null)
                {
                    onSuccess_(response.ScriptData);
                }

                RWDebug.LogSuccess("OpenJourneyReward successfully ");
            }
            else
            {
                if (response.IsTimeout())
                {
                    OpenJourneyReward(type_, name_, onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null)
                    {
                        onFailed_();
                    }
                }
                RWDebug.LogGameSparksError("OpenJourneyReward ERROR JSON: " + response.JSONString);
            }
        });
    }

    /// <summary>
    /// Unlike most methods here, onFinish_ receives the response after both a success and a
    /// non-timeout error, so callers must check HasErrors. A timeout resends and calls nothing.
    /// </summary>
    public static void UpdateOneTimeAchievement(string achievementName, System.Action<GSTypedResponse> onFinish_)
    {
        new LogEventRequest_updateOneTimeAchievements().Set_achievementName(achievementName).SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("UpdateOneTimeAchievement Updated " + achievementName + " successfully ");
            }
            else
            {
                RWDebug.LogGameSparksError("UpdateOneTimeAchievement failed to update " + achievementName + " error " + response.Errors.JSON);
            }

            if (response.IsTimeout())
            {
                UpdateOneTimeAchievement(achievementName, onFinish_);
            }
            else
            {
                if (onFinish_ != null) onFinish_(response);
            }
        });
    }

    /// <summary>
    /// Makes one attempt without the durable flag, and the result is only logged.
    /// </summary>
    public static void SetCardAsNoLongerNew(int cardid)
    {
        new LogEventRequest_viewedNewCard().Set_cardId(cardid).Send((response) =>
        {
            if (!response.HasErrors)
            {
                RWDebug.LogSuccess("SetCardAsNoLongerNew successfully ");
            }
            else
            {
                RWDebug.LogGameSparksError("SetCardAsNoLongerNew error " + response.Errors.JSON);
            }
        });
    }

    /// <summary>
    /// Builds the match from BaseData.challenge.scriptData in the message, returning without action
    /// at whichever level is missing.
    /// </summary>
    private void ExtractMatchInfo(GSMessage data_)
    {
        if (data_.IsNull("1"))
        {
            return;
        }

        if (data_.BaseData.IsNull("2"))
        {
            return;
        }

        GSData challengeData = data_.BaseData.GetGSData("challenge");
        if (challengeData.IsNull("3"))
        {
            return;
        }

        GSData scriptData = challengeData.GetGSData("scriptData");
        if (scriptData.IsNull("4"))
        {
            return;
        }

        ZalteNia.GameManager.serverMatchData = new RWMatch(scriptData);

        // A null match is cancelled without being reported. After the main menu loads and its
        // routines finish, the progress bar shows MATCH ERROR.
        if (ZalteNia.GameManager.serverMatchData.IsNull("5"))
        {
            LoadingCircle.Show();
            UICamera.ignoreAllEvents = true;

            bool bDontReportThisMatch = true;
            ZalteNia.RWMatchManager.CancelCurrentMatchDueToError(bDontReportThisMatch,
                (() =>
                {
                    LoadingCircle.Hide();
                    RWSceneEventsManager.AddToNextSceneLoadedAfterAllRoutinesHasFinished(() =>
                    {
                        ProgressBar.Show();
                        ProgressBar.ShowFailedMessage("MATCH ERROR");
                    });

                    RWUtils.LoadSceneWithFade(Constants.GetMainMenuSceneName());
                }),
                ZalteNia.RWMatchManager.LeaveMatchReason.ServerMatchDataIsNull);

            return;
        }
        if (RWDebug.IsDebug)
        {
            Debug.LogWarning("ExtractMatchInfo Match: " + ZalteNia.GameManager.serverMatchData.MatchId);
        }

        // The local side is Player1 only when its player id equals MyPlayerId; any other value,
        // including an empty MyPlayerId, makes the local side Player2.
        if (ZalteNia.GameManager.serverMatchData.Player1.PlayerId == MyPlayerId)
        {
            RWNetworkManager.SetMyPlayer(ZalteNia.UserObject.Owner.Player1);
            ZalteNia.GameManager.Opponent = ZalteNia.GameManager.serverMatchData.Player2;
            ZalteNia.GameManager.MyPlayer = ZalteNia.GameManager.serverMatchData.Player1;
        }
        else
        {
            RWNetworkManager.SetMyPlayer(ZalteNia.UserObject.Owner.Player2);
            ZalteNia.GameManager.Opponent = ZalteNia.GameManager.serverMatchData.Player1;
            ZalteNia.GameManager.MyPlayer = ZalteNia.GameManager.serverMatchData.Player2;
        }
    }

    /// <summary>
    /// Achievements go to sign-in quest handling only in the main menu; elsewhere they are only
    /// logged.
    /// </summary>
    void OnAchievementMessageReceived(AchievementEarnedMessage message_)
    {
        Debug.Log("AWARDED ACHIEVEMENT \n " + message_.AchievementName);

        if (SceneInfo.InMainMenu)
        {
            SignInQuestItem.HandleAchievementIfNeeded(message_);
        }
    }

    /// <summary>
    /// onSuccess_ gets ScriptData, and onFailed_ gets the raw error JSON.
    /// </summary>
    public static void TryGetDailyReward(Action<GSData> onSuccess_, Action<string> onFailed_)
    {
        new LogEventRequest_tryGetDailyReward().SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null) onSuccess_(response.ScriptData);
                RWDebug.LogSuccess("TryGetDailyReward successfully ");
            }
            else
            {
                if (response.IsTimeout())
                {
                    TryGetDailyReward(onSuccess_, onFailed_);
                }
                else
                {
                    if (onFailed_ != null) onFailed_(response.Errors.JSON);
                }
                RWDebug.LogGameSparksError("TryGetDailyReward error " + response.Errors.JSON);
            }
        });
    }

    /// <summary>
    /// Reuses the getOnBoardingQuests event. onFinish_ gets ScriptData on success and null on
    /// failure, which is why OnGSConnectionStatusUpdated checks for null.
    /// </summary>
    public static void GetOnConnectedInstructions(System.Action<GSData> onFinish_)
    {
        RWUtils.RWSend<LogEventRequest_getOnBoardingQuests>(new LogEventRequest_getOnBoardingQuests().SetDurable(true), (bool lBSuccess_, LogEventResponse lResponse_) => RWUtils.Run(onFinish_, lBSuccess_ ? lResponse_.ScriptData : null), () =>
        {
            GetOnConnectedInstructions(onFinish_);
        }, false);
    }

    /// <summary>
    /// Same event as GetOnConnectedInstructions but sent directly. Failures other than timeouts
    /// call nothing.
    /// </summary>
    public static void GetOnBoardingQuests(System.Action<GSData> onSuccess_)
    {
        new LogEventRequest_getOnBoardingQuests().SetDurable(true).Send((response) =>
        {
            if (!response.HasErrors)
            {
                if (onSuccess_ != null) onSuccess_(response.ScriptData);
                RWDebug.LogSuccess("GetOnBoardingQuests successfully ");
            }
            else
            {
                if (response.IsTimeout())
                {
                    GetOnBoardingQuests(onSuccess_);
                }
                RWDebug.LogGameSparksError("GetOnBoardingQuests error " + response.Errors.JSON);
            }
        });
    }

    /// <summary>
    /// Routes each script message by its extCode, read from the message's top-level JSON, with the
    /// payload taken from BaseData.data. CANT_START_MATCH, ForceLogOut and MessageFromServer are
    /// handled on their own. Every other code, or none, first goes to the friends and friendly
    /// challenge managers and to the move-receipt and disconnect checks, and then to its own
    /// branch.
    /// </summary>
    void OnScriptMessage(GSMessage gsMessage_)
    {
        GSData data = gsMessage_.BaseData.GetGSData("data");

        string extCode = null;

        if ((((IDictionary<string, object>)gsMessage_.JSONData).ContainsKey("extCode")))
        {
            extCode = ((IDictionary<string, object>)gsMessage_.JSONData)["extCode"].ToString();
            RWDebug.Log("Got extCode: " + extCode);
        }

        if (extCode == "CANT_START_MATCH")
        {
            // Restarts the search only while still searching in the multiplayer scene.
            if (SceneInfo.InMultiplayer && RWPlayer.Me.playerStatus == Constants.PLAYERSTATUS.SearchingForAGame)
            {
                Multiplayer.FindMatchButton.FindMatch();
            }
        }
        else if (extCode == "ForceLogOut")
        {
            // Suppressed in the intro, game and login scenes and while a progress bar, loading
            // circle or black cover is visible.
            if (!SceneInfo.InIntro && !SceneInfo.InGame && !MenuPanelSingleton<ProgressBar>.IsVisible && !SceneInfo.InLogin &&
                !LoadingCircle.IsVisible && !BlackSpriteCover.IsVisible)
            {
                ShowConnectionErrorMessage();
            }
        }
        else if (extCode == "MessageFromServer")
        {
            string message = data.GetString("text");

            if (message.IsNull("MessageFromServer")) return;

            // Treated as false when the key is missing.
            bool bLogOutOnHideMessageFinished = data.GetBoolean("bLogOutOnHideMessageFinished").ToBool(string.Empty, false);

            GenericTextMessage.Show(message, bLogOutOnHideMessageFinished);

        }
        else
        {
            RWFriendsManager.OnScriptMessage(extCode, data);

            FriendlyChallenge.FCManager.OnScriptMessage(extCode, data);

            // Each move number the opponent confirmed is stored once, and only for the current
            // match id.
            if (data.ContainsKey("opponentReceivedMove"))
            {
                string _matchId = data.GetString("matchId");
                if (!string.IsNullOrEmpty(ZalteNia.RWMatchManager.MatchId) && ZalteNia.RWMatchManager.MatchId == _matchId)
                {
                    int? move_ = data.GetInt("opponentReceivedMove");
                    if (move_.HasValue == false)
                    {
                        RWDebug.LogError("3352 move_ is null!");
                    }
                    else if (!ZalteNia.GameManager.ReceivedByOpponentMoves.Contains(move_.Value))
                    {
                        ZalteNia.GameManager.ReceivedByOpponentMoves.Add(move_.Value);
                    }
                }
            }

            // A message without a matchId key is reported with an empty id.
            if (data.ContainsKey("opponentDisconnected"))
            {
                string strMatchId = string.Empty;
                if (data.ContainsKey("matchId"))
                {
                    strMatchId = data.GetString("matchId");
                }

                RWDebug.LogWarning("opponentDisconnected! matchId " + strMatchId);
                ZalteNia.RWMatchManager.OnOpponentLeftMatch(strMatchId, ZalteNia.RWMatchManager.LeaveMatchReason.Disconnected, false);
            }


            if (extCode == "EndTurn")
            {
                string matchId = data.GetString("matchId");

                // A missing round or turn falls back to 0, and playerTurn falls back to Player1
                // through GetAsEnum.
                int round_ = data.GetInt("round").ToInt(string.Empty, 0);
                int turn_ = data.GetInt("turn").ToInt(string.Empty, 0);

                ZalteNia.UserObject.Owner turnOwner_ = data.GetString("playerTurn").GetAsEnum<ZalteNia.UserObject.Owner>("1775", ZalteNia.UserObject.Owner.Player1);

                // Each round and turn pair is recorded once. The time-up handler runs only if that
                // turn is still the current one, so a late message is stored but does not end a
                // later turn.
                if (matchId != null
                    && SceneInfo.InGame
                    && ZalteNia.GameManager.IsValid
                    && ZalteNia.RWMatchManager.MatchId == matchId
                    && !ZalteNia.GameManager.MeMB.TurnsTimeEnded.Exists(x => x.turn == turn_ && x.round == round_))
                {
                    ZalteNia.GameManager.MeMB.TurnsTimeEnded.Add(new ZalteNia.GameManager.TurnInfo()
                    {
                        round = round_,
                        turn = turn_,
                        player = turnOwner_,
                    });
                    if (ZalteNia.GameManager.MeMB.CurrentTurn == turn_ && ZalteNia.GameManager.MeMB.CurrentRound == round_)
                    {
                        ZalteNia.GameManager.MeMB.HandleTimeUp(turnOwner_);
                    }
                }
            }
            else if (extCode == "playerStartSearchingForMatch")
            {
                if (UserProfile.CurrentData.IsInitiated(""))
                {
                    PlayersAreSearchingForMatchIndicator.AddPlayer(data.GetString("playerId"),
                        data.GetString("matchType").GetAsEnum<Constants.MatchType>("1811", Constants.MatchType.None));
                }
            }
            else if (extCode == "playerStopSearchingForMatch")
            {
                // Removing a searching player also needs unranked multiplayer to be allowed for
                // this player; adding one does not.
                if (UserProfile.CurrentData.IsInitiated("") && RWPlayer.Me.GetBCanPlayMultiplayer_UnRanked())
                {
                    PlayersAreSearchingForMatchIndicator.RemovePlayer(data.GetString("playerId"));
                }
            }
            else if (extCode == "buyVirtualGoodPaypalResponse")
            {
                // The pending flag is cleared after handling, whatever the outcome.
                OnBuyVirtualGoodPaypalResponse(new BuyVirtualGoodPaypalResponse(gsMessage_));
                BPayPalInProgress = false;
            }
            else if (extCode == "UserLoggedIn")
            {
                // A non-null id that differs from this device's local id means the account was
                // authenticated from elsewhere, and the logged-in-elsewhere message is shown.
                string lastAuthenticationCheckUniqueId = data.GetString("lastAuthenticationCheckUniqueId");
                string _uniqueId = RWDebug.LocalDeviceUniqueID;

                if (lastAuthenticationCheckUniqueId != null)
                {
                    if (_uniqueId != lastAuthenticationCheckUniqueId)
                    {
                        ShowLoggedInFromOtherPlace();
                    }
                }

                RWDebug.Log("Canceled pending friend request");
            }
            else if (extCode == "SpectatorRequest")
            {
                if (RWUtils.IsKeyValid(data, "playerId", "3751"))
                {
                    string id = data.GetString("playerId");
                    if (id.IsNull("3754"))
                    {
                        return;
                    }

                    // Sends the current match image to the requesting player through a coroutine
                    // started on MBInstance.Instance.
                    MBInstance.Instance.StartCoroutine(ZalteNia.GameManager.SendMatchImageToSpectator(id));
                }
            }
            else if (extCode == "MatchImage")
            {
                // Images are accepted only while one is awaited, and only from the player id being
                // waited on.
                if (RWUtils.GetIsNullOrEmpty(ZalteNia.GameManager.WaitingForGameImageFromPlayerId, string.Empty))
                {
                    RWDebug.LogWError("Got game image while wasn't waiting for one! " + data.JSON);
                    return;
                }

                string fromPlayer = data.GetString("fromPlayer");

                if (fromPlayer != ZalteNia.GameManager.WaitingForGameImageFromPlayerId)
                {
                    RWDebug.LogWError("MatchImage: playerId don't match! fromPlayer_: " + fromPlayer + " BWaitingForGameImageFromPlayerId: " + ZalteNia.GameManager.WaitingForGameImageFromPlayerId);
                    return;
                }

                GSData imageData_ = data.GetGSData("image");

                // The image object is carried as JSON text and rebuilt as a JSONObject before
                // spectate mode is set up with the match data.
                string imageData = imageData_.Get("3684 " + data, x => x.JSON);

                if (RWDebug.IsDebug)
                {
                    RWDebug.Log(imageData);
                }

                if (imageData.GetIsNullOrEmpty("3761 " + data))
                {
                    return;
                }

                GSData matchData_ = data.GetGSData("matchData");
                JSONObject _img = new JSONObject(imageData);

                ZalteNia.GameManager.InitSpectateModeData(_img, matchData_);
            }
            else if (extCode == "SpectatorJoined")
            {
                if (RWUtils.IsKeyValid(data, "playerId", "3710 " + data))
                {

                    string id = data.GetString("playerId");
                    if (id.IsNull("3754 " + data))
                    {
                        return;
                    }

                    ZalteNia.GameManager.AddFriendToSpectatingList(id);
                }
            }
            else if (extCode == "SpectatorLeft")
            {
                if (RWUtils.IsKeyValid(data, "playerId", "3719 " + data))
                {
                    string id = data.GetString("playerId");
                    if (id.IsNull("3722 " + data))
                    {
                        return;
                    }

                    ZalteNia.GameManager.RemoveFriendFromSpectatingList(id);
                }
            }
            else if (extCode == "FriendlyChallengeDataFromOpponent")
            {
                FriendlyChallenge.FCManager.OnOpponentDataReceived(data);
            }
            else if (ZalteNia.RWMatchManager.BInsideMatch == true)
            {
                string _data = data.GetString("d");
                if (!string.IsNullOrEmpty(_data))
                {
                    ZalteNia.RWMatchManager.ParseReceivedGameMove(data, _data, extCode == "Spectate" ? true : false);
                }
            }
        }
    }

    /// <summary>
    /// Blocks the escape menu before showing the logged-in-elsewhere message.
    /// </summary>
    void ShowLoggedInFromOtherPlace()
    {
        EscMenuManager.PreventOpening();
        YourAccountLoggedFromDifferentLocationMessage.Show();
    }

    /// <summary>
    /// Handles the delayed PayPal result. On success with a valid good, it grants the good locally,
    /// refreshes its views and reports the sale; otherwise it reports a failure. When a cover,
    /// progress bar, game scene or search panel is up, only a notification is shown; elsewhere the
    /// waiting message is opened if needed and marked finished with the outcome.
    /// </summary>
    static void OnBuyVirtualGoodPaypalResponse(BuyVirtualGoodPaypalResponse response_)
    {
        if (response_.IsNull("0"))
        {
            return;
        }

        if (response_.bSuccess && response_.virtualGood.IsValid("1"))
        {
            response_.virtualGood.GiveLocally();
            response_.virtualGood.RefreshVirtualGoodsView();

            ZalteNiaAnalytics.SendSuccessToBuy(response_.virtualGood, null, null);
        }
        else
        {
            ZalteNiaAnalytics.SendFailedToBuy(response_.virtualGood);
        }

        Action NoLongerWaitingForPurchase = () =>
        {
            if (!WaitingForPurchaseToFinishMessage.IsVisible)
                WaitingForPurchaseToFinishMessage.Show(WaitingForPurchaseToFinishMessage.LoadingSoundState.Off);
            WaitingForPurchaseToFinishMessage.SetFinished(response_.bSuccess, string.Empty);
        };

        Action ShowMessage = () =>
        {

            NotificationManager.Show("PayPal", !response_.bSuccess ? "Failed" : "Success");
        };

        if (BlackSpriteCover.IsVisible)
        {
            ShowMessage();
        }
        //When X is pressed on the PayPal browser
        else if (MenuPanelSingleton<ProgressBar>.IsVisible) //for login screen
        {
            ShowMessage();
        }
        else if (SceneInfo.InGame)
        {
            ShowMessage();
        }
        else if (Multiplayer.SearchingForGamePanel.IsVisible)
        {
            ShowMessage();
        }
        else
        {
            NoLongerWaitingForPurchase();
        }
    }

    void QuitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// Set by GSLogOut. It makes the next OnGSConnectionStatusUpdated skip both the no-connection
    /// menu and re-authentication, and is cleared there.
    /// </summary>
    bool justLoggedOut = false;

    /// <summary>
    /// Handles a reply the same way as the lambda in GetGlobalParams, logging it only.
    /// </summary>
    static void OnGetGlobalParamsResponse(LogEventResponse response)
    {
        if (!response.HasErrors)
        {
            RWDebug.LogSuccess("GetGlobalParams... \n User Name: " + response.JSONString);
        }
        else
        {
            RWDebug.LogGameSparksError("Error GetGlobalParams \n " + response.Errors.JSON.ToString());
        }
    }
}
