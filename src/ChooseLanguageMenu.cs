using System;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The language menu: one button per language (a child named after UserProfile.LanguageType, e.g.
/// "EN"). A choice downloads the interface texts (and, when signed in, the card texts) and
/// refreshes what is shown. Shown at the first start it forces a choice: the back click and
/// Escape do not close it then.
/// </summary>
public class ChooseLanguageMenu : MenuPanel
{
    #region static

    private static ChooseLanguageMenu instance;

    private static bool _bForceUserToChoose;

    public static bool IsVisible
    {
        get { return instance != null && instance.BIsShown; }
    }

    public static void ShowAndForceUserToChoose()
    {
        _bForceUserToChoose = true;
        Show();
    }

    public static void Show()
    {
        if (instance == null)
        {
            instance = StorageManager.CreateChooseLanguageMenu();
        }
        if (RWUtils.IsNull(instance, "ChooseLanguageMenu instance"))
        {
            return;
        }
        instance.ShowAnimate(true);
    }

    public static void HideIfNotForcingUserToChoose()
    {
        if (_bForceUserToChoose || instance == null)
        {
            return;
        }
        instance.ShowAnimate(false);
    }

    #endregion

    private bool _bSettingLanguage;

    #region unity

    protected override void Awake()
    {
        instance = this;
        foreach (UserProfile.LanguageType type_ in Enum.GetValues(typeof(UserProfile.LanguageType)))
        {
            Transform button_ = FindChildNamed(transform, type_.ToString());
            if (button_ != null)
            {
                UserProfile.LanguageType language_ = type_;
                UIEventListener.Get(button_.gameObject).onClick += x => Choose(language_);
            }
        }
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    #endregion

    /// <summary>
    /// Sets the language; the menu closes once the texts are in. Before sign-in only the local
    /// choice is kept, after it the server's too.
    /// </summary>
    public void Choose(UserProfile.LanguageType type_)
    {
        if (_bSettingLanguage)
        {
            return;
        }
        _bSettingLanguage = true;
        LoadingCircle.Show();

        Action onSuccess_ = () =>
        {
            _bSettingLanguage = false;
            LoadingCircle.Hide();
            _bForceUserToChoose = false;
            RWDebug.Log("ChooseLanguageMenu: language set to " + type_);
            ShowAnimate(false);
        };
        Action onFailed_ = () =>
        {
            _bSettingLanguage = false;
            LoadingCircle.Hide();
            RWDebug.LogWarning("ChooseLanguageMenu: could not load the language " + type_);
            ProgressBar.Show();
            ProgressBar.ShowFailedMessage("ERROR");
        };

        if (GS.Authenticated)
        {
            UserProfile.Setlanguage(type_, onSuccess_, onFailed_);
        }
        else
        {
            UserProfile.SetlanguageAtLogin(type_, onSuccess_, onFailed_);
        }
    }

    private static Transform FindChildNamed(Transform parent_, string name_)
    {
        foreach (Transform child_ in parent_)
        {
            if (child_.name == name_)
            {
                return child_;
            }
            Transform found_ = FindChildNamed(child_, name_);
            if (found_ != null)
            {
                return found_;
            }
        }
        return null;
    }

    protected override void OnBackClickColliderClick()
    {
        if (_bForceUserToChoose)
        {
            return;
        }
        base.OnBackClickColliderClick();
    }

    protected override Vector3 GetShowPosition()
    {
        return RWUtils.IsMobile ? Constants.CREATE_ACCOUNT_MENU_LOGIN_MOBILE_POSITION : Constants.CREATE_ACCOUNT_MENU_LOGIN_POSITION;
    }
}
