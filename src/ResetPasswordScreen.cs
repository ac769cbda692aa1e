/*
 * Reset-password panel created on demand. ShowMenu builds it through StorageManager when no
 * instance exists, then passes the show flag and finish callback to ShowAnimate. OnDestroy clears
 * the instance, so the next ShowMenu builds it again. Reset clears the input fields under its
 * transform.
 */
using System;
using UnityEngine;

public class ResetPasswordScreen : MenuPanel
{
	public static ResetPasswordScreen instance;

	public static bool IsValid
	{
		get
		{
			return RWUtils.IsValid<ResetPasswordScreen>(ResetPasswordScreen.instance, string.Empty, LogType.Error);
		}
	}

	public static void ShowMenu(bool show_, Action onFinish_ = null)
	{
		// Unity's bool conversion treats a destroyed object as missing, so a destroyed panel is
		// also rebuilt.
		if (!ResetPasswordScreen.instance)
		{
			ResetPasswordScreen.instance = StorageManager.CreateResetPasswordScreen();
		}
		if (RWUtils.IsNull<ResetPasswordScreen>(ResetPasswordScreen.instance, "17 instance"))
		{
			return;
		}
		ResetPasswordScreen.instance.ShowAnimate(show_, onFinish_);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		ResetPasswordScreen.instance = null;
	}

	public static void Reset()
	{
		if (RWUtils.IsNull<ResetPasswordScreen>(ResetPasswordScreen.instance, "1"))
		{
			return;
		}
		CreateAccountInputField.ResetAllFieldsInGroup(ResetPasswordScreen.instance.transform);
	}

	/// <summary>
	/// The panel's position depends on the active scene: the "Login" scene only on desktop,
	/// "LoginMobile" on any platform. Any other case uses the origin; for example, a mobile build
	/// in "Login" gets Vector3.zero.
	/// </summary>
	protected override Vector3 GetShowPosition()
	{
		string name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		if (RWUtils.IsDesktop && name != null)
		{
			if (name == "Login")
			{
				return Constants.RESET_PASSWORD_MENU_LOGIN_POSITION;
			}
		}
		if (name != null && name == "LoginMobile")
		{
			return Constants.RESET_PASSWORD_MENU_LOGIN_MOBILE_POSITION;
		}
		return Vector3.zero;
    }
}
