/*
 * Login button of the login scene: a click waits until the server game-status check leaves
 * Waiting, then shows a version, maintenance or failure message or, when all is good, checks the
 * username and password fields and starts a regular login. One `_bCanBeClicked` flag blocks
 * repeated clicks until an error path or the ProgressBar hide callback opens it again. Restored
 * credentials trigger an automatic click shortly after Start. Debug builds add keyboard shortcuts
 * that set fast-game settings and click as a chosen user. Facebook builds return early from both
 * Awake and Start, so none of the automatic or debug setup happens there.
 */
using UnityEngine;

public class LogInButton : Button3DBase, IRWUpdate
{
	/// <summary>
	/// Cleared when a click is accepted. Every branch that shows an error message in OnClick or
	/// Click sets it back to true, and so does the ProgressBar hide callback registered in Start.
	/// </summary>
	private bool _bCanBeClicked = true;

	/// <summary>
	/// Set in Awake. OnDestroy clears it only if it still points at this button, so destroying an
	/// older button does not wipe a newer one's registration.
	/// </summary>
	public static LogInButton Instance { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		LogInButton.Instance = this;
		if (RWUtils.IsFaceBook)
		{
			return;
		}
		// Only debug builds poll RWUpdate for the fast-game hotkeys. OnDestroy calls
		// RWStopUpdating even if updating never started.
		if (RWDebug.IsDebug)
		{
            RWUpateFuncitons.RWStartUpdating(this);
        }
	}

	private void OnDestroy()
	{
		if (LogInButton.Instance == this)
		{
			LogInButton.Instance = null;
		}
        RWUpateFuncitons.RWStopUpdating(this);
    }

	protected override void Start()
	{
        base.Start();
        if (RWUtils.IsFaceBook)
		{
			return;
		}
		// Opens clicking again whenever the progress bar finishes hiding. On a successful login
		// Click leaves the flag false, so this callback is the only thing that resets it there.
		ProgressBar.AddOnHideFinish(delegate
		{
			this._bCanBeClicked = true;
		});
		// When TryToRestoreUserNameAndPassword returns true, the click is delayed by 0.1 s. On
		// mobile a black cover hides the login screen during that wait and is removed just before
		// clicking.
		if (AutomaticLogin.TryToRestoreUserNameAndPassword())
		{
			if (RWUtils.IsMobile)
			{
				LoginSceneBlackBackground.Show(true);
			}
			RWUtils.SetTimer(this, delegate
			{
				if (RWUtils.IsMobile)
				{
					LoginSceneBlackBackground.Show(false);
				}
				this.OnClick();
			}, 0.1f);
		}
		// After a delay of the current frame's deltaTime, a fast-game request left by
		// StartFastGameRoutine puts its user name into the username field and clicks.
		if (RWDebug.IsDebug)
		{
			RWUtils.SetTimer(this, delegate
			{
				if (ZalteNia.GamePlaySettingsManager.BFastGame)
				{
					EmailInputField.Value = ZalteNia.GamePlaySettingsManager.FastGameUserName;
					this.OnClick();
				}
			}, Time.deltaTime);
		}
	}

	/// <summary>
	/// Static entry point used when a login input field is submitted; it does nothing if no button
	/// is registered.
	/// </summary>
	public static void ClickMe()
	{
		if (RWUtils.IsNull<LogInButton>(LogInButton.Instance, "84 Instance"))
		{
			return;
		}
		LogInButton.Instance.OnClick();
	}

	private void OnClick()
	{
		if (!this._bCanBeClicked)
		{
			return;
		}
		this._bCanBeClicked = false;
		// The callback runs only after the status check has left Waiting, so a click made during
		// the check is held rather than dropped. The flag is already false by then, so extra
		// clicks in the meantime are ignored.
		RWUtils.ExecuteWhenConditionMet(this, delegate
		{
			string text = string.Empty;
			switch (ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult)
			{
			case ZalteNiaSparksCallbacksManager.GameStatusCheckResult.AllGood:
				this.Click();
				break;
			case ZalteNiaSparksCallbacksManager.GameStatusCheckResult.VersionDontMatch:
				text = RWUIMultilanguageManager.GetString(new string[]
				{
					"Scenes",
					"Login",
					"ErrorText"
				});
				text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text, "Game is not up to date!", "103");
				LoginErrorMessage.Show(text, false);
				RWDebug.LogError("Wrong game version!");
				GameVersionIsNotUpToDateMessage.Show();
				this._bCanBeClicked = true;
				break;
			case ZalteNiaSparksCallbacksManager.GameStatusCheckResult.UnderMaintenance:
				text = RWUIMultilanguageManager.GetString(new string[]
				{
					"ChangeMe"
				});
				text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text, "The game is currently under maintenance!", "110");
				LoginErrorMessage.Show(text, false);
				RWDebug.LogError("The game is currently under maintenance!");
				this._bCanBeClicked = true;
				break;
			case ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Failed:
				text = RWUIMultilanguageManager.GetString(new string[]
				{
					"ChangeMe"
				});
				text = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text, "There is an error in the server, Please check your internet connectivity.", "118");
				LoginErrorMessage.Show(text, false);
				RWDebug.LogError("Game version check failed!");
				this._bCanBeClicked = true;
				break;
			default:
				RWDebug.LogError("NO CASE FOUND FOR " + ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult);
				break;
			}
		}, () => ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult != ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Waiting, null, null, 0f);
	}

    /// <summary>
    /// The username is checked before the password, so when both are empty only the username
    /// message appears. On success any earlier error text is cleared and `_bCanBeClicked` stays
    /// false.
    /// </summary>
    private void Click()
    {
        string value = EmailInputField.Value;
        string text = PasswordInputField.Value;
        if (RWDebug.IsDebug && text == string.Empty)
        {
            if (!RWServerDetails.IsLiveLive)
            {
                if (value == "gammaplayer" || value == "alphaplayer1" || value == "betaplayer" || value == "betaplayer1" || value == "previewtester" || value == "previewtester1")
                {
                    text = "PLACEHOLDER_PASSWORD_A";
                }
                else
                {
                    text = "PLACEHOLDER_PASSWORD_C";
                }
            }
            else if (value == "alphaplayer" || value == "deltaplayer")
            {
                text = "PLACEHOLDER_PASSWORD_B";
            }
            else if (value == "streamplayer")
            {
                text = "PLACEHOLDER_PASSWORD_C";
            }
        }
        if (value == string.Empty)
        {
            string noUsernameText = RWUIMultilanguageManager.GetString(new string[]
            {
                "Scenes",
                "Login",
                "ErrorText",
                "NoUsername"
            });
            noUsernameText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(noUsernameText, "Please enter your Username.", "188");
            LoginErrorMessage.Show(noUsernameText, false);
            this._bCanBeClicked = true;
        }
        else if (text == string.Empty)
        {
            string noPasswordText = RWUIMultilanguageManager.GetString(new string[]
            {
                "Scenes",
                "Login",
                "ErrorText",
                "NoPassword"
            });
            noPasswordText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(noPasswordText, "Please enter your Password.", "196");
            LoginErrorMessage.Show(noPasswordText, false);
            this._bCanBeClicked = true;
        }
        else
        {
            LoginErrorMessage.Clear();
            UserProfile.LoginAndStartScene(UserProfile.LoginType.Regular, value, text);
        }
    }

    public bool IsUpdating { get; set; }

    /// <summary>
    /// Every shortcut needs Z held. Q+1 and Q+2 start a fast game as preset accounts, chosen by
    /// GameSparksSettings.PreviewBuild. A+1 also turns on the Twitch bot. Q+3 uses whatever is
    /// typed in the username field.
    /// </summary>
    public void RWUpdate()
    {
        if (Input.GetKey(KeyCode.Z))
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                if (Input.GetKey(KeyCode.Q))
                {
                    RWDebug.LogWarning("SingleplayerGameManager.BNetworkAutomaticDebuggingMode = true");
                    ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = true;
                    StartFastGameRoutine(!GameSparksSettings.PreviewBuild ? "alphaplayer" : "previewtester");
                }
                else if (Input.GetKey(KeyCode.A))
                {
                    RWDebug.LogWarning("SingleplayerGameManager.BNetworkAutomaticDebuggingMode = true");
                    RWDebug.LogWarning("SingleplayerGameManager.BTwitchBotOn = true");
                    ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = true;
                    ZalteNia.GamePlaySettingsManager.BTwitchBotOn = true;
                    StartFastGameRoutine("streamplayer");
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2) && Input.GetKey(KeyCode.Q))
            {
                RWDebug.LogWarning("SingleplayerGameManager.BNetworkAutomaticDebuggingMode = true");
                ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = true;
                StartFastGameRoutine(!GameSparksSettings.PreviewBuild ? "deltaplayer" : "previewtester1");
            }
            // This check is not chained with else, so Q+3 is tested separately from the Alpha1 and
            // Alpha2 branches in the same frame.
            if (Input.GetKeyDown(KeyCode.Alpha3) && Input.GetKey(KeyCode.Q))
            {
                RWDebug.LogWarning("SingleplayerGameManager.BNetworkAutomaticDebuggingMode = true");
                ZalteNia.GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = true;
                StartFastGameRoutine(EmailInputField.Value);
            }
        }
    }

    /// <summary>
    /// Sets the fast-game flag and name after a deltaTime delay, then asks for Start again by name.
    /// The flags must be set first because Start's debug timer reads BFastGame and
    /// FastGameUserName.
    /// </summary>
    private void StartFastGameRoutine(string userName_)
    {
        RWDebug.LogWarning("FastGame mode activated as: " + userName_);
        RWUtils.SetTimer(this, delegate
        {
            ZalteNia.GamePlaySettingsManager.BFastGame = true;
            ZalteNia.GamePlaySettingsManager.FastGameUserName = userName_;
            this.StopCoroutine("Start");
            this.StartCoroutine("Start");
        }, Time.deltaTime);
    }
}
