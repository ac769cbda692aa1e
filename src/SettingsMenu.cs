using UnityEngine;

/// <summary>
/// The settings: volumes (VolumeSlider), quality and frame rates, run in background, and the
/// account connections: Facebook, Google Play, Steam and, on mobile, registering a user name
/// (children named "FacebookButton", "GooglePlayButton", "SteamButton", "RegisterButton"). A
/// connection button is disabled while the session is signed in through that platform.
/// </summary>
public class SettingsMenu : MenuPanelSingleton<SettingsMenu>
{
    #region static

    public static void Show()
    {
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x != null)
            {
                x.RefreshAllButtons();
            }
        });
    }

    /// <summary>
    /// Creates the menu hidden, so tools can show it later in a sequence.
    /// </summary>
    public static void CreateIfNeededButNotForShowing()
    {
        if (_instance != null)
        {
            return;
        }
        SettingsMenu created_ = StorageManager.CreateGenericMultiPlatform<SettingsMenu>();
        if (_instance == null)
        {
            _instance = created_;
        }
    }

    #endregion

    private Button3DBase _facebookButton;
    private Button3DBase _googlePlayButton;
    private Button3DBase _steamButton;
    private Button3DBase _registerButton;

    protected override void Awake()
    {
        base.Awake();
        _facebookButton = GetButton("FacebookButton", () => Connect(_facebookButton, () => UserProfile.FacebookConnect(UserProfile.LoginType.FacebookConnect)));
        _googlePlayButton = GetButton("GooglePlayButton", () => Connect(_googlePlayButton, () => RWGooglePlayManager.GooglePlayLogin(UserProfile.LoginType.GooglePlayConnect)));
        _steamButton = GetButton("SteamButton", () => Connect(_steamButton, () => RWSteamManager.SteamLogin(UserProfile.LoginType.SteamConnect)));
        _registerButton = GetButton("RegisterButton", Register);
        RefreshAllButtons();
    }

    private Button3DBase GetButton(string childName_, System.Action onClick_)
    {
        Transform child_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, childName_);
        if (child_ == null)
        {
            return null;
        }
        if (onClick_ != null)
        {
            UIEventListener.Get(child_.gameObject).onClick += x => onClick_();
        }
        return child_.GetComponent<Button3DBase>();
    }

    private void RefreshAllButtons()
    {
        RefreshFaceBookButton();
        RefreshGooglePlayButton();
        RefreshSteamButton();
        RefreshRegisterButton();
    }

    private static void SetConnected(Button3DBase button_, bool bConnected_)
    {
        if (button_ != null)
        {
            button_.SetState(bConnected_ ? Button3DBase.State.Disabled : Button3DBase.State.Normal);
        }
    }

    public void RefreshFaceBookButton()
    {
        SetConnected(_facebookButton, ZalteNiaSparksManager.loginWithFacebook);
    }

    public void RefreshGooglePlayButton()
    {
        SetConnected(_googlePlayButton, ZalteNiaSparksManager.loginWithGooglePlay);
    }

    public void RefreshSteamButton()
    {
        SetConnected(_steamButton, ZalteNiaSparksManager.loginWithSteam);
    }

    /// <summary>
    /// Registering is offered to a player without an e-mail (signed in through a platform).
    /// </summary>
    public void RefreshRegisterButton()
    {
        if (_registerButton == null)
        {
            return;
        }
        _registerButton.ShowImplement(RWUtils.IsMobile && string.IsNullOrEmpty(RWPlayer.Me.Email));
    }

    /// <summary>
    /// Connects the account to a platform, unless its button is disabled (signed in through it).
    /// The progress bar shows the connection's steps and its result.
    /// </summary>
    private static void Connect(Button3DBase button_, System.Action connect_)
    {
        if (button_ != null && button_.CurrentState == Button3DBase.State.Disabled)
        {
            return;
        }
        ProgressBar.Show();
        connect_();
    }

    private void Register()
    {
        ShowAnimate(false, () => CreateAccountMenuSettingsMobile.Show(true));
    }

    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsMobile ? Constants.SETTINGS_MENU_POSITION_MOBILE : Constants.SETTINGS_MENU_POSITION_PC;
    }
}
