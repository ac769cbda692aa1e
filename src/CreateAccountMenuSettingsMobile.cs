using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The create-account form that a signed-in player opens from the settings on mobile. Its fields
/// and terms box are read by CreateAccountButtonSettingsMobile, which registers the account.
/// </summary>
public class CreateAccountMenuSettingsMobile : MenuPanelSingleton<CreateAccountMenuSettingsMobile>
{
	public List<CreateAccountInputField> fields = new List<CreateAccountInputField>();

	public TermsOfUseCheckBox agree;

	protected override void Awake()
	{
		if (fields.Count == 0)
		{
			fields.AddRange(GetComponentsInChildren<CreateAccountInputField>(true));
		}
		if (agree == null)
		{
			agree = GetComponentInChildren<TermsOfUseCheckBox>(true);
		}
		base.Awake();
	}

	/// <summary>
	/// Shows (creating the form when needed) or hides it; onFinish_ runs when the animation ends.
	/// </summary>
	public static void Show(bool bShow_, Action onFinish_ = null)
	{
		if (bShow_)
		{
			ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
			{
				if (x != null)
				{
					CreateAccountInputField.ResetAllFieldsInGroup(x.transform);
					CreateAccountButtonSettingsMobile.RefreshState();
				}
			}, true, onFinish_);
		}
		else
		{
			SimpleHide(onFinish_);
		}
	}

	protected override Vector3 GetShowPosition()
	{
		return RWUtils.IsMobile ? Constants.CREATE_ACCOUNT_MENU_SETTINGS_POSITION_MOBILE : Constants.CREATE_ACCOUNT_MENU_SETTINGS_POSITION_PC;
	}
}
