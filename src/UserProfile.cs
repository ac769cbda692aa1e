/*
 * Static facade for the player session. It starts login through the regular, Facebook, Google Play
 * or Steam route and turns the authentication response's ScriptData into a fresh UserDataPackage,
 * global constants and static managers. It then fetches user data, marks the player online, loads
 * asset bundles and loads the next scene. Language changes load or download a language pack, store
 * the choice locally and on the server, and refresh the texts of the current scene. Deck,
 * onboarding, status and match-report calls update local state and forward to server managers.
 * Quest and achievement updates from responses are buffered in CurrentData until the Pull methods
 * drain them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Api.Responses;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// Holds only static state; OnLoginSucceeeded replaces the UserDataPackage instance on each
/// successful login, so a reference kept from before that call points at the previous session's
/// data.
/// </summary>
public static class UserProfile
{
	/// <summary>
	/// The plain values start a new login and the LoggedIn values resume an existing platform
	/// session without the progress bar. Login's switch has no case for the Connect values, so for
	/// those it only records the type and may start the bar.
	/// </summary>
	public enum LoginType
	{
		Regular,
		Facebook,
		FacebookLoggedIn,
		FacebookConnect,
		GooglePlay,
		GooglePlayLoggedIn,
		GooglePlayConnect,
		Steam,
		SteamLoggedIn,
		SteamConnect,
	}

	/// <summary>
	/// Read-only view of the package that OnLoginSucceeeded fills and LoadUserData extends; before
	/// the first login it is the empty package created when the class is initialized.
	/// </summary>
	public static UserDataPackage CurrentData { get { return _currentData; } }
	static UserDataPackage _currentData = new UserDataPackage();

	/// <summary>
	/// Members are stored by name with ToString in local and server prefs and read back with
	/// GetAsEnum, which falls back to EN, so a stored name that no longer matches a member reads
	/// back as EN.
	/// </summary>
	public enum LanguageType
	{
		EN,
		RU,
		HE,
		POR,
		GER,
		FR,
		KOR,
        FAR,
    }

    /// <summary>
    /// Login routes both the Facebook and FacebookLoggedIn types here, passing the type through
    /// unchanged.
    /// </summary>
    public static void FacebookConnect(LoginType loginType)
    {
        RWFacebookManager.ConnectWithFacebook(loginType);
    }

    /// <summary>
    /// Returns nothing; whatever the availability request produces is handled inside the callbacks
    /// manager.
    /// </summary>
    public static void CheckUsernameAvailable(string userName)
    {
        ZalteNiaSparksCallbacksManager.CheckUsernameAvailability(userName);
    }

    /// <summary>
    /// Like the user-name check, the answer is handled inside the callbacks manager, not returned.
    /// </summary>
    public static void CheckEmailAvailable(string email)
    {
        ZalteNiaSparksCallbacksManager.CheckEmailAvailability(email);
    }

    /// <summary>
    /// Stored on RWPlayer.Me. The private setter means only UpdateUserOnBoardingStatus in this
    /// class writes it, and it does so locally before the server call.
    /// </summary>
    public static Constants.UserOnBoardingStatus OnBoardingStatus { get { return RWPlayer.Me.onboardingStatus; } private set { RWPlayer.Me.onboardingStatus = value; } }

    /// <summary>
    /// Results are reported only outside tutorial mode, outside debugging mode, and once onboarding
    /// is past SkippedOpenedChestX2; the greater-than test depends on the declared order of the
    /// status enum.
    /// </summary>
    public static bool BShouldReportMatchResults { get { return !TutorialManager.InTutorialMode && OnBoardingStatus > Constants.UserOnBoardingStatus.SkippedOpenedChestX2 && !ZalteNia.GameManager.BDebuggingMode; } }
    /// <summary>
    /// Read straight from RWPlayer.Me; PullUpdatedQuestsAndGivePrizeToUserLocallyIfNeeded reads the
    /// same flag to decide whether prizes are granted locally.
    /// </summary>
    public static bool BFinishedFirstOnBoarding { get { return RWPlayer.Me.BFinishedOnBoarding; } }

    /// <summary>
    /// Onboarding milestones that menus compare OnBoardingStatus with.
    /// </summary>
    public static class OnBoardingValues
    {
        /// <summary>
        /// The first onboarding (tutorial, first games, first deck) is over.
        /// </summary>
        public const Constants.UserOnBoardingStatus FinishedFirst = Constants.UserOnBoardingStatus.DeckBuilder_Done;
    }

    /// <summary>
    /// Sets _language only after the pack is cached or downloaded. Unlike SetlanguageAtLogin, it
    /// neither writes local prefs nor refreshes on-screen texts.
    /// </summary>
    public static void SetlanguageAtIntroScene(LanguageType type_, Action onSuccess_ = null, Action onFailed_ = null)
    {
        // Combining with a null parameter yields just this lambda; when the caller passed a
        // callback, that callback runs first and _language is set afterwards.
        onSuccess_ += () => _language = type_;

        LoadOrDownloadLanguage(type_, onSuccess_, onFailed_);
    }

    /// <summary>
    /// A cached pack is applied at once and onSuccess_ runs synchronously. Otherwise the download
    /// request receives both callbacks and success fires later, so callers cannot assume the
    /// language is active when this returns.
    /// </summary>
    public static void LoadOrDownloadLanguage(LanguageType type_, Action onSuccess_ = null, Action onFailed_ = null)
    {
        if (RWUIMultilanguageManager.GetBHasLanguageCached(type_))
        {
            RWUIMultilanguageManager.SetLanguageFromCache(type_);
            RWUtils.Run(onSuccess_);
        }
        else
            ZalteNiaSparksCallbacksManager.GetUILanguage(type_, onSuccess_, onFailed_);
    }

    /// <summary>
    /// Used by LoadPlayerPrefs after it settles which language wins. On success it runs
    /// ImplementSetlanguageLocally, which stores the choice locally and refreshes texts; the
    /// caller's callback, if any, runs before that.
    /// </summary>
    public static void SetlanguageAtLogin(LanguageType type_, Action onSuccess_ = null, Action onFailed_ = null)
    {
        // Added after the caller's delegate, so the local apply and text refresh happen after the
        // caller's success handler.
        onSuccess_ += () => { ImplementSetlanguageLocally(type_); };
        LoadOrDownloadLanguage(type_, onSuccess_, onFailed_);
    }

    /// <summary>
    /// Writes the language to local prefs, sets _language, and refreshes shared widgets. It then
    /// refreshes the widgets that exist only in the current scene; the scene checks form an else-if
    /// chain, so at most one scene branch runs.
    /// </summary>
    static void ImplementSetlanguageLocally(LanguageType type_)
    {
        // LoadPlayerPrefs later compares this local value with the server value and the local one
        // wins, so this write decides the language at the next login.
        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.language, type_.ToString());
        _language = type_;

        RWUIMultilanguageText.UpdateAllTexts();
        FriendListMenu.RefreshTextsToFitCurrentLanguage();
        // FriendNameInput may not exist, so it is refreshed only when its IsValid check passes.
        if (FriendNameInput.IsValid)
            FriendNameInput.RefreshTextsToFitCurrentLanguage();

        // The four popup lists belong to the settings menu, so they are refreshed only while its
        // instance exists.
        if (SettingsMenu.Instance != null)
        {
            QualityOptionsPopupList.RefreshTextsToFitCurrentLanguage();
            InGameFPSPopupList.RefreshTextsToFitCurrentLanguage();
            BackgroundFPSPopupList.RefreshTextsToFitCurrentLanguage();
            ResolutionsListDropDown.RefreshTextsToFitCurrentLanguage();
        }

        OnBoardingMessageBase.RefreshTextsToFitCurrentLanguage();
        // Re-applies the per-language layout positions after the texts have changed.
        RWSetPositionForLanguage.RefreshAllPositions();

        // Only the first scene flag that is true is handled; a scene matching none of them gets
        // only the shared refreshes.
        if (SceneInfo.InMainMenu)
        {
            // The collect button is refreshed only when the daily reward menu passes its IsValid
            // check.
            if (MainMenu.DailyRewardMenu.IsValid)
                MainMenu.DailyRewardCollectButton.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InLogin)
        {
            EmailInputField.RefreshTextsToFitCurrentLanguage();
            PasswordInputField.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InDeckBuilder)
        {
            DeckBuilder.DeckBuilderDeck.RefreshTextsToFitCurrentLanguage();
            DeckBuilder.DeckNameInputField.RefreshTextsToFitCurrentLanguage();
            SalvageAllButton.RefreshTextsToFitCurrentLanguage();
            DeckBuilder.DoneCraftingModeButton.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InOpenChest)
        {
            OpenChest.AmountOfChestsLeftToOpenDisplay.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InMultiplayer)
        {
            Multiplayer.MultiPlayerChosenDeckPanel.RefreshTextsToFitCurrentLanguage();
            Multiplayer.FlipperController.RefreshTextsToFitCurrentLanguage();
            Multiplayer.FindMatchButton.RefreshTextsToFitCurrentLanguage();
            GameDeck.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InFriendlyChallenge)
        {
            FriendlyChallenge.FCPlayerChosenDeckPanel.RefreshTextsToFitCurrentLanguage();
            FriendlyChallenge.FCOpponentChosenDeckPanel.RefreshTextsToFitCurrentLanguage();
            GameDeck.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InSingleplayer)
        {
            // The panel to refresh depends on the mode: the campaign stage panel in Campaign mode,
            // the chosen-deck panel in any other mode.
            if (Singleplayer.SingleplayerManager.CurrentMode == Singleplayer.SingleplayerManager.Mode.Campaign)
                Singleplayer.CampaignChosenStagePanel.RefreshTextsToFitCurrentLanguage();
            else
                Singleplayer.SingleplayerChosenDeckPanel.RefreshTextsToFitCurrentLanguage();

            GameDeck.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InGame)
        {
            ZalteNia.HeroEmoteOptionButton.RefreshTextsToFitCurrentLanguage();
        }
        else if (SceneInfo.InAdventure)
        {
            GameDeck.RefreshTextsToFitCurrentLanguage();
        }

        OnBoardingMessageBase.RefreshTextsToFitCurrentLanguage();

        // Both screens are reset only when their IsValid checks pass.
        if (CreateAccountMenu.IsValid)
            CreateAccountMenu.Reset();

        if (ResetPasswordScreen.IsValid)
            ResetPasswordScreen.Reset();
    }

    /// <summary>
    /// EN until SetlanguageAtIntroScene, SetlanguageAtLogin, Setlanguage or LoadPlayerPrefs assigns
    /// another value.
    /// </summary>
    public static LanguageType CurrentLanguage { get { return _language; } }

    static LanguageType _language = LanguageType.EN;

    /// <summary>
    /// In-game language change. Once the UI pack is ready, it applies it locally. If authenticated,
    /// it also downloads the card texts for that language before calling onSuccess_.
    /// Unauthenticated callers get onSuccess_ right after the local apply.
    /// </summary>
    public static void Setlanguage(LanguageType type_, Action onSuccess_ = null, Action onFailed_ = null)
    {
        Action onSucceedSetLanguage = () =>
        {
            ImplementSetlanguageLocally(type_);

            if (GS.Authenticated)
            {
                // Card texts are parsed first and the cards already on screen are refreshed before
                // the caller is told the change succeeded.
                Action<GSData> onSuccesGetCardsText = (GSData data_) =>
                {
                    Card.ExtractCardsTexts(data_);
                    Card.RefreshExistCardsTexts();
                    RWUtils.Run(onSuccess_);
                };

                // onFailed_ serves both the pack load and this card-text request, so a caller
                // cannot tell which stage failed.
                ZalteNiaSparksManager.GetCardsText(type_, onSuccesGetCardsText, onFailed_);
            }
            else
                RWUtils.Run(onSuccess_);
        };

        // The language pack must be ready before the local apply and the card-text request inside
        // the callback run.
        LoadOrDownloadLanguage(type_, onSucceedSetLanguage, onFailed_);

        // Issued right after the load starts, independent of its outcome, so the server pref
        // changes even if loading the language later fails.
        if (GS.Authenticated)
            RWServerPlayerPrefs.SetString(RWServerPlayerPrefs.Type.language, type_.ToString());
    }

    /// <summary>
    /// Registers an account while already logged in, taking the values from info_; CreateAccount
    /// instead reads RegistrationInfo.Current.
    /// </summary>
    public static void RegisterAccountFromSettingsMobile(RegistrationInfo info_)
    {
        // If the bar is already on screen, it is restarted from zero and animated toward 1.0 while
        // the request runs.
        if (ProgressBar.IsVisible)
        {
            ProgressBar.ResetValue();
            ProgressBar.LerpValueTo(1.0f, 1.0f);
        }
        string userName_ = info_.UserName;
        string eMail_ = info_.EMail;
        string password_ = info_.Password;

        ZalteNiaSparksManager.GSRegisterWhileLoggedIn(userName_, eMail_, password_, OnRegisterAccountFromSettingsMobileFinished);
    }

    /// <summary>
    /// The server reports a plain string. Exactly "success" shows the check-your-email message; any
    /// other value is mapped to a user message, and the account menu reopens when that message is
    /// hidden.
    /// </summary>
    public static void OnRegisterAccountFromSettingsMobileFinished(string response_)
    {
        if (response_ == "success")
        {
            ShowProgressBarCheckYourEmailForValidationLinkMessage();
        }
        else
        {
            // Registered before the failure message is shown, so closing it brings back
            // CreateAccountMenu; the hook applies to the next hide only.
            ProgressBar.AddOnHideFinishOnlyForNextHide(CreateAccountMenu.Show);
            ProgressBar.ShowFailedMessage(Constants.LOGIN_MESSAGES.GetMessageForUser(response_));
        }
    }

    /// <summary>
    /// Shared by both registration callbacks and OnSendValidationMailSuccess. It shows the
    /// resend-validation button and moves the OK button aside before showing the success text.
    /// </summary>
    public static void ShowProgressBarCheckYourEmailForValidationLinkMessage()
    {
        string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "Messages", "CheckEmailValidation" });
        // When the localized lookup gives nothing usable, the built-in English text is shown
        // instead; the same fallback pattern is used for every message in this class.
        if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "169")) msg = "Please check your Email for a validation link.";
        ResendEMailValidation.Show();
        ProgressBarOkButton.MoveAside();
        ProgressBar.ShowSuccessMessage(msg);
    }

    /// <summary>
    /// Linear search over CardsUpgrades, which OnLoginSucceeeded fills; true when some upgrade rule
    /// starts from this card id.
    /// </summary>
    public static bool GetIsCardUpgradable(int id_)
    {
        return CurrentData.CardsUpgrades.Exists(x => x.from == id_);
    }

    /// <summary>
    /// Checks the target side of the same rules: some other card upgrades into this id.
    /// </summary>
    public static bool GetCanCardBeEarnedByUpgrade(int id_)
    {
        return CurrentData.CardsUpgrades.Exists(x => x.to == id_);
    }

    /// <summary>
    /// UpgradedCards maps a source card id to the id it became and is filled in LoadUserData; this
    /// checks the key side.
    /// </summary>
    public static bool GetIsCardUpgradedByUser(int id_)
    {
        return CurrentData.UpgradedCards.ContainsKey(id_);
    }

    /// <summary>
    /// Checks the value side with a linear scan; with entry {12: 40}, id 40 returns true and id 12
    /// returns false.
    /// </summary>
    public static bool GetDidUserEarnedThisUpgradedCard(int id_)
    {
        return CurrentData.UpgradedCards.ContainsValue(id_);
    }

    /// <summary>
    /// Takes all three values from RegistrationInfo.Current, not from the info_ argument.
    /// </summary>
    public static void CreateAccount(RegistrationInfo info_)
    {
        if (ProgressBar.IsVisible)
        {
            ProgressBar.ResetValue();
            ProgressBar.LerpValueTo(1.0f, 1.0f);
        }

        // The login field receives the new user name; SendValidationMail later sends this field's
        // value, lowercased.
        EmailInputField.Value = RegistrationInfo.Current.UserName;
        string userName_ = RegistrationInfo.Current.UserName;
        string eMail_ = RegistrationInfo.Current.EMail;
        string password_ = RegistrationInfo.Current.Password;

        ZalteNiaSparksManager.GSRegister(userName_, eMail_, password_, OnCreateAccountFinished);
    }

    /// <summary>
    /// Same success test and failure handling as the settings registration path, plus a debug-only
    /// log of the raw response.
    /// </summary>
    public static void OnCreateAccountFinished(string registrationResponse_)
    {
        if (registrationResponse_ == "success")
        {
            ShowProgressBarCheckYourEmailForValidationLinkMessage();
        }
        else
        {
            ProgressBar.AddOnHideFinishOnlyForNextHide(CreateAccountMenu.Show);
            ProgressBar.ShowFailedMessage(Constants.LOGIN_MESSAGES.GetMessageForUser(registrationResponse_));
        }

        if (RWDebug.IsDebug)
            RWDebug.LogDevelopmentOnly("CreateAccount reponse: " + registrationResponse_);
    }

    /// <summary>
    /// Stores the last AI difficulty and race as a JSON object of integer strings under one server
    /// pref. Enum values 2 and 3 become {"Difficulty":"2","Race":"3"}, which LoadPlayerPrefs reads
    /// back with ToInt.
    /// </summary>
    public static void SaveAgainstAISettings()
    {
        GSData settingsDictGsData = new GSData();
        settingsDictGsData.BaseData.Add("Difficulty", ((int)RWPlayer.Me.LastDifficulty).ToString());
        settingsDictGsData.BaseData.Add("Race", ((int)RWPlayer.Me.LastAIRace).ToString());
        RWServerPlayerPrefs.SetString(RWServerPlayerPrefs.Type.AgainstAISettings, settingsDictGsData.JSON);
    }

    /// <summary>
    /// The request sends EmailInputField's current value, lowercased; CreateAccount fills that
    /// field with the registered user name.
    /// </summary>
    public static void SendValidationMail(string username)
    {
        string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "SendingValidation" });
        if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "288")) msg = "Sending validation Email...";
        ProgressBar.Initiate(msg);
        ProgressBar.ResetValue();
        ProgressBar.LerpValueTo(1.0f, 1.0f);
        ZalteNiaSparksCallbacksManager.SendEmailValidation(EmailInputField.Value.ToLower());
    }

    /// <summary>
    /// Shows the same check-your-email message as a successful registration and resets the account
    /// menu if it is open.
    /// </summary>
    public static void OnSendValidationMailSuccess()
    {
        ShowProgressBarCheckYourEmailForValidationLinkMessage();
        if (CreateAccountMenu.IsValid) CreateAccountMenu.Reset();
    }

    /// <summary>
    /// On failure, the resend-validation button stays shown and the OK button is moved aside, as in
    /// the success path.
    /// </summary>
    public static void OnSendValidationMailFailed()
    {
        string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "Messages", "CheckEmailvalidation" });
        if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "284")) msg = "Error Server";
        ProgressBar.ShowFailedMessage(msg);
        ResendEMailValidation.Show();
        ProgressBarOkButton.MoveAside();
        if (CreateAccountMenu.IsValid) CreateAccountMenu.Reset();
    }

    /// <summary>
    /// Unlike the other progress flows here, the value is reset and animated before Initiate is
    /// called.
    /// </summary>
    public static void SendChangePasswordRequest(string userOrEmail, Action onFinished = null)
    {
        ProgressBar.ResetValue();
        ProgressBar.LerpValueTo(1.0f, 1.0f);
        string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "SendingForgotPassword" });
        if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "284")) msg = "Sending 'Forgot Password' Email...";
        ProgressBar.Initiate(msg);
        ZalteNiaSparksCallbacksManager.SendChangePasswordRequest(userOrEmail);
    }

    /// <summary>
    /// Even on transport success, the payload is checked. A "message" field equal to success after
    /// quote stripping shows the reset instructions; any other value means no such user or email; a
    /// missing field is shown as a server error.
    /// </summary>
    public static void OnChangePasswordRequestSucceeded(string message)
    {
        JSONObject json = new JSONObject(message);

        if (json.HasField("message"))
        {
            // The string value's ToString still carries JSON quotes, so they are stripped before
            // the compare; "\"success\"" becomes success.
            string os = RWJsonUtil.ClearAllQuates(json["message"].ToString());

            if (os == "success")
            {
                string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "Messages", "CheckEmailPasswordReset" });
                if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "377")) msg = "Please check your Email for Password reset instructions.";
                ProgressBar.ShowSuccessMessage(msg);
            }
            else
            {
                string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "Messages", "NoUsernameOrEmail" });
                if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "383")) msg = "No such Username or Email";
                ProgressBar.ShowFailedMessage(msg);
            }
        }
        else
        {
            string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "Messages", "ErrorInTheServer" });
            if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "390")) msg = "Error in the server";
            ProgressBar.ShowFailedMessage(msg);
        }
    }

    /// <summary>
    /// Any transport failure shows the same generic server-error text.
    /// </summary>
    public static void OnChangePasswordRequestFailed(string message)
    {
        string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "Messages", "ErrorInTheServer" });
        if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "403")) msg = "Error in the server";
        ProgressBar.ShowFailedMessage(msg);
    }

    /// <summary>
    /// Records the login type and, for types that show the bar, starts a four-stage progress bar
    /// unless in debugging mode. It then dispatches to the platform login. Only Regular uses the
    /// user or email and password arguments.
    /// </summary>
    public static void Login(LoginType loginType_, string userNameOrEmail_ = "", string password_ = "")
    {
        if (RWDebug.IsDebug) RWDebug.Log("UserProfile.Login(" + loginType_ + ")");
        // OnLoginSucceeeded and HandleLoadSceneAfterSuccessLogin read this back after the
        // response, so it must be set before dispatching.
        ZalteNiaSparksManager.lastLoginType = loginType_;
        if (GetBShouldShowProgressBarWhileLogingIn(loginType_) && !ZalteNia.GameManager.BDebuggingMode)
        {
            string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "LoggingIn" });
            if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "516")) msg = "Logging in...";

            ProgressBar.Initiate(msg);
            // Four stages in total; this call and the one queued in
            // HandleLoadSceneAfterSuccessLogin each advance one.
            ProgressBar.InitiateProgressToAmountOfStages(4);
            ProgressBar.LerpToNextStage();
        }

        // Connect types match no case and start no login.
        switch (loginType_)
        {
            case LoginType.Regular:             ZalteNiaSparksManager.GSLogin(userNameOrEmail_, password_);        break;       
            case LoginType.Facebook:			FacebookConnect(LoginType.Facebook);							break;
            case LoginType.FacebookLoggedIn:	FacebookConnect(LoginType.FacebookLoggedIn);					break;
            case LoginType.GooglePlay:          GooglePlayLogin(LoginType.GooglePlay);                          break;
            case LoginType.GooglePlayLoggedIn:  GooglePlayLogin(LoginType.GooglePlayLoggedIn);                  break;
            case LoginType.Steam:               SteamLogin(LoginType.Steam);                                    break;
            case LoginType.SteamLoggedIn:       SteamLogin(LoginType.SteamLoggedIn);                            break;
        }
    }

    /// <summary>
    /// Queues work for when the card collection arrives and then requests it. For types other than
    /// FacebookLoggedIn and GooglePlayLoggedIn, it also queues a loading message for the login
    /// scene and, outside the Facebook build, updates auto-login info.
    /// </summary>
    static void HandleLoadSceneAfterSuccessLogin(LoginType loginType)
    {
        if (RWDebug.IsDebug) RWDebug.Log("UserProfile.handleLoginResponse(" + loginType + ")");

        switch (loginType)
        {
            case LoginType.FacebookLoggedIn:
                break;
            case LoginType.GooglePlayLoggedIn:
                break;
            default:
                Card.AddOnCardsFetchedFromServer(() =>
                {
                    if (SceneInfo.InLogin)
                    {
                        string msg = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "LoadingMainMenu" });
                        if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "554")) msg = "Loading The Main Menu...";
                        ProgressBar.Initiate(msg);
                        ProgressBar.LerpToNextStage();
                    }
                });
                if (!RWUtils.IsFaceBook) AutomaticLogin.UpdateInfo();
                break;
        }

        // The common callback builds event, campaign and tutorial cards, marks resources for a
        // full unload, and then picks the scene.
        Card.AddOnCardsFetchedFromServer(() =>
        {
            EventCampaign.ECManager.CreateCards();
            Singleplayer.CampaignManager.CreateCards();
            TutorialManager.CreateInnkeeperHero();
            // Makes the next call of the resource-freeing function unload all resources, since a
            // scene change follows.
            StorageManager.BUnloadAllResourcesNextCallOfFreeResourcesFunction = true;

            string nextSceneToLoad = string.Empty;

            // Depends on enum order: any status up to and including SkippedTutorial goes to the
            // tutorial scene, any later one to the main menu.
            if (OnBoardingStatus <= Constants.UserOnBoardingStatus.SkippedTutorial)
                nextSceneToLoad = Constants.GetTutorialSceneName();
            else
                nextSceneToLoad = Constants.GetMainMenuSceneName();

            RWSceneLoader.Load(nextSceneToLoad, minTime: 0.25f, screenshot: false);
        });

        // The fetch is requested only after both callbacks are registered.
        Card.GetCardsCollectionFromServer();
    }

    /// <summary>
    /// Outside mobile builds it only logs a localized error in debug mode and returns, leaving any
    /// bar Login started. On mobile, a fresh login shows the bar and a GooglePlayLoggedIn resume
    /// does not.
    /// </summary>
    public static void GooglePlayLogin(LoginType type_)
    {
        if (RWDebug.IsDebug) RWDebug.Log("UserProfile.GooglePlayLogin(" + type_ + ")");
        if(RWUtils.IsMobile)
        {
            if (type_ != LoginType.GooglePlayLoggedIn) ProgressBar.Show();
        }
        else
        {
            string msg = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Login", "ErrorText", "NeedAndroidDevice" });
            if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "653")) msg = "You need to play from an android device in order for this to work!";
            if(RWDebug.IsDebug) RWDebug.LogError(msg);
            return;
        }

        RWGooglePlayManager.GooglePlayLogin(type_);
    }

    /// <summary>
    /// Needs SteamManager to be initialized; otherwise it only logs in debug mode and returns. A
    /// fresh Steam login shows the bar and SteamLoggedIn does not.
    /// </summary>
    public static void SteamLogin(LoginType type_)
    {
        if (RWDebug.IsDebug) RWDebug.Log("UserProfile.GooglePlayLogin(" + type_ + ")");
        if (SteamManager.Initialized)
        {
            if (type_ != LoginType.SteamLoggedIn) ProgressBar.Show();
        }
        else
        {
            string msg = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Login", "ErrorText", "NeedSteam" });
            if (RWUtils.GetIsNullOrEmptyForMultilanguage(msg, "604")) msg = "You need to play from steam!";
            if (RWDebug.IsDebug) RWDebug.LogError(msg);
            return;
        }

        RWSteamManager.SteamLogin(type_);
    }

    /// <summary>
    /// Handles the authentication response. It parses crafting prices and static tables from
    /// ScriptData into a new UserDataPackage, global constants and static managers, then fetches
    /// user data. Outside debugging mode the fetch callback starts purchases on mobile. Unless the
    /// login came from the settings menu, it then marks the player online, loads asset bundles and
    /// changes scene.
    /// </summary>
    public static void OnLoginSucceeeded(AuthenticationResponse response)
    {
        if (RWDebug.IsDebug) RWDebug.Log("UserProfile.OnLoginSucceeeded lastLoginType " + ZalteNiaSparksManager.lastLoginType);

        GSData scriptData_AsGSData = response.ScriptData;

        // Crafting prices go straight into global constants and do not depend on the package
        // created below.
        parseCrafting(scriptData_AsGSData);

        List<GSData> leaguesData_AsGsDataList = scriptData_AsGSData.GetGSDataList("leagues");
        List<GSData> fusionsData_AsGsDataList = scriptData_AsGSData.GetGSDataList("fusions");
        List<GSData> seasonsData_AsGsDataList = scriptData_AsGSData.GetGSDataList("seasons");
        List<GSData> cardBacks_AsGsDataList = scriptData_AsGSData.GetGSDataList("cardBacks");
        List<GSData> assetBundles_AsGsDataList = scriptData_AsGSData.GetGSDataList("assetBundles");
        List<GSData> dailyRewards_AsGsDataList = scriptData_AsGSData.GetGSDataList("dailyRewards");
        List<GSData> journeyQuests_AsGsDataList = scriptData_AsGSData.GetGSDataList("journeyQuestsRewards");
        List<GSData> achievementsReward_AsGsDataList = scriptData_AsGSData.GetGSDataList("achievementsRewards");
        List<GSData> cardsUpgrades_AsGsDataList = scriptData_AsGSData.GetGSDataList("cardsUpgrades");

        // Every CurrentData write below lands on this new instance; data from an earlier session
        // is dropped.
        _currentData = new UserDataPackage();

        RWPlayer.Me.PlayerId = ZalteNiaSparksManager.MyPlayerId;

        List<League> Leagues = new List<League>();
        List<Fusion> Fusions = new List<Fusion>();
        List<Season> Seasons = new List<Season>();

        List<GSData> fusionParamsDataList_AsGsDataList = scriptData_AsGSData.GetGSDataList("fusionParams");
        // FusionParams is set only when the list exists; otherwise the new package keeps its
        // default.
        if(fusionParamsDataList_AsGsDataList != null)
            CurrentData.FusionParams = parseFusionParams(fusionParamsDataList_AsGsDataList);

        // Virtual goods and currency packs share this map keyed by type. Currency packs are added
        // later, so a pack whose type matches a virtual good replaces it.
        Dictionary<VirtualGood.Type, VirtualGood> tempVirtualGoodsDictionary = new Dictionary<VirtualGood.Type, VirtualGood>();

        RWUtils.Do(scriptData_AsGSData.GetGSData("onboardingData"), "673", (x) => OnBoardingData.Parse(x));

        RWUtils.Do(scriptData_AsGSData.GetGSData("rankedBotData"), "678", (x) => RankedBotManager.Parse(x));

        RWUtils.Do(scriptData_AsGSData.GetGSDataList("virtualGoodsList"), "683", (List<GSData> lList_) =>
        {
            foreach (GSData virtualGood in lList_)
            {
                if (RWUtils.IsNull(virtualGood, "574")) continue;

                VirtualGood vG = new VirtualGood(virtualGood);
                tempVirtualGoodsDictionary[vG.type] = vG;
            }
        });

        // Rebuilds AdventureManager.Difficulties as map type, then stage number, then difficulty,
        // skipping entries that carry a decks object.
        List<GSData> adventureDifficulties_AsGsDataList = scriptData_AsGSData.GetGSDataList("adventureDifficulties");
        RWUtils.Do(adventureDifficulties_AsGsDataList, (List<GSData> lList_) =>
        {
            RWUtils.Do(Adventure.AdventureManager.Difficulties, "665", (Dictionary<Adventure.AdventureMap.Type, Dictionary<int, Constants.Difficulty>> dic_) =>
            {
                // Cleared before refilling, so difficulties from an earlier login do not remain.
                dic_.Clear();
                foreach (GSData data in lList_)
                {
                    if (RWUtils.IsNull(data, "574")) continue;
                    if (data.GetGSData("decks") != null) continue;

                    // A type name that does not parse falls back to TypeA.
                    Adventure.AdventureMap.Type type_ = RWUtils.GetAsEnum(data.GetString("type"), "669", Adventure.AdventureMap.Type.TypeA);
                    GSData difficulties_ = data.GetGSData("difficulties");
                    if (RWUtils.IsValid(difficulties_, "676"))
                    {
                        if (!dic_.ContainsKey(type_))
                            dic_[type_] = new Dictionary<int, Constants.Difficulty>();

                        foreach (string iKey_ in difficulties_.BaseData.Keys)
                        {
                            RWUtils.Try("675", () =>
                            {
                                // Keys look like stageN: "stage3" split on stage gives ["", "3"],
                                // so value Hard is stored as dic_[type][3] = Hard; a number that
                                // fails to parse gives stage -1.
                                int iStage = RWJsonUtil.ToInt(RWUtils.Split(iKey_, "stage")[1], -1);
                                dic_[type_][iStage] = RWUtils.GetAsEnum(difficulties_.GetString(iKey_), "682", Constants.Difficulty.Easy);
                            });
                        }
                    }
                }
            });
        });

        // Packs without a short code are skipped. The type is parsed from the short code with
        // chest1 as fallback, and float.MaxValue is passed as the default USD price.
        RWUtils.Do(scriptData_AsGSData.GetGSDataList("currencyPackList"), (List<GSData> lList_) =>
        {
            foreach (GSData currencyPack in lList_)
            {
                if (RWUtils.IsNull(currencyPack, "574")) continue;

                VirtualGood vG = new VirtualGood();
                vG.shortCode = currencyPack.GetString("shortCode");
                if (RWUtils.HasContent(vG.shortCode, "663"))
                {
                    vG.isCurrencyPack = true;
                    vG.type = RWUtils.GetAsEnum(vG.shortCode, "666", VirtualGood.Type.chest1);
                    vG.currency1Cost = RWUtils.ToInt(currencyPack.GetInt("currency1Cost"));
                    vG.currency2Cost = RWUtils.ToInt(currencyPack.GetInt("currency2Cost"));
                    vG.defaultPriceInUSD = RWUtils.ToFloat(currencyPack.GetFloat("priceUSD"), string.Empty, float.MaxValue);
                    tempVirtualGoodsDictionary[vG.type] = vG;
                }
            }
        });
        // Assigned after both lists are merged, so readers see goods and packs together.
        _currentData.VirtualGoods = tempVirtualGoodsDictionary;

        // The global reward list is replaced only when the server sends one; otherwise the
        // previous list stays.
        if (RWUtils.IsValid(achievementsReward_AsGsDataList, "achievementsRewards"))
        {
            List<AchievementReward> list = new List<AchievementReward>();
            foreach (GSData achievementReward in achievementsReward_AsGsDataList)
            {
                AchievementReward a = new AchievementReward();
                a.shortCode = achievementReward.GetString("shortCode");
                a.currency1 = RWUtils.ToInt(achievementReward.GetInt("currency1"));
                a.currency2 = RWUtils.ToInt(achievementReward.GetInt("currency2"));
                a.virtualGood = achievementReward.GetString("virtualGood");

                list.Add(a);
            }
            AchievementReward.SetList(list);
        }

        // Reads endSeasonRewards.rewards and, for every league name except UnRanked, stores the
        // bundle found under the enum's name; leagues with no data are left out of the map.
        RWUtils.Do(RWUtils.Get(scriptData_AsGSData.GetGSData("endSeasonRewards"), "702A", (x) => x.GetGSData("rewards")), "702B", (lBundles_) =>
        {
            // Created only when rewards data exists; otherwise EndSeasonRewards keeps the new
            // package's default.
            _currentData.EndSeasonRewards = new Dictionary<League.Name, RewardBundle>();

            foreach (League.Name rank in Enum.GetValues(typeof(League.Name)))
            {
                if (rank == League.Name.UnRanked) continue;

                GSData LeagueRewardData_ = lBundles_.GetGSData(rank.ToString());
                if (RWUtils.IsNull(LeagueRewardData_, "707")) continue;

                RewardBundle reward = RewardBundle.CreateFromGSDataAndParse(LeagueRewardData_, false);
                _currentData.EndSeasonRewards[rank] = reward;
            }
        });

        RWUtils.Do(scriptData_AsGSData.GetGSData("virtualGoodsDiscountGoldPrices"), "636", (x) => VirtualGood.ParseDiscounts(x));

        List<GSData> questsData = scriptData_AsGSData.GetGSDataList("loginQuests");
        RWUtils.Do(questsData, "665A", (List<GSData> x) => { _currentData.LoginQuests = ParseQuests(x); });

        RWUtils.Do(scriptData_AsGSData.GetGSData("globalParams"), "792", (x) => RWServerGlobalParams.Parse(x));

        if (RWUtils.IsValid(cardBacks_AsGsDataList, "663 cardBacks"))
            CardBack.Initiate(cardBacks_AsGsDataList);

        // Unknown league names become Bronze; the list is sorted with CompareLeagueByMaxRank
        // before it is stored.
        if (RWUtils.IsValid(leaguesData_AsGsDataList, "606 leaguesData"))
        {
            foreach (GSData league in leaguesData_AsGsDataList)
            {
                League newLeague = new League();
                newLeague.name = RWUtils.GetAsEnum(league.GetString("name"), "722", League.Name.Bronze);
                newLeague.rating = RWUtils.ToLong(league.GetNumber("rating"), "723");
                Leagues.Add(newLeague);
            }
        }

        if (RWUtils.IsValid(fusionsData_AsGsDataList, "618 fusionsData"))
        {
            foreach (GSData fusionData in fusionsData_AsGsDataList)
            {
                // A missing fusionRarity becomes -1 before the cast to int.
                Fusion newFusion = new Fusion(fusionData.GetIntList("transmuteRarity"), (int)RWUtils.ToLong(fusionData.GetNumber("fusionRarity"), "735", -1));
                Fusions.Add(newFusion);
            }
        }
        if (RWUtils.IsValid(seasonsData_AsGsDataList, "626 seasonsData"))
        {
            foreach (GSData seasonData in seasonsData_AsGsDataList)
            {
                Season newSeason = new Season();
                newSeason.Name = seasonData.GetString("name");
                // A missing number becomes -1; each date is parsed only when present, otherwise
                // the Season default stays.
                newSeason.Number = RWUtils.ToInt(seasonData.GetInt("number"), string.Empty, -1);

                string startDate = seasonData.GetString("startTime");
                string endDate = seasonData.GetString("endTime");

                if (RWUtils.IsValid(startDate, "startDate"))
                    newSeason.StartDate = Season.ParseStringToDate(startDate);
                if (RWUtils.IsValid(endDate, "endDate"))
                    newSeason.EndDate = Season.ParseStringToDate(endDate);

                Seasons.Add(newSeason);
            }
        }

        // Server bundle data is skipped while debugging from local bundles.
        if (RWUtils.IsValid(assetBundles_AsGsDataList, "1 assetBundlesData") && !RWAssetBundlesManager.BDebugFromLocal)
        {
            RWAssetBundlesManager.ParseAssetBundlesWhenLoggedIn(assetBundles_AsGsDataList);
        }

        // Only entries passing the validity check become daily reward bundles.
        if (RWUtils.IsValid(dailyRewards_AsGsDataList, "2 dailyRewards"))
        {
            List<DailyRewardBundle> allDailyRewards_ = new List<DailyRewardBundle>();
            foreach (GSData dailyReward in dailyRewards_AsGsDataList)
            {
                if (RWUtils.IsValid(dailyReward, "iItem 1"))
                {
                    DailyRewardBundle drb = RewardBundle.CreateFromGSData<DailyRewardBundle>(dailyReward);
                    allDailyRewards_.Add(drb);
                }
            }
            MainMenu.DailyRewardMenu.SetAllAvailableRewards(allDailyRewards_);
        }

        // Each quest type holds a rewards object whose keys become quest names, so one
        // JourneyQuest is made per reward. Type T with rewards {a, b} gives quests (T,a) and
        // (T,b). LoadUserData finds them by this type and name pair.
        if (RWUtils.IsValid(journeyQuests_AsGsDataList, "22 journeyQuests"))
        {
            List<JourneyQuest> all = new List<JourneyQuest>();

            foreach (GSData journeyQuest in journeyQuests_AsGsDataList)
            {
                if (RWUtils.IsNull(journeyQuest, "iCategory_ 1")) continue;

                GSData rewards = journeyQuest.GetGSData("rewards");
                string type_ = journeyQuest.GetString("type");
                // Unknown types become None.
                JourneyQuest.Type type = RWUtils.GetAsEnum(type_, "4", JourneyQuest.Type.None);

                if (RWUtils.IsNull(rewards, "iRewards_ 2")) continue;

                foreach (string rewardKey in rewards.BaseData.Keys)
                {
                    GSData reward = rewards.GetGSData(rewardKey);

                    if (RWUtils.IsNull(reward, "iRewardData_ 2")) continue;

                    JourneyRewardBundle rewardBundle = RewardBundle.CreateFromGSData<JourneyRewardBundle>(reward);

                    if (RWUtils.IsNull(rewardBundle, "iReward_ 5")) continue;

                    JourneyQuest j = new JourneyQuest();
                    j.type = type;
                    j.name = rewardKey;
                    j.reward = rewardBundle;

                    all.Add(j);
                }

                JourneyQuest.All = all;
            }
        }

        // Built even when the server list is absent, so CardsUpgrades is never null after login;
        // missing ids become -1.
        List<UserDataPackage.CardUpdate> cardUpgrades = new List<UserDataPackage.CardUpdate>();
        if (RWUtils.IsValid(cardsUpgrades_AsGsDataList, "3 cardsUpgrades"))
        {
            foreach (GSData cardUp in cardsUpgrades_AsGsDataList)
            {
                UserDataPackage.CardUpdate newCardUpgrade, newUpgrade;

                newUpgrade = new UserDataPackage.CardUpdate();
                newUpgrade.from = RWUtils.ToInt(cardUp.GetInt("from"), "733", -1);
                newUpgrade.to = RWUtils.ToInt(cardUp.GetInt("to"), "734", -1);
                newUpgrade.campaignStage = RWUtils.ToInt(cardUp.GetInt("campaignStage"), "745", -1);
                newCardUpgrade = newUpgrade;

                cardUpgrades.Add(newCardUpgrade);
            }
        }

        // Both lists are sorted before storing, so readers get them in comparer order.
        Leagues.Sort(League.CompareLeagueByMaxRank);
        _currentData.Leagues = Leagues;

        _currentData.Fusions = Fusions;

        Seasons.Sort(Season.CompareSeasonByNumber);
        _currentData.Seasons = Seasons;

        _currentData.CardsUpgrades = cardUpgrades;

        // UpdatePlayerStatus checks initiation through UserDataPackageExtentions.IsInitiated
        // before acting.
        _currentData.BInitiated = true;

        if (RWUtils.IsMobile)
            RWOneSignalManager.InitiateInfo();

        // Applies any quest and achievement updates already present in the login data without
        // modifying the player's quest list.
        UpdateQuestsAndAchievements(scriptData_AsGSData, false);

        // In debugging mode the user data is fetched, but no status update, bundle loading or
        // scene change follows.
        if (ZalteNia.GameManager.BDebuggingMode)
        {
            GetUserData();
        }
        else
            GetUserData(() =>
            {
                if (RWUtils.IsMobile) Purchaser.RWInitiate();

                // Chain: set ONLINE, start the asset-bundle coroutine when the status update
                // finishes, and load the next scene when that finishes; logins made through the
                // settings menu stop before the chain.
                if (!RWUtils.IsConnectViaSettingsMenu(ZalteNiaSparksManager.lastLoginType))
                    UpdatePlayerStatus(Constants.PLAYERSTATUS.ONLINE, () => MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(() => HandleLoadSceneAfterSuccessLogin(ZalteNiaSparksManager.lastLoginType))));
            });
    }

    /// <summary>
    /// On the login scene the bar is filled at once before the bundle wait; onFinish_ runs after
    /// the bundle step yields back.
    /// </summary>
    static IEnumerator LoadOrDownloadAssetBundles(Action onFinish_)
    {
        if (SceneInfo.InLogin)
        {
            ProgressBar.SetValueImmediately(1.0f);
        }

        yield return RWAssetBundlesManager.LoadOrDownloadAssetBundlesForLoggedInUser();

        RWUtils.Run(onFinish_);
    }

    /// <summary>
    /// For types that show the bar, it clears the previous login error and shows the bar before
    /// delegating to Login, which initiates the bar again.
    /// </summary>
    public static void LoginAndStartScene(LoginType loginType_, string username_ = "", string password_ = "")
    {
        if (RWDebug.IsDebug) RWDebug.Log("UserProfile.LoginAndStartScene(" + loginType_ + ")");
        if (GetBShouldShowProgressBarWhileLogingIn(loginType_))
        {
            LoginErrorMessage.Clear();
            ProgressBar.Show();
        }
        Login(loginType_, username_, password_);
    }

    /// <summary>
    /// LoggedIn variants resume silently, and every other type shows the bar except in the Facebook
    /// build. SteamLoggedIn gives false; Regular outside Facebook gives true.
    /// </summary>
    private static bool GetBShouldShowProgressBarWhileLogingIn(LoginType loginType_)
    {
        switch (loginType_)
        {
            case LoginType.FacebookLoggedIn: return false;
            case LoginType.GooglePlayLoggedIn: return false;
            case LoginType.SteamLoggedIn: return false;
            default: return !RWUtils.IsFaceBook;
        }
    }

    /// <summary>
    /// The turn is started only when the turn timer is enabled.
    /// </summary>
    public static void StartTurn(int turnTime)
    {
        if(ZalteNia.GameTurnTimer.BShouldTimerWork)
            ZalteNia.RWMatchManager.StartTurn(turnTime);
    }

    /// <summary>
    /// Copies salvage and craft prices per rarity into global constants; {type: Rare, salvage: 5,
    /// craft: 20} sets RARE.SALVAGE to 5 and RARE.CRAFT to 20. Unknown types map to None and are
    /// ignored.
    /// </summary>
    private static void parseCrafting(GSData scriptData)
    {
        if (scriptData.ContainsKey("crafting"))
        {
            List<GSData> crafting = scriptData.GetGSDataList("crafting");
            if (crafting != null)
            {
                for (int i = 0; i < crafting.Count; i++)
                {
                    if (RWUtils.IsNull(crafting[i], "1015")) continue;

                    string type = crafting[i].GetString("type");
                    int salvage = RWUtils.ToInt(crafting[i].GetInt("salvage"));
                    int craft = RWUtils.ToInt(crafting[i].GetInt("craft"));

                    switch (RWUtils.GetAsEnum(type, "1019", Card.Rarity.None))
                    {
                        case Card.Rarity.Basic:
                            Constants.DECKBUILDER.CRAFTING.PRICES.BASIC.SALVAGE = salvage;
                            Constants.DECKBUILDER.CRAFTING.PRICES.BASIC.CRAFT = craft;
                            break;
                        case Card.Rarity.Rare:
                            Constants.DECKBUILDER.CRAFTING.PRICES.RARE.SALVAGE = salvage;
                            Constants.DECKBUILDER.CRAFTING.PRICES.RARE.CRAFT = craft;
                            break;
                        case Card.Rarity.Unique:
                            Constants.DECKBUILDER.CRAFTING.PRICES.UNIQUE.SALVAGE = salvage;
                            Constants.DECKBUILDER.CRAFTING.PRICES.UNIQUE.CRAFT = craft;
                            break;
                        case Card.Rarity.Mythical:
                            Constants.DECKBUILDER.CRAFTING.PRICES.MYTHICAL.SALVAGE = salvage;
                            Constants.DECKBUILDER.CRAFTING.PRICES.MYTHICAL.CRAFT = craft;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// With the bar visible, the message is mapped to user text and a response enum, and an
    /// unvalidated email also gets the resend button. Without the bar, as after a silent LoggedIn
    /// resume, the session is logged out instead.
    /// </summary>
    public static void OnLoginFailed(string message)
    {
        if (ProgressBar.IsVisible)
        {
            // Spaces are removed before the lookup, so "Invalid Password" is looked up as
            // "InvalidPassword".
            string authErrorStr = message.Replace(" ", string.Empty);

            ProgressBar.ShowFailedMessage(Constants.LOGIN_MESSAGES.GetMessageForUser(authErrorStr));

            Constants.LOGIN_MESSAGES.SERVER_RESPONSE loginResponseEnum = Constants.LOGIN_MESSAGES.GetMessageEnumFromResponse(authErrorStr);

            switch (loginResponseEnum)
            {
                case Constants.LOGIN_MESSAGES.SERVER_RESPONSE.EmailNotValidatedYet:
                    ResendEMailValidation.Show();
                    ProgressBarOkButton.MoveAside();
                    break;
                default:
                    break;
            }
        }
        else
            ZalteNiaSparksManager.GSLogOut();
    }

    /// <summary>
    /// All overloads end in the two-callback version. This one ignores both outcomes; the next runs
    /// onFinish_ on success and on failure alike.
    /// </summary>
    public static void GetUserData() { GetUserData(x => { }, x => { }); }

    public static void GetUserData(Action onFinish_) { GetUserData(x => RWUtils.Run(onFinish_), x => RWUtils.Run(onFinish_)); }

    public static void GetUserData(Action<GSData> onSuccess_, Action<string> onFailed_)
    { 
        // Local state is updated through GetUserDataSucceed before the caller's success callback
        // runs; failures go straight to onFailed_.
        Action<GSData> onSuccessWrapper = (GSData lData_) => 
        {
            GetUserDataSucceed(lData_);
            if (onSuccess_ != null) onSuccess_(lData_);
        }; 
        

        ZalteNiaSparksManager.GetUserData(onSuccessWrapper, onFailed_); 
    }

    /// <summary>
    /// Loads the payload, merges quest updates without modifying the quest list, and then notifies
    /// RefreshedUserDataAction subscribers.
    /// </summary>
    static void GetUserDataSucceed(GSData data)
    {
        if (RWUtils.IsNull(CurrentData, "1")) return;

        LoadUserData(data);

        UpdateQuestsAndAchievements(data, false);

        if (ZalteNiaSparksManager.instance.RefreshedUserDataAction != null)
            ZalteNiaSparksManager.instance.RefreshedUserDataAction(data);
    }

    /// <summary>
    /// Restores the AI settings and copies every key that names a RWServerPlayerPrefs.Type into the
    /// local cache. It then settles the language: a local choice wins and is pushed to the server
    /// if different; otherwise the server value is used. With neither, _language stays unchanged.
    /// </summary>
    static void LoadPlayerPrefs(GSData data_)
    {
        if (data_ == null)
        {
            if (RWDebug.IsDebug) RWDebug.Log("UserProfile.LoadPlayerPrefs: data_ is null!");
            return;
        }

        if (data_.BaseData.ContainsKey("AgainstAISettings"))
        {
            JSONObject json = new JSONObject(data_.GetString("AgainstAISettings"));
            if (json != null)
            {

                if (json.HasField("Difficulty"))
                    RWPlayer.Me.LastDifficulty = (Constants.Difficulty)RWJsonUtil.ToInt(json["Difficulty"].ToString(), -1);
                if (json.HasField("Race"))
                    RWPlayer.Me.LastAIRace = (Card.Race)RWJsonUtil.ToInt(json["Race"].ToString(), -1);
            }
        }

        // The local cache is cleared first, so prefs absent from this payload do not remain.
        RWServerPlayerPrefs.ClearLocalData();
        foreach (string key in data_.BaseData.Keys)
        {
            // Keys are matched by enum name; keys that name no member are ignored.
            if (Enum.IsDefined(typeof(RWServerPlayerPrefs.Type), key))
            {
                RWServerPlayerPrefs.Type type = RWUtils.GetAsEnum(key, "1224", RWServerPlayerPrefs.Type.ShopFirstTime);
                RWServerPlayerPrefs.SetStringLocally(type, data_.BaseData[key].ToString());
            }
        }

        if (RWServerPlayerPrefs.Contains(RWServerPlayerPrefs.Type.language))
        {
            string serverLanguageStr_ = RWServerPlayerPrefs.GetString(RWServerPlayerPrefs.Type.language);
            LanguageType serverLanguage_ = RWUtils.GetAsEnum(serverLanguageStr_, string.Empty, LanguageType.EN);

            if (RWPlayerPrefs.Contains(RWPlayerPrefs.Type.language)) // User has a language in his prefs
            {
                string localLanguageStr_ = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.language);
                LanguageType localLanguage_ = RWUtils.GetAsEnum(localLanguageStr_, "1148", LanguageType.EN);

                // Server FR with local RU: the server pref is rewritten to RU and RU becomes the
                // language.
                bool bDifferentLanguages_ = serverLanguage_ != localLanguage_;
                if (bDifferentLanguages_)
                    RWServerPlayerPrefs.SetString(RWServerPlayerPrefs.Type.language, localLanguage_.ToString());

                _language = localLanguage_;
            }
            else
                _language = serverLanguage_;

            // Runs for both branches above, loading the pack and refreshing texts for the chosen
            // language.
            SetlanguageAtLogin(_language);
        }

        else if (RWPlayerPrefs.Contains(RWPlayerPrefs.Type.language)) // The server doesn't have the language value, meaning we are here for the first time, using a new user. 
        {
            // No server value: the local choice is pushed to the server and _language is set, but
            // no pack is loaded and no text is refreshed here.
            string localLanguageStr_ = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.language);
            LanguageType actualLanguage_ = RWUtils.GetAsEnum(localLanguageStr_, "1167", LanguageType.EN);

            RWServerPlayerPrefs.SetString(RWServerPlayerPrefs.Type.language, actualLanguage_.ToString()); // After this SetString the language will already be set, so we don't need to call SaveStorageData twice. 
            _language = actualLanguage_;
        }
    }



    /// <summary>
    /// Applies the user data payload to RWPlayer.Me and CurrentData. If playerData is null it
    /// returns after the collections have been applied, so player prefs, BFirstUserDataLoaded and
    /// the analytics counts are skipped.
    /// </summary>
    static void LoadUserData(GSData scriptData_)
    {
        if (RWUtils.IsNull(scriptData_, "1338 scriptData")) return;

        GSData playerData = scriptData_.GetGSData("playerData");
        RWPlayer.Me.InitiateFromPlayerData(playerData);

        RWUtils.Do(scriptData_.GetIntList("cards"), x => CurrentData.CardsIDs = x);
        RWUtils.Do(scriptData_.GetStringList("userCardBacks"), x => CurrentData.CardBacks = RWUtils.GetAsEnums<CardBack.Type>(x, "1183", CardBack.Type.None));
        RWUtils.Do(scriptData_.GetStringList("userAvailableDiscounts"), x => CurrentData.AvailableDiscounts = RWUtils.GetAsEnums<VirtualGood.Type>(x, string.Empty, VirtualGood.Type.chest1));
        RWUtils.Do(scriptData_.GetGSDataList("rewardsDetails"), (x) => GetDataRewardDetails.ParseList(x));

        // "stage7" becomes 7; entries with nothing after stage, or with a number that fails to
        // parse, are dropped.
        List<string> availableAdventureRewards = scriptData_.GetStringList("availableAdventureRewardsByStages");
        if (availableAdventureRewards != null && availableAdventureRewards.Count > 0)
        {
            List<int> parsedRewards = new List<int>();
            foreach (string str in availableAdventureRewards)
            {
                string[] splittedStr = RWUtils.Split(str, "stage");
                if (!RWUtils.IsIndexValid(splittedStr, 1, "1", false)) continue;

                int iReward = RWJsonUtil.ToInt(splittedStr[1], -1);
                if (iReward != -1)
                    parsedRewards.Add(iReward);
            }

            // Assigned only when the server list is non-empty, so an empty list keeps the previous
            // value.
            RWPlayer.Me.AvailableAdventureRewardsByStages = parsedRewards;
        }

        GSData journeyQuestStatus = scriptData_.GetGSData("journeyQuestsStatus");
        if (RWUtils.IsValid(journeyQuestStatus, "journeyQuestsStatus"))
            JourneyQuest.MarkCompletedQuests(journeyQuestStatus);

        // Mark all journey rewardBundles as collectable
        GSData collectableGSData = scriptData_.GetGSData("availableJourneyRewards");
        // The payload maps quest type to reward names. Each pair marks the matching JourneyQuest
        // built at login as collectable; flags are only set here, never cleared.
        if(RWUtils.IsValid(collectableGSData, "availableJourneyRewards"))
        {
            foreach (string sKey in collectableGSData.BaseData.Keys)
            {
                /*
                    sKey is quest type.
                */

                JourneyQuest.Type type_ = RWUtils.GetAsEnum(sKey, "1314", JourneyQuest.Type.None);
                GSData typeData = collectableGSData.GetGSData(sKey);

                // In debugging mode an empty label is passed to the null check.
                if (RWUtils.IsNull(typeData, ZalteNia.GameManager.BDebuggingMode ? string.Empty : "1316 iKey " + sKey)) continue;

                foreach (string yKey_ in typeData.BaseData.Keys)
                {
                    /*
                        yKey is RewardBundle name.
                    */

                    JourneyQuest quest = JourneyQuest.All.Find(x => x.type == type_ && x.name == yKey_);
                    if (RWUtils.IsNull(quest, "1321 type " + type_ + " yKey " + yKey_)) continue;

                    quest.IsCollectable = true;
                }
            }
        }

        // Entries lacking from or to are skipped. Others add or overwrite, and existing
        // UpgradedCards entries absent from the payload stay.
        List<GSData> upgradedCards_GsDataList = scriptData_.GetGSDataList("upgradedCards");
        if (upgradedCards_GsDataList != null && upgradedCards_GsDataList.Count > 0)
        {
            foreach (GSData gsData in upgradedCards_GsDataList)
            {
                int? from_ = gsData.GetInt("from");
                int? to_ = gsData.GetInt("to");
                if (RWUtils.IsNull(from_, "1387 from_")) continue;
                if (RWUtils.IsNull(to_, "1388 to_")) continue;
                CurrentData.UpgradedCards[from_.Value] = to_.Value;
            }
        }



        GSData deckContentParams = scriptData_.GetGSData("deckContentParams");
        RWUtils.Do(deckContentParams, (x) =>
        {
            // With limits off, maximums become int.MaxValue and minimums 0; with limits on, a
            // missing value becomes -1.
            Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT = RWUtils.ToBool(x.GetBoolean("SHOULD_LIMIT"));

            Constants.DECKBUILDER.DECK_CONTENT.MAX_UNITS = !Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT ? int.MaxValue : RWUtils.ToInt(x.GetInt("MAX_UNITS"), string.Empty, -1);
            Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS = !Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT ? int.MaxValue : RWUtils.ToInt(x.GetInt("MAX_SPELLS"), string.Empty, -1);
            Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS = !Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT ? int.MaxValue : RWUtils.ToInt(x.GetInt("MAX_MYTHICALS"), string.Empty, -1);
            Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES = !Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT ? int.MaxValue : RWUtils.ToInt(x.GetInt("MAX_UNIQUES"), string.Empty, -1);

            Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS = !Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT ? 0 : RWUtils.ToInt(x.GetInt("MIN_UNITS"), string.Empty, -1);
            Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS = !Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT ? 0 : RWUtils.ToInt(x.GetInt("MIN_SPELLS"), string.Empty, -1);
        });

        // Acts are added to UnlockedCampaignActs; the existing contents are not cleared first.
        List<GSData> campaignActs = scriptData_.GetGSDataList("campaignActs");
        if (campaignActs != null && campaignActs.Count > 0)
        {
            foreach (GSData gsData in campaignActs)
            {
                int? actNumber = gsData.GetInt("act");
                if (RWUtils.IsValid(actNumber, "1516", LogType.Error))
                    CurrentData.UnlockedCampaignActs.Add(actNumber.Value);
            }
        }

        // Heroes replace the list, and each hero id is also added to the card ids. This runs after
        // the cards list is set, so heroes are included in the card counts sent below.
        List<int> heroes_AsIntList = scriptData_.GetIntList("heroes");
        if (heroes_AsIntList != null)
        {
            CurrentData.Heroes = heroes_AsIntList;
            if (CurrentData.Heroes != null)
            {
                for (int i = 0; i < CurrentData.Heroes.Count; i++)
                {
                    CurrentData.AddCardIDLocally(CurrentData.Heroes[i]);
                }
            }
        }

        List<GSData> Decks_AsGsDataList = scriptData_.GetGSDataList("decks");
        if (Decks_AsGsDataList != null)
        {
            for (int i = 0; i < Decks_AsGsDataList.Count; i++)
            {
                if (RWUtils.IsIndexValid(Decks_AsGsDataList, i, "1392a") && RWUtils.IsValid(Decks_AsGsDataList[i], "1932b"))
                {
                    // A missing raceCode gives race value 1 and a missing heroId gives 4.
                    Deck deck = new Deck
                    {
                        ID = Decks_AsGsDataList[i].GetString("deckId"),
                        Name = Decks_AsGsDataList[i].GetString("deckName"),
                        Race = (Card.Race)(RWUtils.IsValid(Decks_AsGsDataList[i].GetInt("raceCode"), "1396") ? Decks_AsGsDataList[i].GetInt("raceCode").Value : 1),
                        HeroID = RWUtils.IsValid(Decks_AsGsDataList[i].GetInt("heroId"), "1397") ? Decks_AsGsDataList[i].GetInt("heroId").Value : 4,
                        CardsIDs = Decks_AsGsDataList[i].GetIntList("cards")
                    };

                    // A local deck with the same ID is removed first, so the server copy replaces
                    // it while other local decks stay.
                    for (int j = 0; j < CurrentData.Decks.Count; j++) // repeating the logic that we did with every card from the server
                    {
                        if (CurrentData.Decks[j].ID == deck.ID)
                        {
                            CurrentData.Decks.RemoveAt(j);
                            break;
                        }
                    }

                    CurrentData.Decks.Add(deck);
                }
            }
        }

        if (RWUtils.IsNull(playerData, "1419 playerData_")) return;

        // Prefs are loaded only when playerData carries them.
        GSData playerPrefs = playerData.GetGSData("playerPrefs");
        if(playerPrefs != null) LoadPlayerPrefs(playerPrefs);

        BFirstUserDataLoaded = true;

        // Counted on a copy before duplicates are removed: ids [3,3,5] send 3 total and 2 unique.
        List<int> trulyUniqueCards = RWUtils.GetCopy(CurrentData.CardsIDs);
        ZalteNiaAnalytics.OneTimeEvents.SendTotalCardsAmount(trulyUniqueCards.Count);

        RWUtils.CleanDuplicates(trulyUniqueCards);
        ZalteNiaAnalytics.OneTimeEvents.SendUniqueCardsAmount(trulyUniqueCards.Count);

        ZalteNiaAnalytics.OneTimeEvents.SendCardBacksAmount(CurrentData.CardBacks.Count);
    }

    /// <summary>
    /// Set once LoadUserData gets past the playerData check; nothing in this class resets it.
    /// </summary>
    public static bool BFirstUserDataLoaded = false;

    /// <summary>
    /// Builds an Achievement from each entry, with empty strings and 0 for missing values and Gold,
    /// None or quest for enum names that do not parse. A null list gives an empty list.
    /// </summary>
    public static List<Achievement> ParseAchievements(List<GSData> achievementsData)
    {
        List<Achievement> crApros = new List<Achievement>();

        if (RWUtils.IsNull(achievementsData, "1")) return crApros;

        foreach (GSData achievemntData in achievementsData)
        {
            Achievement newAchievement = new Achievement(
                achievemntData.GetString("shortCode") == null ? string.Empty : achievemntData.GetString("shortCode"),
                achievemntData.GetInt("goal") == null ? 0 : achievemntData.GetInt("goal"),
                RWUtils.GetAsEnum(achievemntData.GetString("prizeType"), "1318", Achievement.PrizeType.Gold),
                achievemntData.GetInt("prize") == null ? 0 : achievemntData.GetInt("prize"),
                achievemntData.GetString("prizeDescription") == null ? string.Empty : achievemntData.GetString("prizeDescription"),
                achievemntData.GetString("achievementType") == null ? string.Empty : achievemntData.GetString("achievementType"),
                RWUtils.GetAsEnum(achievemntData.GetString("race"), string.Empty, Card.Race.None),
                achievemntData.GetString("message") == null ? string.Empty : achievemntData.GetString("message"),
                RWUtils.GetAsEnum(achievemntData.GetString("kind"), "1324", Constants.AchievementKind.quest),
                achievemntData.GetString("title") == null ? string.Empty : achievemntData.GetString("title"),
                achievemntData.GetString("description") == null ? string.Empty : achievemntData.GetString("description"),
                achievemntData.GetString("playerId") == null ? string.Empty : achievemntData.GetString("playerId"),
                achievemntData.GetString("userName") == null ? string.Empty : achievemntData.GetString("userName"),
                (Constants.AchievementStatus)RWUtils.ToLong(achievemntData.GetNumber("status")),
                achievemntData.GetInt("counter") == null ? 0 : achievemntData.GetInt("counter"),
                achievemntData.GetNumber("lastStartedDate") == null ? 0 : achievemntData.GetNumber("lastStartedDate"),
                achievemntData.GetNumber("lastFinishedDate") == null ? 0 : achievemntData.GetNumber("lastFinishedDate"),
                achievemntData.GetInt("finishedCount") == null ? 0 : achievemntData.GetInt("finishedCount"));

            crApros.Add(newAchievement);
        }

        return crApros;
    }

    /// <summary>
    /// A null list gives an empty list; every entry goes to the RegularQuest constructor
    /// unfiltered.
    /// </summary>
    public static List<RegularQuest> ParseQuests(List<GSData> questsData)
    {
        List<RegularQuest> crApros = new List<RegularQuest>();

        if (RWUtils.IsNull(questsData, "1")) return crApros;

        foreach (GSData questData in questsData)
        {
            RegularQuest newQuest = new RegularQuest(questData);
            crApros.Add(newQuest);
        }

        return crApros;
    }

    /// <summary>
    /// Converts integer rarity lists into TransmuteRecipe entries; fusionRarity keeps its default
    /// when missing.
    /// </summary>
    static List<TransmuteRecipe> parseFusionParams(List<GSData> pustionParamsData)
    {
        List<TransmuteRecipe> fusionParams = new List<TransmuteRecipe>();

        if (pustionParamsData != null)
        {
            foreach (GSData data in pustionParamsData)
            {
                TransmuteRecipe transmuteData = new TransmuteRecipe();

                List<int> transmuteRarity = data.GetIntList("transmuteRarity");
                foreach (int trans in transmuteRarity)
                {
                    transmuteData.transmuteRarity.Add((Card.Rarity)trans);
                }

                int? fusionRarity = data.GetInt("fusionRarity");
                if (fusionRarity != null)
                {
                    transmuteData.fusionRarity = (Card.Rarity)fusionRarity.Value;
                }

                fusionParams.Add(transmuteData);
            }
        }

        return fusionParams;
    }    

    /// <summary>
    /// Removes local decks whose ID is in deckIds, walking backwards so RemoveAt does not skip the
    /// next deck, then tells the server. Being an iterator, it does nothing until enumerated or
    /// started as a coroutine.
    /// </summary>
    public static IEnumerator RemoveDeck(MonoBehaviour this_, List<string> deckIds)
    {
        for (int i = CurrentData.Decks.Count - 1; i >= 0; i--)
        {
            for (int j = 0; j < deckIds.Count; j++)
            {
                if (deckIds[j] == CurrentData.Decks[i].ID)
                {
                    CurrentData.Decks.RemoveAt(i);
                    break;
                }
            }
        }
        RWGSPlayerDataManager.RemoveDecks(deckIds);
        yield break;
    }

    /// <summary>
    /// Matches by ID. An existing deck's fields are overwritten in place; otherwise a new Deck with
    /// the same fields is added. The server is updated in both cases.
    /// </summary>
    public static void AddDeck(Deck deck_)
    {
        bool found = false;

        foreach (Deck d in CurrentData.Decks)
        {
            if (deck_.ID == d.ID)
            {
                // Override if found
                d.Name = deck_.Name;
                d.Race = deck_.Race;
                d.HeroID = deck_.HeroID;
                d.CardsIDs = deck_.CardsIDs;

                found = true;
                break;
            }
        }

        if (!found)
        {
            Deck d = new Deck();
            d.ID = deck_.ID;
            d.Name = deck_.Name;
            d.Race = deck_.Race;
            d.HeroID = deck_.HeroID;
            d.CardsIDs = deck_.CardsIDs;

            CurrentData.Decks.Add(d);
        }

        RWGSPlayerDataManager.AddDeck(deck_.ID, deck_.Name, (int)deck_.Race, deck_.HeroID, deck_.CardsIDs);
    }

    /// <summary>
    /// LastUsedDeckId changes only after the server confirms, using the id from the callback.
    /// </summary>
    public static void SetLastUsedDeck(string lastUsedDeckId, Action<string> onSuccess_ = null, Action onFailed_ = null)
    {
        Action<string> onSuccessWrapper_ = (string lastUsedDeckId_) =>     
        {
            RWPlayer.Me.LastUsedDeckId  = lastUsedDeckId_;
            RWUtils.Run(onSuccess_, lastUsedDeckId_);
        };

        ZalteNiaSparksManager.SetLastUsedDeck(lastUsedDeckId, onSuccessWrapper_, onFailed_);
    }

    /// <summary>
    /// Never lowers the status: when the current value is already equal or higher, it only runs
    /// onFinish_.
    /// </summary>
    public static void UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus newStatus_, Action onFinish_ = null)
    {
        if (OnBoardingStatus >= newStatus_)
        {
            RWUtils.Run(onFinish_);
            return;
        }
        UpdateUserOnBoardingStatus(newStatus_, onFinish_);
    }

    /// <summary>
    /// Set when the first singleplayer game finishes. The next UpdateQuestsAndAchievements call
    /// clears it and republishes every current regular quest as updated.
    /// </summary>
    public static bool _bShouldUpdateQuestsForFinishedFirstSingleplayerGame = false; 

    /// <summary>
    /// Sets the status locally, sends analytics (plus a completion event for FinishedTutorial),
    /// then updates the server, which receives onFinish_.
    /// </summary>
    public static void UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus newStatus_, Action onFinish_ = null)
    {
        if (RWDebug.IsDebug) RWDebug.Log("UpdateUserOnBoardingStatus " + newStatus_);

        if (newStatus_ == Constants.UserOnBoardingStatus.FinishedFirstSingleplayerGame)
            _bShouldUpdateQuestsForFinishedFirstSingleplayerGame = true;

        OnBoardingStatus = newStatus_;
        if (newStatus_ == Constants.UserOnBoardingStatus.FinishedTutorial)
            ZalteNiaAnalytics.FredBear.CompletedTutorial();

        ZalteNiaAnalytics.OneTimeEvents.SendOnBoardingStatus(newStatus_);

        RWGSPlayerDataManager.UpdateUserOnBoardingStatus(newStatus_, onFinish_: onFinish_);
    }

    public static void UpdatePlayerStatus(Constants.PLAYERSTATUS newStatus_)
    {
        UpdatePlayerStatus(newStatus_, () => { });
    }

    public static void UpdatePlayerStatus(Constants.PLAYERSTATUS newStatus_, Action onFinish_)
    {
        UpdatePlayerStatus(newStatus_, (bool x) => RWUtils.Run(onFinish_));
    }

    /// <summary>
    /// Reports false and does nothing else until the login data is initiated. Otherwise it sets the
    /// local status and tells friends with "updateStatus:" plus the number, e.g. "updateStatus:1"
    /// for value 1. It then sends the number to the server with onFinish_, logs analytics, and
    /// updates the friend list text if the menu is open.
    /// </summary>
    public static void UpdatePlayerStatus(Constants.PLAYERSTATUS newStatus_, Action<bool> onFinish_)
    {
        if (!UserDataPackageExtentions.IsInitiated(CurrentData, string.Empty))
        {
            RWUtils.Run(onFinish_, false);
            return;
        }

        RWPlayer.Me.playerStatus = newStatus_;

        string message = RWFriendsManager.TeamChatMessageStatus.updateStatus.ToString();

        RWFriendsManager.SendFriendsTeamMessage(message + ":" + ((int)newStatus_).ToString());

        RWGSPlayerDataManager.PlayerStatus.Update((int)newStatus_, onFinish_);

        ZalteNiaAnalytics.OneTimeEvents.SendPlayerStatus(newStatus_);

        if (FriendListMenu.Instance != null)
            FriendListMenu.SetStatusText(TextManager.getStatusText(newStatus_));
    }

    public static void UpdateOneTimeAchievement(string achievementName, Action<GSTypedResponse> onFinish_)
    {
        // Combined after the caller's delegate, so the caller's handler runs first and then the
        // returned updates are merged with the quest list modified.
        onFinish_ += (response) => UpdateQuestsAndAchievements(response.ScriptData, true);

        ZalteNiaSparksManager.UpdateOneTimeAchievement(achievementName, onFinish_);
    }

    public static void UpdateOnBoardiengAchievemnt(Constants.UserOnBoardingQuests quest_, Action<GSTypedResponse> onFinish_)
    {
        UpdateOneTimeAchievement(quest_.ToString(), onFinish_);
    }

    /// <summary>
    /// Writes the same match type to both the lasting field and the current-session field.
    /// </summary>
    public static void SetMatchType(Constants.MatchType matchType_)
    {
        RWPlayer.Me.LastMatchType = matchType_;
        RWPlayer.Me.LastMatchTypeForCurrentSessionOnly = matchType_;
    }

    /// <summary>
    /// Flattens both maps into one string-keyed dictionary; a string entry overwrites a numeric one
    /// with the same key. After reporting, user data is refetched whether or not the report
    /// succeeded, and onFinish_ runs when that refetch ends.
    /// </summary>
    public static void ReportMatchResult(Dictionary<Constants.MatchDataKeys, double> matchData, Dictionary<Constants.MatchDataKeys, string> matchDataStrings, ZalteNiaAnalytics.MatchOutCome outCome_, Action onFinish_)
    {
        Dictionary<string, object> matchDataForReport_ = new Dictionary<string, object>();

        foreach (KeyValuePair<Constants.MatchDataKeys, double> kvp in matchData)
        {
            matchDataForReport_[kvp.Key.ToString()] = kvp.Value;
        }

        foreach (KeyValuePair<Constants.MatchDataKeys, string> kvp in matchDataStrings)
        {
            matchDataForReport_[kvp.Key.ToString()] = kvp.Value;
        }

        Action<bool, GSData> onSuccess = (bSuccess_, lData_) =>
        {
            if (bSuccess_)
                OnReportMatchResultFinished(lData_);

            GetUserData(onFinish_);
        };

        ZalteNia.RWMatchManager.ReportMatchResult(matchDataForReport_, onFinish_: onSuccess, outCome_: outCome_);
    }

    static void OnReportMatchResultFinished(GSData data_)
    {
        if (RWUtils.IsNull(data_, "1")) return;
    }

    /// <summary>
    /// Quest updates that match an existing quest by ShortCode are buffered; quests the player does
    /// not already have are ignored. When bModifyRegularQuestsList_ is true, matching quests are
    /// replaced in the list, or removed when inactive. Matching achievements are always replaced
    /// and buffered.
    /// </summary>
    public static void UpdateQuestsAndAchievements(GSData scriptData_, bool bModifyRegularQuestsList_)
    {
        if (RWUtils.IsNull(scriptData_, "2181")) return;

        if (scriptData_.ContainsKey("updatedQuests"))
        {
            List<GSData> upQu = scriptData_.GetGSDataList("updatedQuests");

            List<RegularQuest> upQuQu = ParseQuests(upQu);
            // Walks backwards so RemoveAt(i) leaves the remaining lower indices valid.
            for (int i = RWPlayer.Me.RegularQuests.Count - 1; i >= 0; i--)
            {
                RegularQuest oldQuest = RWPlayer.Me.RegularQuests[i];

                for (int j = 0; j < upQuQu.Count; j++)
                {
                    RegularQuest upQuest = upQuQu[j];

                    if (RWUtils.IsNull(upQuest, "2199")) continue;
                    if (upQuest.ShortCode == oldQuest.ShortCode)
                    {
                        CurrentData.UpdatedRegularQuests[upQuest.ShortCode] = upQuest;
                        if (bModifyRegularQuestsList_)
                        {
                            // An inactive update leaves the visible list but stays in the buffer,
                            // where PullCompletedQuests finds it.
                            if (upQuest.Status == Constants.QuestStatus.inactive)
                            {
                                RWPlayer.Me.RegularQuests.RemoveAt(i);
                                break;
                            }

                            RWPlayer.Me.RegularQuests[i] = upQuest;
                            break;
                        }
                    }
                }
            }
        }
        if (scriptData_.ContainsKey("updatedAchievements"))
        {
            List<GSData> upAc = scriptData_.GetGSDataList("updatedAchievements");

            List<Achievement> upAcAc = ParseAchievements(upAc);
            // Achievements are replaced in place; none are removed.
            for (int i = 0; i < RWPlayer.Me.Achievements.Count; i++)
            {
                Achievement oldAch = RWPlayer.Me.Achievements[i];

                for (int j = 0; j < upAcAc.Count; j++)
                {
                    if (upAcAc[j].shortCode == oldAch.shortCode)
                    {
                        CurrentData.UpdatedAchievements[upAcAc[j].shortCode] = upAcAc[j];
                        RWPlayer.Me.Achievements[i] = upAcAc[j];
                    }
                }
            }
        }

        if (_bShouldUpdateQuestsForFinishedFirstSingleplayerGame)
        {
            _bShouldUpdateQuestsForFinishedFirstSingleplayerGame = false;
            // The buffer is rebuilt from the full quest list, replacing updates gathered above.
            CurrentData.UpdatedRegularQuests.Clear();

            foreach (RegularQuest quest in RWPlayer.Me.RegularQuests)
            {
                CurrentData.UpdatedRegularQuests[quest.ShortCode] = quest;
            }
        }
    }

    public static void AnalyticsRequest(string key, string sData, bool start, bool end)
    {
        ZalteNiaSparksManager.AnalyticsRequest(key, sData, start, end);
    }

    /// <summary>
    /// Drains only the inactive quests from the buffer and returns them; other buffered updates
    /// stay for the next pull.
    /// </summary>
    public static List<RegularQuest> PullCompletedQuests()
    {
        System.Predicate<RegularQuest> predicate = ((RegularQuest x) => x.Status == Constants.QuestStatus.inactive);

        List<RegularQuest> completedQuests = RWUtils.FindAllValues<string, RegularQuest>(CurrentData.UpdatedRegularQuests, predicate);

        if (completedQuests == null) return null;

        foreach (RegularQuest quest in completedQuests)
        {
            CurrentData.UpdatedRegularQuests.Remove(quest.ShortCode);
        }

        return completedQuests;
    }

    /// <summary>
    /// This function also gives rewardBundle to users!
    /// </summary>
    public static List<RegularQuest> PullUpdatedQuestsAndGivePrizeToUserLocallyIfNeeded()
    {
        // Collects buffered quests that pass the extra filter, then clears the whole buffer,
        // including those filtered out. Prizes are granted locally only while onboarding is
        // unfinished; the result is sorted by last start date.
        List<RegularQuest> updatedQuests = new List<RegularQuest>();

        foreach (RegularQuest q in CurrentData.UpdatedRegularQuests.Values)
        { 
            if (RWUtils.IsNull(q, "1")) continue;

            if (!q.GetBShouldPassExtraFilter()) continue;

            updatedQuests.Add(q);
        }

        CurrentData.UpdatedRegularQuests.Clear();

        if(!RWPlayer.Me.BFinishedOnBoarding)
            foreach (RegularQuest q in updatedQuests)
            {
                if (RWUtils.IsNull(q, "2")) continue;

                q.GivePrizeToUserLocally();
            }

        updatedQuests.Sort(RegularQuest.CompareQuestByLastStartedDate);

        return updatedQuests;
    }

    /// <summary>
    /// Returns every buffered achievement update and empties the buffer, so a second call returns
    /// only updates that arrived since.
    /// </summary>
    public static List<Achievement> PullCompletedAchievements()
    {
        List<Achievement> completedAchievements = RWUtils.ToList(CurrentData.UpdatedAchievements);

        CurrentData.UpdatedAchievements.Clear();

        return completedAchievements;
    }

    /// <summary>
    /// Forwards to the server manager; no local card state changes here.
    /// </summary>
    public static void SetCardAsNoLongerNew(int cardid)
    {
        ZalteNiaSparksManager.SetCardAsNoLongerNew(cardid);
    }
}
