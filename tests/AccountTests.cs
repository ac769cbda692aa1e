using System.Linq;
using GameSparks.Core;
using UnityEngine;
using Xunit;

/// <summary>
/// Boot, log in, platform log-ins, accounts, password reset,
/// language, main-menu navigation, settings and log-out, help, the start's telemetry; with the rules they rest on.
/// (The asset bundles are AssetBundlesTests'.)
/// </summary>
public class AccountTests
{
    #region Helpers
    /// <summary>Boots (a development build when bDevelopment) and runs until the Login scene, past the language
    /// menu that its first visit forces.</summary>
    private static void ToLogin(bool bDevelopment = false)
    {
        TestHost.Boot(bDevelopment);
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        // The one-second run gives the Login scene time to open its language menu, so the
        // IsVisible check below sees a menu shown in the first frames.
        TestHost.Run(1f);
        if (ChooseLanguageMenu.IsVisible)
        {
            // English is chosen because the tests compare against English message texts.
            TestHost.Click("EN");
            TestHost.RunUntil(() => !ChooseLanguageMenu.IsVisible, 15f, "the language menu to close");
        }
    }

    /// <summary>Quits and starts the program again on this machine: the player's prefs and the server's accounts
    /// stay, the objects and the server session go, and the new process checks the game's status anew.</summary>
    private static void Restart()
    {
        Engine.Reset();
        GSServerStandIn.Instance.EndSession();
        // Set back to Waiting so the new boot waits for a fresh status check instead of finding
        // the AllGood left by the previous run.
        ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult = ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Waiting;
        Program.Boot();
        // One frame starts the rebooted program; callers then run until the scene they expect.
        TestHost.Frame();
    }

    /// <summary>
    /// Every account gets the password "secret", which tests type later, and an e-mail made from
    /// the name, which the reset test types back. Unless bOnboarded is false, onboardingStatus is
    /// set to DeckBuilder_DoneCreatingDeck, which makes a log-in open the main menu instead of the
    /// tutorial.
    /// </summary>
    private static void MakeAccount(string userName, bool bOnboarded = true)
    {
        GSServerStandIn.Instance.CreateAccount(userName, "secret", userName + "@example.org");
        if (bOnboarded)
        {
            GSServerStandIn.Instance.FindPlayerByNameOrEmail(userName).SetLong("onboardingStatus", (long)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        }
    }

    /// <summary>The text of the progress bar (the pop-up of log-in, registration and reset results).</summary>
    private static string ProgressText()
    {
        ProgressBar bar = ProgressBar.Instance;
        // Gives null while no progress bar exists; passing true also searches inactive children,
        // so the text is read even when its object is hidden.
        return bar == null ? null : bar.GetComponentInChildren<TMPro.TextMeshPro>(true).text;
    }

    private static void LogInTyped(string userName, string password)
    {
        // Empty strings are typed as given, which the empty-field test relies on.
        TestHost.Type("EmailInputField", userName);
        TestHost.Type("PasswordInputField", password);
        TestHost.Click("LogInButton");
    }

    /// <summary>Fills the create-account form that SignUpButton opens and sends it.</summary>
    private static void Register(string userName, string email, string password)
    {
        TestHost.Click("SignUpButton");
        // Waits for both the menu and its button, because typing before the form exists would find
        // no fields.
        TestHost.RunUntil(() => CreateAccountMenu.IsValid && TestHost.Find("CreateButton") != null, 10f, "the create-account form");
        TestHost.Type("UserName", userName);
        TestHost.Type("Email", email);
        TestHost.Type("Password", password);
        // The same password goes into both fields, so the match between them holds.
        TestHost.Type("RepeatPassword", password);
        TestHost.Run(0.5f);
        TestHost.Click("TermsOfUseCheckBox");
        TestHost.Click("CreateButton");
    }
    #endregion

    #region Boot, register and log in
    [Fact]
    public void Boot_RegisterWithTheFormAndLogIn_ReachesTheFirstSceneOfANewPlayer()
    {
        TestHost.Boot();
        // ServerSwitcher is looked up right after Boot, before the Login scene is reached.
        Assert.NotNull(TestHost.Find("ServerSwitcher"));
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        Assert.Equal(ZalteNiaSparksCallbacksManager.GameStatusCheckResult.AllGood, ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult);

        // The first visit of the Login scene makes the player choose a language.
        TestHost.RunUntil(() => ChooseLanguageMenu.IsVisible, 5f, "the language menu");
        TestHost.Click("EN");
        TestHost.RunUntil(() => !ChooseLanguageMenu.IsVisible, 15f, "the language menu to close");
        Assert.Equal("EN", RWPlayerPrefs.GetString(RWPlayerPrefs.Type.language));

        Register("newbie", "newbie@example.org", "secret1");
        TestHost.RunUntil(() => ProgressText() == "Please check your Email for a validation link.", 15f, "the validation message");
        Assert.Equal("newbie@example.org", GSServerStandIn.Instance.FindPlayerByNameOrEmail("newbie").GetString("email"));
        // After registration the new name has been put into the login field.
        Assert.Equal("newbie", EmailInputField.Value);

        // The pause lets the registration result settle before the log-in is typed.
        TestHost.Run(3f);
        LogInTyped("newbie", "secret1");
        TestHost.RunUntil(() => TestHost.ActiveScene() != "Login", 60f, "the scene after login");
        // A new player's onboarding status is 0, at or below SkippedTutorial: the tutorial comes before the main menu.
        Assert.Equal(Constants.GetTutorialSceneName(), TestHost.ActiveScene());
        Assert.Equal("newbie", RWPlayer.Me.UserName);
    }

    /// <summary>
    /// Each row breaks exactly one field while the others are valid: a two-letter name, an e-mail
    /// without an at sign, a five-letter password, and a repeated password that differs.
    /// </summary>
    [Theory]
    [InlineData("ab", "fresh@example.org", "secret1", "secret1")]
    [InlineData("fresh", "fresh.example.org", "secret1", "secret1")]
    [InlineData("fresh", "fresh@example.org", "short", "short")]
    [InlineData("fresh", "fresh@example.org", "secret1", "secret2")]
    public void CreateAccountForm_WrongField_IsNotSent(string userName, string email, string password, string repeated)
    {
        ToLogin();
        TestHost.Click("SignUpButton");
        TestHost.RunUntil(() => CreateAccountMenu.IsValid && TestHost.Find("CreateButton") != null, 10f, "the create-account form");
        TestHost.Type("UserName", userName);
        TestHost.Type("Email", email);
        TestHost.Type("Password", password);
        TestHost.Type("RepeatPassword", repeated);
        TestHost.Run(0.5f);
        TestHost.Click("TermsOfUseCheckBox");
        UICamera.Click(TestHost.Find("CreateButton"));
        TestHost.Run(2f);
        // Both names are checked because one row uses "ab"; the menu still being valid shows the
        // form stayed open.
        Assert.Null(GSServerStandIn.Instance.FindPlayerByNameOrEmail("fresh"));
        Assert.Null(GSServerStandIn.Instance.FindPlayerByNameOrEmail("ab"));
        Assert.True(CreateAccountMenu.IsValid);
    }
    #endregion

    #region Boot and telemetry
    [Fact]
    public void Boot_ChecksTheGameStatusLoadsEnglishAndReportsTheStartToTheServer()
    {
        ToLogin();
        Assert.Equal(ZalteNiaSparksCallbacksManager.GameStatusCheckResult.AllGood, ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult);
        Assert.Equal(UserProfile.LanguageType.EN, UserProfile.CurrentLanguage);
        Assert.True(LoginManager.IsValid);
        Assert.Contains(GSServerStandIn.Instance.ReceivedLogs, x => x.Contains("enteredLogoIntroScene"));
    }

    /// <summary>
    /// The first row requires PC version 9.9.99, which the test expects the build to fall short of,
    /// and so VersionNotUpToDate; the second sets underMaintenance to true, and so
    /// GameUnderMaintenance.
    /// </summary>
    [Theory]
    [InlineData("{\"versions\": {\"PC\": \"9.9.99\"}, \"underMaintenance\": false}", "VersionNotUpToDate")]
    [InlineData("{\"versions\": {\"PC\": \"0.7.04\"}, \"underMaintenance\": true}", "GameUnderMaintenance")]
    public void Boot_OldVersionOrMaintenance_StopsAtTheIntroWithItsMessage(string gameStatus, string message)
    {
        string original = GSServerStandIn.DataFolder;
        // Every file of the server's data folder is copied into a fresh temporary folder and
        // gameStatus.json is then overwritten there, so the shared folder is never changed.
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cardgame-tests", System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(folder);
        foreach (string file in System.IO.Directory.GetFiles(original))
        {
            System.IO.File.Copy(file, System.IO.Path.Combine(folder, System.IO.Path.GetFileName(file)));
        }
        System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "gameStatus.json"), gameStatus);
        try
        {
            GSServerStandIn.DataFolder = folder;
            // Reset before Boot so the new status is really checked rather than an earlier result
            // reused.
            ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult = ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Waiting;
            TestHost.Boot();
            TestHost.RunUntil(() => TestHost.Find(message) != null, 30f, message);
            // The extra five seconds show that the intro does not go on to Login once the message
            // is shown.
            TestHost.Run(5f);
            Assert.Equal("LogoIntro", TestHost.ActiveScene());
        }
        finally
        {
            GSServerStandIn.DataFolder = original;
            GSServerStandIn.Restart();
            ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult = ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Waiting;
        }
    }
    #endregion

    #region Create an account (rules)
    /// <summary>
    /// MakeAccount("tester") makes the first two rows collide on name and on e-mail respectively;
    /// the third row's e-mail has no at sign.
    /// </summary>
    [Theory]
    [InlineData("tester", "fresh@example.org", "Username already exists!")]
    [InlineData("fresh", "tester@example.org", "Email already exists!")]
    [InlineData("fresh", "fresh.example.org", "Email is invalid.")]
    public void CreateAccount_TakenNameOrEmailOrInvalidEmail_IsRefusedWithItsMessage(string userName, string email, string message)
    {
        ToLogin();
        MakeAccount("tester");
        // UserProfile.CreateAccount is called directly with RegistrationInfo.Current set, without
        // the form, so the refusal appears in the progress bar.
        RegistrationInfo.Current = new RegistrationInfo { UserName = userName, EMail = email, Password = "secret1" };
        UserProfile.CreateAccount(RegistrationInfo.Current);
        TestHost.RunUntil(() => ProgressText() == message, 10f, message);
        Assert.Null(GSServerStandIn.Instance.FindPlayerByNameOrEmail("fresh"));
    }

    [Fact]
    public void CreateAccountFromMobileSettings_LoggedIn_NamesTheAccountOnTheServer()
    {
        // Starts logged in as guest; registering from the mobile settings must then rename that
        // same server player, found by id, instead of creating another.
        string id = TestHost.LogIn("guest", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        UserProfile.RegisterAccountFromSettingsMobile(new RegistrationInfo { UserName = "named", EMail = "named@example.org", Password = "secret2" });
        TestHost.RunUntil(() => ProgressText() == "Please check your Email for a validation link.", 10f, "the validation message");
        Assert.Equal("named", GSServerStandIn.Instance.Player(id).UserName);
        Assert.Equal("named@example.org", GSServerStandIn.Instance.Player(id).GetString("email"));
    }
    #endregion

    #region Log in
    [Fact]
    public void LogIn_TypedNameAndPassword_FillsThePlayerAndOpensTheMainMenu()
    {
        TestHost.LogIn("veteran", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        Assert.Equal(Constants.GetMainMenuSceneName(), TestHost.ActiveScene());
        Assert.True(GS.Authenticated);
        Assert.Equal("veteran", RWPlayer.Me.UserName);
        // A non-empty CardsParamsCollection shows that card data was loaded during the log-in.
        Assert.NotEmpty(Card.CardsParamsCollection);
    }

    /// <summary>
    /// Both rows expect the same message, so a wrong password and an unknown name cannot be told
    /// apart.
    /// </summary>
    [Theory]
    [InlineData("tester", "wrong", "The Username or Password is incorrect.")]
    [InlineData("nobody", "secret", "The Username or Password is incorrect.")]
    public void LogIn_WrongPasswordOrUnknownUser_StaysOnLoginWithTheServersError(string userName, string password, string message)
    {
        ToLogin();
        GSServerStandIn.Instance.CreateAccount("tester", "secret", "tester@example.org");
        LogInTyped(userName, password);
        TestHost.Run(3f);
        Assert.Equal("Login", TestHost.ActiveScene());
        Assert.False(GS.Authenticated);
        Assert.Equal(message, ProgressText());
    }

    /// <summary>
    /// An empty field is reported in LoginErrorMessage, not in the progress bar, after only one
    /// second.
    /// </summary>
    [Theory]
    [InlineData("", "secret", "Please enter your Username.")]
    [InlineData("tester", "", "Please enter your Password.")]
    public void LogIn_EmptyField_IsRefusedBeforeTheServer(string userName, string password, string message)
    {
        ToLogin();
        GSServerStandIn.Instance.CreateAccount("tester", "secret", "tester@example.org");
        LogInTyped(userName, password);
        TestHost.Run(1f);
        Assert.Equal(message, TestHost.Find("LoginErrorMessage").GetComponent<TMPro.TextMeshPro>().text);
        Assert.False(GS.Authenticated);
    }

    [Fact]
    public void RememberMe_Checked_IsStoredAndLogsInByItselfAtTheNextStart()
    {
        ToLogin();
        MakeAccount("keeper");
        // The box starts unchecked, as the next test asserts, so one click checks it.
        TestHost.Click("RememberMeCheckBox");
        Assert.True(RememberMeCheckBox.IsChecked);
        LogInTyped("keeper", "secret");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");
        Assert.Equal("keeper", RWPlayerPrefs.GetString(RWPlayerPrefs.Type.RememberedUserName));

        Restart();
        // The Login scene restores the remembered name and password and logs in by itself.
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the automatic log-in");
        Assert.Equal("keeper", RWPlayer.Me.UserName);
        // The checked box is required only when RWUtils.IsDesktop is true; otherwise this
        // assertion always passes.
        Assert.True(RememberMeCheckBox.IsChecked || !RWUtils.IsDesktop);
    }

    [Fact]
    public void RememberMe_Unchecked_NextStartWaitsOnTheEmptyLoginScreen()
    {
        ToLogin();
        MakeAccount("passer");
        Assert.False(RememberMeCheckBox.IsChecked);
        LogInTyped("passer", "secret");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");

        Restart();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        TestHost.Run(3f);
        Assert.Equal("Login", TestHost.ActiveScene());
        Assert.False(GS.Authenticated);
        // The empty password field after Restart leaves nothing to log in with.
        Assert.Equal(string.Empty, PasswordInputField.Value);
    }

    [Fact]
    public void LogOut_ForgetsTheRememberedPasswordSoTheLoginScreenWaits()
    {
        ToLogin();
        MakeAccount("keeper");
        TestHost.Click("RememberMeCheckBox");
        LogInTyped("keeper", "secret");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 60f, "the main menu");

        // Logs out through ZalteNiaSparksManager directly; the three seconds after reaching Login
        // show no automatic log-in follows, although RememberMe was checked.
        ZalteNiaSparksManager.GSLogOut();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 30f, "the Login scene after log-out");
        TestHost.Run(3f);
        Assert.Equal("Login", TestHost.ActiveScene());
        Assert.False(GS.Authenticated);
    }
    #endregion

    #region Platform log-ins
    [Fact]
    public void FacebookLogIn_NotSignedIn_ShowsTheFacebookFailure()
    {
        ToLogin();
        UserProfile.LoginAndStartScene(UserProfile.LoginType.Facebook);
        TestHost.Run(3f);
        Assert.Equal("Login", TestHost.ActiveScene());
        Assert.False(GS.Authenticated);
        // The progress bar must show Global.DefaultStrings.FacebookFailedLogin.
        Assert.Equal(Global.DefaultStrings.FacebookFailedLogin, ProgressText());
    }

    [Theory]
    [InlineData(UserProfile.LoginType.GooglePlay)]
    [InlineData(UserProfile.LoginType.Steam)]
    public void GooglePlayOrSteamLogIn_NoPlatform_StaysOnLoginUnauthenticated(UserProfile.LoginType type)
    {
        ToLogin();
        UserProfile.LoginAndStartScene(type);
        TestHost.Run(3f);
        // The attempted type is recorded in lastLoginType even though the log-in does not succeed.
        Assert.Equal(type, ZalteNiaSparksManager.lastLoginType);
        Assert.Equal("Login", TestHost.ActiveScene());
        Assert.False(GS.Authenticated);
    }
    #endregion

    #region Reset password
    [Fact]
    public void ResetPasswordScreen_Email_SendsTheResetMail()
    {
        ToLogin();
        MakeAccount("forgetful");
        // TestHost.Command takes a text command; this one clicks by name.
        TestHost.Command("click ForgotPasswordButton");
        TestHost.RunUntil(() => TestHost.Find("ResetPasswordInputField") != null, 5f, "the reset-password screen");
        TestHost.Type("ResetPasswordInputField", "forgetful@example.org");
        TestHost.Click("ResetPasswordSubmitButton");
        TestHost.RunUntil(() => ProgressText() == "Please check your Email for Password reset instructions.", 10f, "the reset message");
        // Single fails unless exactly one mail was sent, and it must go to the e-mail MakeAccount
        // built from the name.
        Assert.Equal("forgetful@example.org", GSServerStandIn.Instance.Outbox.Single().To);
    }

    [Fact]
    public void ResetPassword_UnknownUser_SaysSoAndSendsNothing()
    {
        ToLogin();
        // No account named ghost exists, so no mail may be queued.
        UserProfile.SendChangePasswordRequest("ghost");
        TestHost.RunUntil(() => ProgressText() == "No such Username or Email", 10f, "the failure message");
        Assert.Empty(GSServerStandIn.Instance.Outbox);
    }
    #endregion

    #region Language
    [Fact]
    public void Language_ChosenAtLogin_IsKeptAndLoadedAtTheNextStart()
    {
        ToLogin();
        bool bDone = false;
        // The callback sets bDone once the German texts are in, so the test waits on that instead
        // of a fixed time.
        UserProfile.SetlanguageAtLogin(UserProfile.LanguageType.GER, () => bDone = true);
        TestHost.RunUntil(() => bDone, 10f, "the German texts");
        Assert.Equal(UserProfile.LanguageType.GER, UserProfile.CurrentLanguage);
        Assert.Equal("GER", RWPlayerPrefs.GetString(RWPlayerPrefs.Type.language));

        // Restart keeps only stored state, so German being current at Login must come from the
        // stored "GER".
        Restart();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        Assert.Equal(UserProfile.LanguageType.GER, UserProfile.CurrentLanguage);
    }

    [Fact]
    public void Language_ChosenWhileLoggedIn_IsSavedOnTheServer()
    {
        string id = TestHost.LogIn("speaker", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        TestHost.Run(3f);
        // Escape opens the Esc menu, whose LanguageButton opens the language menu with FR among
        // its choices.
        TestHost.Command("key Escape");
        TestHost.Command("click LanguageButton");
        TestHost.Command("click FR");
        TestHost.RunUntil(() => !ChooseLanguageMenu.IsVisible, 10f, "the French texts");
        Assert.Equal(UserProfile.LanguageType.FR, UserProfile.CurrentLanguage);
        // The choice must reach the server, inside the player's playerPrefs object.
        Assert.Equal("FR", GSServerStandIn.Instance.Player(id).Data.GetGSData("playerPrefs").GetString("language"));
    }
    #endregion

    #region Main-menu navigation
    [Fact]
    public void MainMenu_SceneButtonAndBack_GoToTheDeckBuilderAndReturn()
    {
        TestHost.LogIn("walker", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        TestHost.Click("DeckBuilderButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "DeckBuilder", 30f, "the deck builder");
        // Two seconds let the deck builder finish opening before its back button is clicked.
        TestHost.Run(2f);
        TestHost.Click("BackToMainMenuButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "MainMenu", 30f, "the main menu again");
    }
    #endregion

    #region Settings and log out
    [Fact]
    public void EscMenu_OpenedWithEscape_LogsOutAfterItsQuestion()
    {
        string id = TestHost.LogIn("pauser", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        TestHost.Run(3f);
        TestHost.Command("key Escape");
        Assert.True(EscMenu.IsVisible);
        TestHost.Command("click LogOutButton");
        // Log-out asks first, and No must keep the session.
        Assert.Equal("Are you sure you want to log out?", TestHost.Find("YesNoScreen/Message").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.Command("click NoButton");
        Assert.True(GS.Authenticated);

        TestHost.Command("key Escape");
        TestHost.Command("click LogOutButton");
        TestHost.Command("click YesButton");
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 30f, "the Login scene");
        Assert.False(GS.Authenticated);
        // After Yes the player id is the empty string and the server's playerStatus for the
        // account is 0.
        Assert.Equal(string.Empty, ZalteNiaSparksManager.MyPlayerId);
        Assert.Equal(0, GSServerStandIn.Instance.Player(id).GetLong("playerStatus"));
    }

    [Fact]
    public void Settings_FrameRateAndVolume_AreAppliedAgainAtTheNextStart()
    {
        TestHost.LogIn("tuner", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        TestHost.Run(3f);
        TestHost.Command("key Escape");
        TestHost.Command("click SettingsButton");
        // Clicking the frame-rate list leaves it on 120 FPS, as its label shows; dragging the
        // music slider to its Min child sets music volume to 0.
        TestHost.Command("click InGameFPSPopupList");
        Assert.Equal("120 FPS", TestHost.Find("InGameFPSPopupList/Label").GetComponent<UILabel>().text);
        TestHost.Command("drag MusicVolumeSlider MusicVolumeSlider/Min");
        // The live values are then overwritten (60 FPS, both volumes 1), so the checks after
        // Restart pass only if the saved 120 and 0 are applied again.
        WindowFocusHandler.InGameFPS = 60;
        VolumeSlider.InitiateValues(1f, 1f);

        Restart();
        Assert.Equal(120, Application.targetFrameRate);
        Assert.Equal(120, WindowFocusHandler.InGameFPS);
        Assert.Equal(0f, VolumeSlider.GetValue(VolumeSlider.Type.Music));
        // SFX was never moved, so it stays at 1.
        Assert.Equal(1f, VolumeSlider.GetValue(VolumeSlider.Type.SFX));
    }
    #endregion

    #region Development tools
    /// <summary>In a development build (the start's --development) Z+Q+3 on the login screen logs in the
    /// typed player for a fast game; a release build has no such hotkey.</summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LoginHotkey_ZQ3_LogsInTheTypedPlayerInADevelopmentBuildOnly(bool bDevelopment)
    {
        TestHost.Boot(bDevelopment);
        if (bDevelopment)
        {
            // A development build first shows asset-bundle path buttons, which must be answered
            // before Login appears.
            TestHost.RunUntil(() => TestHost.Find("DevChooseAssetBundlePathButtonDev") != null, 10f, "the asset bundle path buttons");
            TestHost.Command("click DevChooseAssetBundlePathButtonDev");
        }
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");
        MakeAccount("hotkey");
        TestHost.Command("type EmailInputField hotkey");
        TestHost.Command("type PasswordInputField secret");
        // An empty reply means the key command was accepted in both builds; only what follows
        // differs.
        Assert.Empty(TestHost.Command("key Z+Q+Alpha3"));
        TestHost.Run(5f);

        // Both the fast-game flag and the authentication must equal bDevelopment, so a release
        // build leaves both false.
        Assert.Equal(bDevelopment, ZalteNia.GamePlaySettingsManager.BFastGame);
        Assert.Equal(bDevelopment, GS.Authenticated);
        if (bDevelopment)
        {
            Assert.Equal("hotkey", ZalteNia.GamePlaySettingsManager.FastGameUserName);
            Assert.Equal("hotkey", RWPlayer.Me.UserName);
        }
    }
    #endregion

    #region Help
    [Fact]
    public void GlossaryButton_OpensTheGlossaryWhosePagesTurnOnClickAndItsBackClosesIt()
    {
        TestHost.LogIn("learner", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);
        TestHost.Run(3f);
        TestHost.Command("click OpenGlossaryButton");
        Assert.Equal("Affiliation", TestHost.Find("Page0/Title").GetComponent<TMPro.TextMeshPro>().text);
        // Clicking the panel itself turns to the next page, index 1, titled Power.
        TestHost.Command("click " + GlossaryPanel.Instance.name);
        Assert.Equal(1, GlossaryPanel.Instance.CurrentPage);
        Assert.Equal("Power", TestHost.Find("Page1/Title").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.Command("click BackClickCollider");
        Assert.False(GlossaryPanel.IsVisible);
    }

    [Fact]
    public void OneTimeMessage_NotSeenYet_ShowsOnceAfterTheMainMenuOpens()
    {
        // The lambda seeds scriptData.OneTimeMessages with Leagues set to false, marking that
        // message as not seen.
        string id = TestHost.LogIn("newcomer", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck,
            p => p.Object("scriptData")["OneTimeMessages"] = new System.Collections.Generic.Dictionary<string, object> { { "Leagues", false } });
        TestHost.RunUntil(() => OneTimeMessage.IsVisible, 10f, "the one-time message");
        Assert.Equal("Leagues", TestHost.Find("OneTimeMessage(Clone)/Headline").GetComponent<TMPro.TextMeshPro>().text);
        TestHost.Command("click BackClickCollider");
        Assert.False(OneTimeMessage.IsVisible);
        // Closing the message sets Leagues to true in the player's server data, so it is not shown
        // again.
        Assert.Equal(true, GSServerStandIn.Instance.Player(id).Data.GetGSData("scriptData").GetGSData("OneTimeMessages").GetBoolean("Leagues"));
    }
    #endregion
}
