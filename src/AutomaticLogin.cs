/*
 * Saves login credentials to player prefs after a login and restores them into the email and
 * password fields on a later start. UpdateInfo always writes a Yes/No flag, and it writes the user
 * name and password only when the flag is Yes and the login scene is shown.
 * TryToRestoreUserNameAndPassword reads them back only when the flag is Yes. On desktop outside
 * Facebook and Steam login, it also ticks the remember-me box, and on those platforms that box
 * decides whether UpdateInfo stores anything.
 */
using UnityEngine;

public static class AutomaticLogin
{
    private const string TRUE_PREF_NAME = "Yes";
    private const string FALSE_PREF_NAME = "No";

    public static bool TryToRestoreUserNameAndPassword()
    {
        // Both of these keys must exist, while RememberedPassword is read without a Contains
        // check.
        if(RWPlayerPrefs.Contains(RWPlayerPrefs.Type.RememberedUserName) && RWPlayerPrefs.Contains(RWPlayerPrefs.Type.B_WasLastLoginSuccesfull))
            if(RWPlayerPrefs.GetString(RWPlayerPrefs.Type.B_WasLastLoginSuccesfull) == TRUE_PREF_NAME)
        {
            EmailInputField.Value     = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.RememberedUserName);
            PasswordInputField.Value  = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.RememberedPassword);

            if(RWUtils.IsDesktop && !RWUtils.IsFaceBook && !ZalteNiaSparksManager.loginWithSteam)
            {
                RememberMeCheckBox.IsChecked = true;
            }

            if(RWDebug.IsDebug)
            {
                // In debug runs, a restored name from this list or an empty password makes the
                // method return false even though the fields were already filled.
                if( (EmailInputField.Value == "testuser1"
				  || EmailInputField.Value == "demouser"
				  || EmailInputField.Value == "sampleuser"
				  || EmailInputField.Value == "sampleuser1"
				  || EmailInputField.Value == "ixvenexuser"
				  || EmailInputField.Value == "ixvenexuser1"
				  || PasswordInputField.Value == "PASSWORD_PLACEHOLDER"
				  || RWUtils.GetIsNullOrEmpty(PasswordInputField.Value))
                    )
                {
                    if(EmailInputField.Value == "x")
                    {
                        EmailInputField.Value = "z";
                        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.RememberedUserName, EmailInputField.Value);
                    }
                    else if(EmailInputField.Value == "z")
                    {
                        EmailInputField.Value = "x";
                        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.RememberedUserName, EmailInputField.Value);
                    }

                    return false;
                }
            }

            return true;
        }

        return false;
    }

    public static void UpdateInfo()
    {
        bool bStoreCredentials = true;

        // On mobile, Facebook or Steam login there is no remember-me choice, so credentials are
        // always stored.
        if (RWUtils.IsDesktop && !RWUtils.IsFaceBook && !ZalteNiaSparksManager.loginWithSteam)
        {
            bStoreCredentials = RememberMeCheckBox.IsChecked;
        }

        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.B_WasLastLoginSuccesfull, (!bStoreCredentials) ? FALSE_PREF_NAME : TRUE_PREF_NAME);

        if (bStoreCredentials && SceneInfo.InLogin)
        {
            RWPlayerPrefs.SetString(RWPlayerPrefs.Type.RememberedUserName, EmailInputField.Value);
            RWPlayerPrefs.SetString(RWPlayerPrefs.Type.RememberedPassword, PasswordInputField.Value);
        }

        RWPlayerPrefs.Save();
	}

}
