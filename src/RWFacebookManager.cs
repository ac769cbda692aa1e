/*
 * Signs the player in with Facebook and ties that identity to a GameSparks account.
 * ConnectWithFacebook starts the Facebook SDK if it isn't running, then takes one of two paths. A
 * fresh login asks for read permissions, reads id, email and picture through the Graph API, and
 * sends a FacebookConnectRequest: a new login when no GameSparks player id exists, or a merge onto
 * the current player when one does. A log-back-in reuses the token held in fbAuthToken, which is
 * saved to player prefs after fresh logins and loaded back by TryToLoadFacebookAuthToken. Profile
 * pictures are downloaded by a coroutine hosted on MBInstance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System;
using System.Security.Cryptography;
using MainMenu;
using UnityEngine.Purchasing;


public static class RWFacebookManager
{

    #region Variables

    /// <summary>
    /// Set from AccessToken.CurrentAccessToken before each fresh connect request and saved at once;
    /// also read by GameSparksFBLogBackIn and ReAuthenticate. It stays empty until a fresh login
    /// happens or TryToLoadFacebookAuthToken runs.
    /// </summary>
    public static string fbAuthToken = string.Empty;
    /// <summary>
    /// Set true when a GameSparks login or log-back-in fails, or when a merge fails with no
    /// progress bar shown. It is reset to false only when a merge fails with the progress bar
    /// visible.
    /// </summary>
    public static bool fbError = false;

    #endregion


    #region Public / Protected

    /// <summary>
    /// Facebook and FacebookConnect both run a fresh Facebook login. FacebookLoggedIn skips the
    /// Facebook dialog and reuses the saved token. When the SDK isn't initialized, the next step is
    /// passed as FB.Init's callback so it runs only after init finishes. Any other LoginType value
    /// does nothing.
    /// </summary>
    public static void ConnectWithFacebook(UserProfile.LoginType loginType)
    {
        switch (loginType)
        {
            case UserProfile.LoginType.Facebook:
                if (!FB.IsInitialized)
                {
                    RWDebug.LogWarning("Initializing FaceBook");
                    FB.Init(delegate { FaceBookLogin(); }, null, null);
                }
                else
                    FaceBookLogin();
                break;
            case UserProfile.LoginType.FacebookLoggedIn:
                if (!FB.IsInitialized)
                {
                    RWDebug.LogWarning("Initializing FaceBook");
                    FB.Init(delegate { FBLogBackIn(); }, null, null);
                }
                else
                    FBLogBackIn();
                break;
            case UserProfile.LoginType.FacebookConnect:
                if (!FB.IsInitialized)
                {
                    RWDebug.LogWarning("Initializing FaceBook");
                    FB.Init(delegate { FaceBookLogin(); }, null, null);
                }
                else
                    FaceBookLogin();
                break;
        }
    }

    private static void FaceBookLogin()
    {
        RWDebug.LogWarning("Logging into FaceBook");
        // The login result is not inspected here; GameSparksFaceBookConnect decides success by
        // checking FB.IsLoggedIn.
        LoginWithPermissions(delegate(ILoginResult result) { GameSparksFaceBookConnect(result); });
    }

    /// <summary>
    /// Sends fbAuthToken as it stands, so TryToLoadFacebookAuthToken must have filled it first.
    /// </summary>
    private static void FBLogBackIn()
    {
        RWDebug.LogWarning("FBLogBackIn into FaceBook");
        GameSparksFBLogBackIn();
    }

    /// <summary>
    /// The Graph fields read later depend on these permissions. If the player declines email, no
    /// email key comes back and fbEmail stays empty.
    /// </summary>
    private static void LoginWithPermissions(FacebookDelegate<ILoginResult> onFinish_)
    {
        List<string> perms = new List<string>();
        perms.Add("public_profile");
        perms.Add("email");
        perms.Add("user_friends");

        FB.LogInWithReadPermissions(perms, onFinish_);
    }

    /// <summary>
    /// On cancel or failure, the error shows in the progress bar when it is visible. Otherwise it
    /// goes to OnLoginFailed with a null response, because no GameSparks response exists yet.
    /// </summary>
    private static void GameSparksFaceBookConnect(ILoginResult _result)
    {
        if (FB.IsLoggedIn)
        {
            RWDebug.Log("Mining your data ;) ");
            // Asks for email and a 500x500 picture; the "me" node also returns id by default,
            // which OnGetGraphData reads.
            FB.API("me?fields=email,picture.width(500).height(500)", HttpMethod.GET, delegate (IGraphResult graphResult_) { OnGetGraphData(graphResult_); }, null);
        }
        else
        {
            
            if (ProgressBar.IsVisible)
            {
                string message = RWUIMultilanguageManager.GetString(Global.Messages, Global.MessagesKeys.FacebookFailedLogin);
                message = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(message, Global.DefaultStrings.FacebookFailedLogin, "126");
                ProgressBar.ShowFailedMessage(message);
            }
            else
                ZalteNiaSparksManager.OnLoginFailed(null);
            RWDebug.Log("Something Went Wrong with FaceBook ");
        }
    }

    /// <summary>
    /// Each key is read inside its own try, so a malformed picture entry only logs an error and id
    /// and email are still kept. Missing keys leave their values empty, and the GameSparks step
    /// still runs with those empty strings.
    /// </summary>
    private static void OnGetGraphData(IGraphResult graphResult_)
    {
        string fbUserID = string.Empty;
        string fbEmail = string.Empty;

        if (RWDebug.IsDebug)
            RWDebug.Log("Graph Callback");
        if (graphResult_.ResultDictionary != null)
        {
            foreach (string item in graphResult_.ResultDictionary.Keys)
            {

                try
                {
                    if (item == "id")
                        fbUserID = graphResult_.ResultDictionary[item].ToString();
                    if(item == "email")
                        fbEmail = graphResult_.ResultDictionary[item].ToString();
                    if (item == "picture")
                    {
                        // The picture value is a nested object shaped {data:{url:...}}, so it is
                        // turned into GSData to reach data.url.
                        GSData data = RWJsonUtil.ToGSData(graphResult_.ResultDictionary[item]);
                        FriendListMenu.userPictureURL = data.GetGSData("data").GetString("url");
                        // Player script data can be written only after GameSparks authentication.
                        // Before that, the main menu is flagged to save the URL later.
                        if (GS.Authenticated)
                        {
                            RWPlayerScriptDataManager.SetString(RWPlayerScriptDataManager.Type.FacebookPictureURL, FriendListMenu.userPictureURL);
                            TryDownloadFacebookPicture();
                        }
                        else
                            MainMenu.MainMenuManager.BShouldSaveFaceBookPictureURL = true;
                    }
                }
                catch (Exception e)
                {
                    RWDebug.LogError(item + " " + e);
                }
                if (RWDebug.IsDebug)
                    RWDebug.LogWarning(item + " : " + graphResult_.ResultDictionary[item]);
            }
        }
        if (RWDebug.IsDebug)
            RWDebug.Log("Logging into GameSparks With Facebook Details");

        // An empty player id means nobody is logged into GameSparks yet, so this is a new login
        // rather than linking Facebook to an existing player.
        if (string.IsNullOrEmpty(ZalteNiaSparksManager.MyPlayerId))
            GameSparksFaceBookLogin(delegate (AuthenticationResponse _response) { OnAfterFBLogin(_response); }, fbUserID, fbEmail);
        else
            GameSparksConnectFaceBook(fbUserID, fbEmail);
    }

    /// <summary>
    /// Only logs the response in debug builds; it has no other effect.
    /// </summary>
    private static void OnAfterFBLogin(AuthenticationResponse _response)
    {
        if (RWDebug.IsDebug)
        {
            RWDebug.Log(_response.DisplayName);
            RWDebug.Log("FB Details JSONString: " + _response.JSONString);
            RWDebug.Log("FB Details ScriptData: " + _response.ScriptData);
            RWDebug.Log("FB Details BaseData: " + _response.BaseData.JSON.ToString());
        }
    }

    /// <summary>
    /// Sends an app invite with fixed link and image URLs; the result is only logged.
    /// </summary>
    public static void IniviteFriends()
    {
        Uri link_url = new Uri("https://invite.example/app");

        Uri image_url = new Uri("https://images.example/invite.jpg");

        FB.Mobile.AppInvite(link_url, image_url, delegate (IAppInviteResult x) { RWDebug.LogWarning(x); });
    }

    #endregion

    #region Game Sparks Comms 

    public delegate void FacebookLoginCallBack(AuthenticationResponse _resp);
    /// <summary>
    /// The token is captured and saved before the request is sent, so it stays stored even if
    /// GameSparks rejects the login. The script data passes email, id, device type and the local
    /// device id to the server.
    /// </summary>
    public static void GameSparksFaceBookLogin(FacebookLoginCallBack _fbLoginCallback, string id, string email)
    {
        fbAuthToken = AccessToken.CurrentAccessToken.TokenString;
        SaveFacebookAuthToken();
        GSRequestData data = new GSRequestData();
        data.Add("email", email);
        data.Add("id", id);
        data.Add("device", RWUtils.GetDeviceTypeAsString());
        data.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);
        new FacebookConnectRequest().SetSwitchIfPossible(false).SetDoNotLinkToCurrentPlayer(false).SetAccessToken(AccessToken.CurrentAccessToken.TokenString).SetScriptData(data).Send(delegate (AuthenticationResponse fbConnectResp)
        {
            if (!fbConnectResp.HasErrors)
            {
                RWDebug.Log("Logged into GameSparks with FaceBook " + fbConnectResp.DisplayName);               
                // The caller's callback runs before OnLoginSuccess and before loginWithFacebook is
                // set.
                _fbLoginCallback(fbConnectResp);
                ZalteNiaSparksManager.OnLoginSuccess(fbConnectResp, UserProfile.LoginType.Facebook);
                ZalteNiaSparksManager.loginWithFacebook = true;
                // newPlayer is nullable, so only an explicit true sends the registration event. A
                // missing or false value sends the login event alone.
                bool? newPlayerHasValue = fbConnectResp.ScriptData.GetBoolean("newPlayer");

                // These profile fields are read after OnLoginSuccess has been called with this
                // response.
                var username = UserProfile.CurrentData.MyPlayerParams.UserName;
                var displayName = UserProfile.CurrentData.MyPlayerParams.DisplayName;
                var emailAddress = UserProfile.CurrentData.MyPlayerParams.Email;
                ZalteNiaAnalytics.SendUserLogin(username, displayName, emailAddress, UserProfile.LoginType.Facebook);
                if (newPlayerHasValue == true)
                    ZalteNiaAnalytics.SendUserRegistered(username, displayName,
                        (RWUtils.GetIsNullOrEmpty(email)) ? "none" : email, UserProfile.LoginType.Facebook);

                TryDownloadFacebookPicture();
            }
            else
            {
                RWDebug.LogGameSparksError("GameSparksFaceBookLogin Error " + fbConnectResp.Errors.JSON + " JSON: " + fbConnectResp.JSONString);
                ZalteNiaSparksManager.OnLoginFailed(fbConnectResp);
                fbError = true;
            }
        });
    }

    /// <summary>
    /// Links Facebook to the player who is already logged in. mergeAccounts=true asks the server to
    /// combine the accounts, and the connect options match those of a fresh login.
    /// </summary>
    public static void GameSparksConnectFaceBook(string id, string email)
    {


        if (ProgressBar.IsVisible)
        {
            ProgressBar.LerpValueTo(0.7f, 1f);

            string message = RWUIMultilanguageManager.GetString(Global.ProgressBar,Global.ProgressBarKeys.Authenticating);
            // Uses the literal "Authenticating..." when no localized string is available.
            message = (RWUtils.GetIsNullOrEmptyForMultilanguage(message, "235")) ? "Authenticating..." : message;
            ProgressBar.SetText(message, ProgressBar.Status.Normal);
        }
        fbAuthToken = AccessToken.CurrentAccessToken.TokenString;
        SaveFacebookAuthToken();
        GSRequestData data = new GSRequestData();
        data.Add("email", email);
        data.Add("id", id);
        data.Add("device", RWUtils.GetDeviceTypeAsString());
        data.Add("mergeAccounts", true);
        data.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);
        new FacebookConnectRequest().SetSwitchIfPossible(false).SetDoNotLinkToCurrentPlayer(false).SetAccessToken(AccessToken.CurrentAccessToken.TokenString).SetScriptData(data).Send(delegate (AuthenticationResponse fbConnectResp)
        {            
            if (!fbConnectResp.HasErrors)
            {
                if (RWDebug.IsDebug)
                    RWDebug.Log("Connected into GameSparks Account with FaceBook " + fbConnectResp.JSONString);                
				// Marks Facebook as connected, then refreshes the quest viewer and settings button
				// so the UI shows the new link.
				RWPlayer.Me.AddAlreadyConnectedTo(UserProfile.LoginType.Facebook);
                if(SceneInfo.InMainMenu)
                    MainMenu.MainMenuQuestsAmountViewer.Refresh();
                RWUtils.Do(SettingsMenu.Instance, delegate (SettingsMenu x) { x.RefreshFaceBookButton(); });
				if(ProgressBar.IsVisible)
				{
                    ProgressBar.LerpFastValueTo(1f);
                    ProgressBar.ShowSuccessMessage("Done!");					
				}
                ZalteNiaAnalytics.SendUserLogin(RWPlayer.Me.UserName, RWPlayer.Me.DisplayName, RWPlayer.Me.Email, UserProfile.LoginType.FacebookConnect);
                TryDownloadFacebookPicture();
            }
            else
            {
                RWDebug.LogGameSparksError("Connect Facebook Error " + fbConnectResp.Errors.JSON + "JSON: " + fbConnectResp.JSONString);
                if (ProgressBar.IsVisible)
                {
                    // The message depends on whether the error JSON mentions mergeAccounts. If it
                    // does, the merge-specific message shows; if not, the generic authentication
                    // failure does.
                    if (fbConnectResp.JSONString.Contains("mergeAccounts"))
                    {
                        string message = RWUIMultilanguageManager.GetString(Global.Messages,Global.MessagesKeys.FacebookFailedMergeAccounts);
                        message = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(message, Global.DefaultStrings.FacebookFailedMergeAccounts, "336");
						ProgressBar.ShowFailedMessage(message);
					}
					else
                    {
                        string message = RWUIMultilanguageManager.GetString(Global.Messages,Global.MessagesKeys.FailedToAuthenticate);
                        message = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(message, Global.DefaultStrings.FailedToAuthenticate, "342");
                        ProgressBar.ShowFailedMessage(message);
                    }
                        // With the progress bar visible, the token is cleared and saved empty, so
                        // a later log-back-in won't send it, and fbError is reset. Without the
                        // bar, the player is logged out of GameSparks instead.
                        fbAuthToken = string.Empty;
                        SaveFacebookAuthToken();
                        fbError = false;
                }
                else
                {
                    fbError = true;
                    ZalteNiaSparksManager.GSLogOut();
                }
            }
        });
    }

    /// <summary>
    /// Makes no Facebook SDK call and sets no switch or link options, so the request uses its
    /// defaults along with the stored token.
    /// </summary>
    private static void GameSparksFBLogBackIn()
    {
        GSRequestData data = new GSRequestData();
        data.Add("device", RWUtils.GetDeviceTypeAsString());
        data.Add("localDeviceUniqueID", RWDebug.LocalDeviceUniqueID);
        new FacebookConnectRequest().SetAccessToken(fbAuthToken).SetScriptData(data).Send(delegate (AuthenticationResponse fbConnectResp)
        {            
            if (!fbConnectResp.HasErrors)
            {
                RWDebug.Log("Logged into GameSparks with FaceBook " + fbConnectResp.DisplayName);
                OnAfterFBLogin(fbConnectResp);
                ZalteNiaSparksManager.OnLoginSuccess(fbConnectResp, UserProfile.LoginType.FacebookLoggedIn);
                ZalteNiaSparksManager.loginWithFacebook = true;
                RWUtils.Do(SettingsMenu.Instance, delegate (SettingsMenu x) { x.RefreshFaceBookButton(); });

                var username = RWPlayer.Me.UserName;
                var displayName = RWPlayer.Me.DisplayName;
                var emailAddress = RWPlayer.Me.Email;
                ZalteNiaAnalytics.SendUserLogin(username, displayName, emailAddress, UserProfile.LoginType.FacebookLoggedIn);				
            }
            else
            {
                RWDebug.LogGameSparksError("GameSparksFBLogBackIn Error " + fbConnectResp.Errors.JSON + "JSON: " + fbConnectResp.JSONString);
                ZalteNiaSparksManager.OnLoginFailed(fbConnectResp);
                fbError = true;
            }
        });
    }

    /// <summary>
    /// An empty fbAuthToken is written as is, which replaces any token saved earlier.
    /// </summary>
    private static void SaveFacebookAuthToken()
    {
        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.fbAuthToken, fbAuthToken);
    }

    /// <summary>
    /// Must run before the FacebookLoggedIn path or ReAuthenticate when no fresh login has happened
    /// this session. Otherwise they send an empty token.
    /// </summary>
    public static void TryToLoadFacebookAuthToken()
    {
        fbAuthToken = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.fbAuthToken);
    }

    #endregion

    /// <summary>
    /// The class is static, so the coroutine runs on the MBInstance object.
    /// </summary>
    public static void TryDownloadFacebookPicture()
    {
        MBInstance.Instance.StartCoroutine(TryDownloadFacebookPictureCoroutine());
    }

#pragma warning disable 618
    /// <summary>
    /// Reconnects with the stored token and tells the server script this is a reconnect. A timeout
    /// retries with the same callback until a response that is not a timeout arrives. onFinish_
    /// then gets true on success or false on any other error.
    /// </summary>
    public static void ReAuthenticate(Action<bool> onFinish_)
    {
        GSRequestData data = new GSRequestData();
        data.Add("isReconnecting", true);

        new FacebookConnectRequest().SetAccessToken(fbAuthToken).SetScriptData(data).Send(delegate (AuthenticationResponse response)
        {            
            if (!response.HasErrors)
            {
                //success
                RWUtils.Run(onFinish_, true);
                RWDebug.LogSuccess("response: " + response.DisplayName);
            }
            else
            {                               
                if (RWUtils.IsTimeout(response))
                {
                    ReAuthenticate(onFinish_);
                }
                else
                    RWUtils.Run(onFinish_, false);
                RWDebug.LogError("response: " + response.JSONString);
            }

        });
    }
#pragma warning restore 618

    /// <summary>
    /// The URL is read from player script data, not from the value the Graph callback set, so it
    /// replaces FriendListMenu.userPictureURL.
    /// </summary>
    private static IEnumerator TryDownloadFacebookPictureCoroutine()
    {
        FriendListMenu.userPictureURL = RWPlayerScriptDataManager.GetString(RWPlayerScriptDataManager.Type.FacebookPictureURL);
        if (FriendListMenu.userPictureURL != null)
        {
            WWW www = new WWW(FriendListMenu.userPictureURL);
            yield return www;
            // Starts as a 0x0 texture; LoadImageIntoTexture resizes it to the size of the
            // downloaded image.
            Texture2D texture = new Texture2D(0, 0, TextureFormat.ARGB32, false);
            www.LoadImageIntoTexture(texture);

            // A sprite is made only from a valid texture, so a failed download leaves any earlier
            // sprite in place.
            if (RWUtils.IsValid(texture))
                FriendListMenu.userPirctureSprite = RWUtils.CreateSprite(texture);
        }
    }
}
