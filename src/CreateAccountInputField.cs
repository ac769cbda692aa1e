using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A field of a create-account form (login screen, mobile settings, reset password). Each change
/// checks the field: the user name and the e-mail are also asked of the server for availability,
/// and the form's button is refreshed. An optional label (a child named "Message") shows what is
/// wrong.
/// </summary>
public class CreateAccountInputField : RWInputField
{
	public enum Type
	{
		UserName,
		Email,
		Password,
		RepeatPassword,
	}

	#region static

	private const int MIN_USERNAME_LENGTH = 3;
	private const int MIN_PASSWORD_LENGTH = 6;

	private static readonly List<CreateAccountInputField> _all = new List<CreateAccountInputField>();

	/// <summary>
	/// The server's last answer for the typed e-mail; true until it says otherwise.
	/// </summary>
	public static bool EmailAvailable = true;

	/// <summary>
	/// The server's last answer for the typed user name; true until it says otherwise.
	/// </summary>
	public static bool UsernameAvailable = true;

	private static bool _bListening;

	#endregion

	[SerializeField]
	private Type _type;

	[SerializeField]
	private UILabel _message;

	public Type MyType
	{
		get { return _type; }
		set { _type = value; }
	}

	#region unity

	protected override void Awake()
	{
		base.Awake();
		_all.Add(this);
		if (_message == null)
		{
			Transform message_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "Message");
			if (message_ != null)
			{
				_message = message_.GetComponent<UILabel>();
			}
		}
		ListenToAvailabilityAnswers();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		_all.Remove(this);
	}

	#endregion

	#region static calls

	/// <summary>
	/// Copies the values of the fields of the login form into RegistrationInfo.Current.
	/// </summary>
	public static void AssignValues()
	{
		foreach (CreateAccountInputField field_ in _all)
		{
			if (field_ == null || !field_.gameObject.activeInHierarchy)
			{
				continue;
			}
			switch (field_._type)
			{
				case Type.UserName:
					RegistrationInfo.Current.UserName = field_.ValueInternal.Trim();
					break;
				case Type.Email:
					RegistrationInfo.Current.EMail = field_.ValueInternal.Trim();
					break;
				case Type.Password:
					RegistrationInfo.Current.Password = field_.ValueInternal;
					break;
			}
		}
	}

	/// <summary>
	/// Empties every field under group_ and clears their messages.
	/// </summary>
	public static void ResetAllFieldsInGroup(Transform group_)
	{
		if (RWUtils.IsNull(group_, "ResetAllFieldsInGroup group_"))
		{
			return;
		}
		foreach (CreateAccountInputField field_ in group_.GetComponentsInChildren<CreateAccountInputField>(true))
		{
			field_.ValueInternal = string.Empty;
			field_.SetMessage(string.Empty);
		}
		EmailAvailable = true;
		UsernameAvailable = true;
	}

	/// <summary>
	/// The fields of the same form as field_ (the same parent menu), field_ included.
	/// </summary>
	public static List<CreateAccountInputField> GetFieldsInGroupOf(CreateAccountInputField field_)
	{
		Transform root_ = field_.transform.parent != null ? field_.transform.parent : field_.transform;
		return new List<CreateAccountInputField>(root_.GetComponentsInChildren<CreateAccountInputField>(true));
	}

	private static void ListenToAvailabilityAnswers()
	{
		if (_bListening || ZalteNiaSparksCallbacksManager.instance == null)
		{
			return;
		}
		_bListening = true;
		ZalteNiaSparksCallbacksManager.instance.OnCheckEmailAvailableFinished += (string text_) =>
		{
			EmailAvailable = text_ != null && text_.Contains("success");
			OnAvailabilityAnswered(Type.Email, EmailAvailable);
		};
		ZalteNiaSparksCallbacksManager.instance.OnCheckUserNameAvailableFinished += (string text_) =>
		{
			UsernameAvailable = text_ != null && text_.Contains("success");
			OnAvailabilityAnswered(Type.UserName, UsernameAvailable);
		};
	}

	private static void OnAvailabilityAnswered(Type type_, bool bAvailable_)
	{
		foreach (CreateAccountInputField field_ in _all)
		{
			if (field_ != null && field_._type == type_ && !bAvailable_)
			{
				field_.SetMessage(type_ == Type.Email ? "Email already exists!" : "Username already exists!");
			}
		}
		RefreshFormButtons();
	}

	/// <summary>
	/// The create buttons of the open forms follow the fields.
	/// </summary>
	private static void RefreshFormButtons()
	{
		if (CreateAccountMenuSettingsMobile.Instance != null)
		{
			CreateAccountButtonSettingsMobile.RefreshState();
		}
		CreateAccountMenu.RefreshCreateButton();
	}

	#endregion

	/// <summary>
	/// Checks the value: a user name of at least 3 letters or digits, an e-mail with one @ and a
	/// dot after it, a password of at least 6 characters, a repeated password equal to the
	/// password of the same form. With bRefreshMessages_ the message label says what is wrong.
	/// </summary>
	public bool GetBFieldIsFilledCorrectly(bool bRefreshMessages_)
	{
		string value_ = ValueInternal;
		string error_ = string.Empty;
		switch (_type)
		{
			case Type.UserName:
				if (value_.Trim().Length < MIN_USERNAME_LENGTH)
				{
					error_ = "Username is too short.";
				}
				else
				{
					foreach (char c_ in value_.Trim())
					{
						if (!char.IsLetterOrDigit(c_) && c_ != '_' && c_ != '.')
						{
							error_ = "Username may hold letters and digits only.";
							break;
						}
					}
				}
				break;
			case Type.Email:
				{
					string mail_ = value_.Trim();
					int at_ = mail_.IndexOf('@');
					if (at_ <= 0 || at_ != mail_.LastIndexOf('@') || mail_.IndexOf('.', at_) < at_ + 2 || mail_.EndsWith("."))
					{
						error_ = "Email is invalid.";
					}
				}
				break;
			case Type.Password:
				if (value_.Length < MIN_PASSWORD_LENGTH)
				{
					error_ = "Password is too short.";
				}
				break;
			case Type.RepeatPassword:
				CreateAccountInputField password_ = GetFieldsInGroupOf(this).Find(x => x._type == Type.Password);
				if (password_ != null && password_.ValueInternal != value_)
				{
					error_ = "Passwords do not match.";
				}
				break;
		}

		// A name or e-mail that the server said is taken keeps its message.
		if (bRefreshMessages_ && (error_.Length > 0 || (_type == Type.UserName ? UsernameAvailable : _type != Type.Email || EmailAvailable)))
		{
			SetMessage(error_);
		}
		return error_.Length == 0;
	}

	protected override void OnChange()
	{
		base.OnChange();
		bool bCorrect_ = GetBFieldIsFilledCorrectly(true);
		if (bCorrect_)
		{
			SetMessage(string.Empty);
			if (_type == Type.UserName)
			{
				UsernameAvailable = true;
				UserProfile.CheckUsernameAvailable(ValueInternal.Trim());
			}
			else if (_type == Type.Email)
			{
				EmailAvailable = true;
				UserProfile.CheckEmailAvailable(ValueInternal.Trim());
			}
		}
		RefreshFormButtons();
	}

	private void SetMessage(string text_)
	{
		if (_message != null)
		{
			_message.text = text_;
		}
	}
}
