using UnityEngine;

/// <summary>
/// The pause menu that Escape opens (EscMenuManager): resume, settings, language, log out and quit
/// (children named "ResumeButton", "SettingsButton", "LanguageButton", "LogOutButton",
/// "QuitButton"). The login scene has its own version without log out.
/// </summary>
public class EscMenu : MenuPanelSingleton<EscMenu>
{
    #region static

    public static void Show()
    {
        if (_instance == null && SceneInfo.InLogin)
        {
            _instance = StorageManager.CreateEscMenuLogin();
        }
        if (_instance != null)
        {
            _instance.ShowAnimate(true);
            return;
        }
        SimpleShow();
    }

    #endregion

    protected override void Awake()
    {
        base.Awake();
        Listen("ResumeButton", Resume);
        Listen("SettingsButton", OpenSettings);
        Listen("LanguageButton", OpenLanguages);
        Listen("LogOutButton", LogOut);
        Listen("QuitButton", Quit);
    }

    private void Listen(string childName_, System.Action onClick_)
    {
        Transform child_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, childName_);
        if (child_ != null)
        {
            UIEventListener.Get(child_.gameObject).onClick += x => onClick_();
        }
    }

    private void Resume()
    {
        ShowAnimate(false);
    }

    private void OpenSettings()
    {
        ShowAnimate(false, SettingsMenu.Show);
    }

    private void OpenLanguages()
    {
        ShowAnimate(false, ChooseLanguageMenu.Show);
    }

    /// <summary>
    /// Asks first; a yes logs out and goes back to the login scene.
    /// </summary>
    private void LogOut()
    {
        ShowAnimate(false, () =>
        {
            if (YesNoScreen.instance == null)
            {
                ZalteNiaSparksManager.GSLogOut();
                return;
            }
            string question_ = RWUIMultilanguageManager.GetString(new string[] { "Global", "EscMenu", "LogOutQuestion" });
            if (RWUtils.GetIsNullOrEmptyForMultilanguage(question_, "EscMenu"))
            {
                question_ = "Are you sure you want to log out?";
            }
            YesNoScreen.Setup(question_, ZalteNiaSparksManager.GSLogOut, null);
            YesNoScreen.Show();
        });
    }

    private void Quit()
    {
        RWDebug.Log("EscMenu: quit");
        Application.Quit();
    }

    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsMobile ? Constants.SETTINGS_MENU_POSITION_MOBILE : Constants.SETTINGS_MENU_POSITION_PC;
    }
}
