/*
 * Sends HTTP GET requests to server callback endpoints for game status, password reset, validation
 * mail, logs, name and email availability, UI language text and intro-scene asset bundles, and
 * passes each reply on to other game systems. Each public static method builds a URL from a shared
 * prefix, an endpoint name and a per-environment key held in static fields. It then starts a
 * coroutine on the stored instance, which waits for the reply and reports through callbacks,
 * events or static handlers. Awake must have set instance, and SetupEnvironment must have filled
 * the keys, before any request is made. CheckGameStatus adds result handling and retry on top of
 * GetGameStatus, and both share the last result in a static field.
 */
using GameSparks.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using UnityEngine;
public class ZalteNiaSparksCallbacksManager : MonoBehaviour
{
    /// <summary>
    /// Outcome of a status check. Waiting also serves as the "not decided yet" marker inside
    /// GetGameStatusCoroutine.
    /// </summary>
    public enum GameStatusCheckResult
    {
        Waiting,
        AllGood,
        VersionDontMatch,
        UnderMaintenance,
        Failed,
    }
    /// <summary>
    /// Last status outcome, written by GetGameStatusCoroutine and reset to Waiting at the start of
    /// each CheckGameStatus call.
    /// </summary>
    public static GameStatusCheckResult MyGameStatusCheckResult;
    public static ZalteNiaSparksCallbacksManager instance;
    private void Awake()
    {
        // Stores the component so the static methods can start coroutines on it. If several
        // components wake, the last one to do so is kept.
        instance = this;
    }
    
    /// <summary>
    /// Requests the status for this device type and acts on the result. AllGood runs onAllGood_. A
    /// version mismatch or maintenance runs onNotGood_ and shows messages. A reply missing required
    /// fields sets Failed and reaches neither callback.
    /// </summary>
    public static void CheckGameStatus(Action onAllGood_ = null, Action onNotGood_ = null)
    {
        // The reset matters because GetGameStatusCoroutine runs its version check only while the
        // result is still Waiting. Without it, an earlier result would carry over into this check.
        MyGameStatusCheckResult = GameStatusCheckResult.Waiting;
        var onGetGameStatusFinishedSuccessfully_ = new Action<GameStatusCheckResult>((result_) =>
        {
            switch (result_)
            {
                case GameStatusCheckResult.AllGood:
                    // The debug log is written only when debug mode is on.
                    if (RWDebug.IsDebug) RWDebug.Log("Game version is up to date!");
                    RWUtils.Run(onAllGood_);
                    break;
                case GameStatusCheckResult.VersionDontMatch:
                    // The login error text appears only in the login scene.
                    if (SceneInfo.InLogin)
                        LoginErrorMessage.Show("Game version is NOT up to date!", false);
                    RWDebug.LogWError("Game version is NOT up to date!");
                    RWUtils.Run(onNotGood_);
                    // The update dialog is shown everywhere except the intro scene.
                    if (!SceneInfo.InIntro)
                        GameVersionIsNotUpToDateMessage.Show();
                    break;
                case GameStatusCheckResult.UnderMaintenance:
                    if (SceneInfo.InLogin)
                        LoginErrorMessage.Show("Game is Under Maintenance!", false);
                    RWDebug.LogWError("Game is Under Maintenance!");
                    RWUtils.Run(onNotGood_);
                    break;
                // Waiting and Failed fall through here with no action.
                default:
                    break;
            }
        });
        var onGetGameStatusFinishedFailed_ = new Action<GameStatusCheckResult>((result_) =>
        {
            if (SceneInfo.InLogin)
                LoginErrorMessage.Show("Failed to get game status from the server!", false);
            RWDebug.LogGameSparksError("Failed to get game status from the server!");
            // A transport failure calls CheckGameStatus again with the same callbacks, with no
            // delay and no attempt limit. Each new attempt resets the result to Waiting.
            CheckGameStatus(onAllGood_, onNotGood_);
        });
        GetGameStatus(RWUtils.GetDeviceTypeAsString(), onGetGameStatusFinishedSuccessfully_, onGetGameStatusFinishedFailed_);
    }

    #region URL CALL BACKS
    /// <summary>
    /// Callback keys for each endpoint. SetupEnvironment fills them, and each key is placed in its
    /// endpoint's URL path after the endpoint name.
    /// </summary>
    private static String EMAIL_SEND = "";
    private static String CHANGE_PASSWORD_REQUEST = "";
    private static String CHECK_EMAIL_AVAILABILITY = "";
    private static String CHECK_USERNAME_AVAILABILITY = "";
    private static String GET_UI_LANGUAGE = "";
    private static String SEND_LOG = "";
    private static String GET_INTROSCENE_ASSETBUNDELS = "";
    private static String GAME_STATUS = "";
    /// <summary>
    /// Picks the key set that matches the configured API key. An unmatched key is logged and leaves
    /// all keys as they were, so later requests carry whatever keys were set before.
    /// </summary>
    public static void SetupEnvironment()
    {
        switch (GameSparksSettings.ApiKey)
        {
            case "YOUR_API_KEY_1":
                GAME_STATUS = "YOUR_GAME_STATUS_CALLBACK_KEY_1";
                GET_INTROSCENE_ASSETBUNDELS = "YOUR_INTROSCENE_ASSETBUNDELS_CALLBACK_KEY_1";
                CHECK_USERNAME_AVAILABILITY = "YOUR_CHECK_USERNAME_CALLBACK_KEY_1";
                CHECK_EMAIL_AVAILABILITY = "YOUR_CHECK_EMAIL_CALLBACK_KEY_1";
                SEND_LOG = "YOUR_SEND_LOG_CALLBACK_KEY_1";
                GET_UI_LANGUAGE = "YOUR_UI_LANGUAGE_CALLBACK_KEY_1";
                EMAIL_SEND = "YOUR_EMAIL_SEND_CALLBACK_KEY_1";
                CHANGE_PASSWORD_REQUEST = "YOUR_CHANGE_PASSWORD_CALLBACK_KEY_1";
                break;
            case "YOUR_API_KEY_2":
                GAME_STATUS = "YOUR_GAME_STATUS_CALLBACK_KEY_2";
                GET_INTROSCENE_ASSETBUNDELS = "YOUR_INTROSCENE_ASSETBUNDELS_CALLBACK_KEY_2";
                CHECK_USERNAME_AVAILABILITY = "YOUR_CHECK_USERNAME_CALLBACK_KEY_2";
                CHECK_EMAIL_AVAILABILITY = "YOUR_CHECK_EMAIL_CALLBACK_KEY_2";
                CHANGE_PASSWORD_REQUEST = "YOUR_CHANGE_PASSWORD_CALLBACK_KEY_2";

                GET_UI_LANGUAGE = "YOUR_UI_LANGUAGE_CALLBACK_KEY_2";
                SEND_LOG = "YOUR_SEND_LOG_CALLBACK_KEY_2";
                EMAIL_SEND = "YOUR_EMAIL_SEND_CALLBACK_KEY_2";

                break;
            default:
                RWDebug.LogError("NO CASE FOUND FOR " + GameSparksSettings.ApiKey);
                break;
        }
    }
    /// <summary>
    /// Builds the common URL start from the API key and the server stage. Every request appends
    /// "/ENDPOINT_NAME/", its key and an optional query.
    /// </summary>
    private static string GetCallbackURLPrefix()
    {
        return "https://" + GameSparksSettings.ApiKey + "." +
            ZalteNiaSparksManager.ServerStage + ".gamesparks.net/callback/" +
            GameSparksSettings.ApiKey;
    }
    private static string HideCallbackKey(string url_, string key_)
    {
        return string.IsNullOrEmpty(key_) ? url_ : url_.Replace(key_, "***");
    }
    public static void SendLogsWhileNotAuthenticated(string logData_)
    {
        RWDebug.LogWarning("SendLogsWhileNotAuthenticated: " + logData_);
        // The log text is URL-encoded so spaces, ampersands and other symbols stay inside the
        // single logdata query value.
        string url = GetCallbackURLPrefix() + "/SEND_LOG/" + SEND_LOG + "?logdata=" + HttpUtility.UrlEncode(logData_);
        instance.StartCoroutine(SendLogsWhileNotAuthenticatedCoroutine(url));
    }
    private static IEnumerator SendLogsWhileNotAuthenticatedCoroutine(string url)
    {
        // WWW with only a URL performs a GET. Yielding it resumes the coroutine once the download
        // finishes.
        WWW www = new WWW(url);
        yield return www;
        // A null error means the transfer itself succeeded. The reply body is only logged, never
        // checked.
        if (www.error == null)
            RWDebug.Log("SendLogsWhileNotAuthenticated success: " + www.text);
        else
            RWDebug.Log("SendLogsWhileNotAuthenticated Failed: " + www.error);
    }
    /// <summary>
    /// The outcome goes to UserProfile rather than to a callback: the reply text on success, the
    /// error text on failure.
    /// </summary>
    public static void SendChangePasswordRequest(string userOrEmail)
    {
        string url = GetCallbackURLPrefix() + "/CHANGE_PASSWORD_REQUEST/" + CHANGE_PASSWORD_REQUEST + "?userOrEmail=" + HttpUtility.UrlEncode(userOrEmail);

        instance.StartCoroutine(SendChangePasswordRequestCoroutine(url));
    }

    private static IEnumerator SendChangePasswordRequestCoroutine(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            UserProfile.OnChangePasswordRequestSucceeded(www.text);
            RWDebug.LogSuccess("sendChangePasswordRequest success: " + www.text);
        }
        else
        {
            UserProfile.OnChangePasswordRequestFailed(www.error);
            RWDebug.LogGameSparksError("sendChangePasswordRequest WWW Error: " + www.error);
        }
    }
    public static void SendEmailValidation(string userName_)
    {
        string url = GetCallbackURLPrefix() + "/EMAIL_SEND/" + EMAIL_SEND + "?userName=" + HttpUtility.UrlEncode(userName_);

        instance.StartCoroutine(SendEmailValidationCoroutine(url));
    }

    /// <summary>
    /// Sends the validation mail request. Success or failure is reported through UserProfile's
    /// static handlers.
    /// </summary>
    private static IEnumerator SendEmailValidationCoroutine(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            // A successful transfer can still carry a server error. The reply counts as failed
            // when it is not a JSON object or when it contains an "errors" key.
            var responseJSON = GSJson.From(www.text) as IDictionary<string, object>;
            if (responseJSON == null || responseJSON.ContainsKey("errors"))
            {
                RWDebug.LogGameSparksError("sendEmailVAlidation error: " + www.text);
                UserProfile.OnSendValidationMailFailed();
            }
            else
            {
                RWDebug.Log("sendEmailVAlidation www.text: " + www.text);
                UserProfile.OnSendValidationMailSuccess();
            }
        }
        else
        {
            UserProfile.OnSendValidationMailFailed();
            RWDebug.LogGameSparksError("WWW Error: " + www.error);
        }
    }
    /// <summary>
    /// platform is appended without URL encoding, so it must already be URL-safe. CheckGameStatus
    /// passes the device type string.
    /// </summary>
    public static void GetGameStatus(string platform, Action<GameStatusCheckResult> onSuccessFinish_ = null, Action<GameStatusCheckResult> onFailedFinish_ = null)
    {
        string url = GetCallbackURLPrefix() + "/GAME_STATUS/" + GAME_STATUS + "?platform=" + platform;

        RWDebug.Log("GetGameStatus::: " + HideCallbackKey(url, GAME_STATUS));
        instance.StartCoroutine(GetGameStatusCoroutine(url, onSuccessFinish_, onFailedFinish_));
    }
    /// <summary>
    /// Turns the reply into a GameStatusCheckResult. On a transport error it sets Failed and runs
    /// onFailedFinish_; on a complete reply it runs onSuccessFinish_.
    /// </summary>
    private static IEnumerator GetGameStatusCoroutine(string url, Action<GameStatusCheckResult> onSuccessFinish_, Action<GameStatusCheckResult> onFailedFinish_)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            RWDebug.LogSuccess("GetGameStatusCoroutine... \n " + www.text);
            JSONObject response = new JSONObject(www.text);
            
             

            // Shows a localized generic server error. The English text is used when the string
            // table has no entry.
            Action onResponseMissings_ = new Action(() => {
                string text_ = RWUIMultilanguageManager.GetString("UI", "Scenes", "Login", "ErrorText");
                text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Error in the server! Please try again in a few minutes.", "752");
                LoginErrorMessage.Show(text_, false);
            });
            // Both "version" and "statusData" must be present. If either is missing, the coroutine
            // sets Failed, shows the error and stops without calling either callback.
            if (!response.HasField("version"))
            {
                MyGameStatusCheckResult = GameStatusCheckResult.Failed;
                RWDebug.LogGameSparksError("ZalteNiaSparkManager.GetGameStatusCoroutine: response.HasField(version) is false! The Url::: " + HideCallbackKey(url, GAME_STATUS) + " The Whole Error Response::: " + www.text);               
                RWUtils.Run(onResponseMissings_);
                yield break;
            }
            else if(!response.HasField("statusData"))
            {
                MyGameStatusCheckResult = GameStatusCheckResult.Failed;
                RWDebug.LogGameSparksError("ZalteNiaSparkManager.GetGameStatusCoroutine: response.HasField(statusData) is false! The Url::: " + HideCallbackKey(url, GAME_STATUS) + " The Whole Error Response::: " + www.text);
                RWUtils.Run(onResponseMissings_);
                yield break;
            }
           
            
            // Maintenance takes precedence. Once UnderMaintenance is set, the Waiting test below
            // is false and the version is never checked.
            GSData statusData_ = response["statusData"].ToGSData();
            if (statusData_!=null && statusData_.GetBoolean("underMaintenance").ToBool())
            {
                MyGameStatusCheckResult = GameStatusCheckResult.UnderMaintenance;
            }

            // For example, underMaintenance false with a version that GetIsGameVersionGood accepts
            // gives AllGood. A version it rejects gives VersionDontMatch.
            if (MyGameStatusCheckResult == GameStatusCheckResult.Waiting)
            {
                if (RWUtils.GetIsGameVersionGood(response))
                    MyGameStatusCheckResult = GameStatusCheckResult.AllGood;
                else
                    MyGameStatusCheckResult = GameStatusCheckResult.VersionDontMatch;
            }

            // Maintenance, AllGood and VersionDontMatch all travel through the success callback,
            // so that callback must branch on the value.
            RWUtils.Run(onSuccessFinish_, MyGameStatusCheckResult);
        }
        else
        {
            RWDebug.LogGameSparksError("Error GetGameStatusCoroutine \n " + www.error);
            MyGameStatusCheckResult = GameStatusCheckResult.Failed;
            RWUtils.Run(onFailedFinish_, MyGameStatusCheckResult);
        }
    }

    #endregion URL CALL BACKS

    /// <summary>
    /// Subscribers receive the raw reply text after every email check, whether it succeeded or not.
    /// The coroutine does not parse it for them.
    /// </summary>
    public Action<String> OnCheckEmailAvailableFinished;
    public static void CheckEmailAvailability(String email)
    {
        String url = HttpUtility.UrlEncode(email) + "&" + ZalteNiaSparksManager.MyPlayerId;

        url = GetCallbackURLPrefix() + "/CHECK_EMAIL_AVAILABILITY/" + CHECK_EMAIL_AVAILABILITY + "?data=" + url;

        RWDebug.LogWarning(HideCallbackKey(url, CHECK_EMAIL_AVAILABILITY));
        instance.StartCoroutine(CheckEmailAvailabilityCoroutine(url));
    }
    private static IEnumerator CheckEmailAvailabilityCoroutine(String url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            // "success" is matched as a substring anywhere in the reply. It decides only which
            // debug message is written.
            if (www.text.Contains("success"))
            {
                if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("Check If EMail Available success: " + www.text);
            }
            else
            {
                if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("Check If EMail Available Error " + www.text);
            }
        }
        else
        {
            if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("Check If EMail Available Error " + www.error);
        }

        if (instance.OnCheckEmailAvailableFinished != null)
        {
            instance.OnCheckEmailAvailableFinished.Invoke(www.text);
        }
    }

    /// <summary>
    /// The query value is the enum name of the language type. On success, the parsed data goes to
    /// the multilanguage manager before onSuccess_ runs.
    /// </summary>
    public static void GetUILanguage(UserProfile.LanguageType type_, Action onSuccess_, Action onFailed_)
    {
        String url = GetCallbackURLPrefix() + "/GET_UI_LANGUAGE/" + GET_UI_LANGUAGE + "?languagetype=" + type_.ToString();

        RWDebug.LogWarning(HideCallbackKey(url, GET_UI_LANGUAGE));
        instance.StartCoroutine(GetUILanguage(url, type_, onSuccess_, onFailed_));
    }
    /// <summary>
    /// Overload with a URL as its first parameter. It performs the download and the parsing for the
    /// public method above.
    /// </summary>
    private static IEnumerator GetUILanguage(String url, UserProfile.LanguageType type_, Action onSuccess_, Action onFailed_)
    {
        WWW www = new WWW(url);
        yield return www;

        Action onFailedLocal_ = new Action(() => { if (onFailed_ != null) onFailed_(); if (RWDebug.IsDebug) RWDebug.LogGameSparksError("GetUILanguage Error: " + www.error); });

        if (www.error == null)
        {
            // Parsing happens only when the reply contains "success" as a substring. Any other
            // reply is treated as a failure.
            if (www.text.Contains("success"))
            {

                var json = GSJson.From(www.text);
                // Stops at the first null: text that is not JSON, or JSON that is not an object.
                if (RWUtils.IsNull(json, "1"))
                {
                    onFailedLocal_();
                    yield break;
                }

                var mainDict_ = json as IDictionary<String, object>;
                if (RWUtils.IsNull(mainDict_, "2"))
                {
                    onFailedLocal_();
                    yield break;
                }
                // Wraps the parsed dictionary so the multilanguage manager can read it as GSData.
                GSData responseData_ = new GSData(mainDict_);
                
                if (RWUtils.IsNull(mainDict_, "3"))
                {
                    onFailedLocal_();
                    yield break;
                }

                RWUIMultilanguageManager.ExctractAllLanguageDataFromGSData(type_, responseData_);


                if (onSuccess_ != null) onSuccess_();

                if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("GetUILanguage success: " + www.text);


            }
            else
            {
                onFailedLocal_();
                yield break;
            }
        }
        else
        {
            onFailedLocal_();
            yield break;
        }
    }



    public Action<String> OnCheckUserNameAvailableFinished;
    /// <summary>
    /// The username is URL-encoded so characters such as "&amp;" or spaces cannot break the query.
    /// </summary>
    public static void CheckUsernameAvailability(String username)
    {
        String url = GetCallbackURLPrefix() + "/CHECK_USERNAME_AVAILABILITY/" + CHECK_USERNAME_AVAILABILITY + "?username=" + HttpUtility.UrlEncode(username);

        RWDebug.LogWarning(HideCallbackKey(url, CHECK_USERNAME_AVAILABILITY));
        instance.StartCoroutine(CheckUsernameAvailabilityCoroutine(url));
    }
    private static IEnumerator CheckUsernameAvailabilityCoroutine(String url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            if (www.text.Contains("success"))
            {
                if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("Check If UserName Available success: " + www.text);
            }
            else
            {
                if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("Check If UserName Available Error " + www.text);
            }
        }
        else
        {
            if (RWDebug.IsDebug) RWDebug.LogDevelopmentOnly("Check If UserName Available Error " + www.error);
        }

        // As with the email check, listeners get the raw text on every outcome.
        if (instance.OnCheckUserNameAvailableFinished != null)
        {
            instance.OnCheckUserNameAvailableFinished.Invoke(www.text);
        }
    }


    /// <summary>
    /// Fetches the list of intro-scene asset bundles. The URL has no query string.
    /// </summary>
    public static void GetIntroSceneAssetBundles(Action<bool> onFinish)
    {
        String url = GetCallbackURLPrefix() + "/GET_INTROSCENE_ASSETBUNDELS/" + GET_INTROSCENE_ASSETBUNDELS; ;

        RWDebug.LogWarning(HideCallbackKey(url, GET_INTROSCENE_ASSETBUNDELS));
        instance.StartCoroutine(GetIntroSceneAssetBundlesCoroutine(url, onFinish));
    }
    private static IEnumerator GetIntroSceneAssetBundlesCoroutine(String url, Action<bool> onFinish)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null)
        {

            var json = GSJson.From(www.text);
            // A reply that is not a JSON object, or that lacks "assetBundlesIntro", ends the
            // coroutine without calling onFinish.
            if (RWUtils.IsNull(json, "1"))
            {
                yield break;
            }

            var mainDict_ = json as IDictionary<String, object>;
            if (RWUtils.IsNull(mainDict_, "2"))
            {
                yield break;
            }
            GSData responseData_ = new GSData(mainDict_);

            if (RWUtils.IsNull(mainDict_, "3"))
            {
                yield break;
            }

            var assetBundles_ = responseData_.GetGSDataList("assetBundlesIntro");
            if (RWUtils.IsNull(assetBundles_, "4"))
            {
                yield break;
            }

            // The bundle list is parsed before onFinish(true) runs, so the callback can rely on
            // the parsed data.
            RWAssetBundlesManager.ParseAssetBundlesForIntroScene(assetBundles_);

            if (onFinish != null)
                onFinish(true);

            if (RWDebug.IsDebug) RWDebug.LogSuccess("GetIntroSceneAssetBundlesCoroutine success: " + www.text);


        }
        else
        {
            // onFinish(false) is called only on a transport error.
            if (onFinish != null)
                onFinish(false);

            RWDebug.LogError("GetIntroSceneAssetBundlesCoroutine Error " + www.error);
        }
    }
}
