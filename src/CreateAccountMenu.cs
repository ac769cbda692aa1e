using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The create-account form of the login screen (user name, e-mail, password, repeated password and
/// the terms box). Its create button (a child named "CreateButton") is enabled while the form is
/// filled correctly; a click registers the account through UserProfile.CreateAccount, which then
/// shows the "check your e-mail" message, or this form again on failure.
/// </summary>
public class CreateAccountMenu : MenuPanel
{
	#region static

	private static CreateAccountMenu instance;

	public static bool IsValid
	{
		get { return instance != null; }
	}

	/// <summary>
	/// Creates the form on first use and shows it.
	/// </summary>
	public static void Show()
	{
		if (instance == null)
		{
			instance = StorageManager.GetCreateAccountMenu();
		}
		if (RWUtils.IsNull(instance, "CreateAccountMenu instance"))
		{
			return;
		}
		instance.ShowAnimate(true);
		instance.RefreshCreateButtonInternal();
	}

	/// <summary>
	/// Empties the form.
	/// </summary>
	public static void Reset()
	{
		if (RWUtils.IsNull(instance, "CreateAccountMenu Reset"))
		{
			return;
		}
		CreateAccountInputField.ResetAllFieldsInGroup(instance.transform);
		RWUtils.Do(instance._agree, x => x.SetTextColor(Color.white));
		instance.RefreshCreateButtonInternal();
	}

	public static void RefreshCreateButton()
	{
		if (instance == null)
		{
			return;
		}
		instance.RefreshCreateButtonInternal();
	}

	#endregion

	[SerializeField]
	private List<CreateAccountInputField> _fields = new List<CreateAccountInputField>();

	[SerializeField]
	private TermsOfUseCheckBox _agree;

	[SerializeField]
	private GameObject _createButton;

	#region unity

	protected override void Awake()
	{
		instance = this;
		if (_fields.Count == 0)
		{
			_fields.AddRange(GetComponentsInChildren<CreateAccountInputField>(true));
		}
		if (_agree == null)
		{
			_agree = GetComponentInChildren<TermsOfUseCheckBox>(true);
		}
		if (_createButton == null)
		{
			Transform button_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "CreateButton");
			if (button_ != null)
			{
				_createButton = button_.gameObject;
			}
		}
		if (_createButton != null)
		{
			UIEventListener.Get(_createButton).onClick += x => Submit();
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
	/// The form is correct when every field is, both names are free and the terms are agreed.
	/// </summary>
	private bool GetBFormIsCorrect(bool bRefreshMessages_)
	{
		bool bCorrect_ = true;
		foreach (CreateAccountInputField field_ in _fields)
		{
			if (field_ != null && !field_.GetBFieldIsFilledCorrectly(bRefreshMessages_))
			{
				bCorrect_ = false;
			}
		}
		return bCorrect_ && CreateAccountInputField.EmailAvailable && CreateAccountInputField.UsernameAvailable;
	}

	private void RefreshCreateButtonInternal()
	{
		if (_createButton == null)
		{
			return;
		}
		bool bEnabled_ = GetBFormIsCorrect(false) && _agree != null && _agree.IsChecked;
		RWUtils.Do(_createButton.GetComponent<Button3DBase>(), x => x.SetState(bEnabled_ ? Button3DBase.State.Normal : Button3DBase.State.Disabled));
	}

	/// <summary>
	/// Sends the form: hides it, shows the progress bar and registers the account.
	/// </summary>
	public void Submit()
	{
		if (!GetBFormIsCorrect(true))
		{
			return;
		}
		if (_agree != null && !_agree.IsChecked)
		{
			_agree.SetTextColor(Color.red);
			return;
		}

		RegistrationInfo.Current = new RegistrationInfo();
		foreach (CreateAccountInputField field_ in _fields)
		{
			if (field_ == null)
			{
				continue;
			}
			switch (field_.MyType)
			{
				case CreateAccountInputField.Type.UserName:
					RegistrationInfo.Current.UserName = field_.ValueInternal.Trim();
					break;
				case CreateAccountInputField.Type.Email:
					RegistrationInfo.Current.EMail = field_.ValueInternal.Trim();
					break;
				case CreateAccountInputField.Type.Password:
					RegistrationInfo.Current.Password = field_.ValueInternal;
					break;
			}
		}

		ShowAnimate(false, () =>
		{
			string text_ = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "CreatingAccount" });
			text_ = !RWUtils.GetIsNullOrEmptyForMultilanguage(text_, "CreateAccountMenu") ? text_ : "Creating Account...";
			ProgressBar.SetText(text_, ProgressBar.Status.Normal);
			ProgressBar.Show(true);
			ProgressBar.ResetValue();
			ProgressBar.LerpValueTo(0.5f, 1.0f);
			UserProfile.CreateAccount(RegistrationInfo.Current);
		});
	}

	protected override Vector3 GetShowPosition()
	{
		if (RWUtils.IsMobile)
		{
			return Constants.CREATE_ACCOUNT_MENU_LOGIN_MOBILE_POSITION;
		}
		return Constants.CREATE_ACCOUNT_MENU_LOGIN_POSITION;
	}
}
