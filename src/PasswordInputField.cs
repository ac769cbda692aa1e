/*
 * Password field of the login screen, registered as a single static instance. Awake sets its
 * placeholder from the current language, and the static RefreshTextsToFitCurrentLanguage can set
 * it again after a language change. Submitting it triggers login through the LoginInputField base.
 * On desktop it also registers for per-frame updates.
 */
using UnityEngine;

public class PasswordInputField : LoginInputField, IRWUpdate
{
	private static PasswordInputField instance;

	protected override void Awake()
	{
		base.Awake();
		PasswordInputField.instance = this;
        RefreshTextsToFitCurrentLanguage();
        if (RWUtils.IsDesktop)
		{
			RWUpateFuncitons.RWStartUpdating(this);
		}
	}

	protected override void OnDestroy()
	{
        base.OnDestroy();
        RWUpateFuncitons.RWStopUpdating(this);
    }

	public static void RefreshTextsToFitCurrentLanguage()
	{
		if (RWUtils.IsNull<PasswordInputField>(PasswordInputField.instance, "47"))
		{
			return;
		}
		PasswordInputField.instance.RefreshTextToFitCurrentLanguageInternal();
	}

	private void RefreshTextToFitCurrentLanguageInternal()
	{
		if (RWUtils.IsNull<UIInput>(this.MyInput, "53"))
		{
			return;
		}
		string @string = RWUIMultilanguageManager.GetString(new string[]
		{
			"Scenes",
			"Login",
			"PasswordInputField"
		});
		this.MyInput.defaultText = @string;
	}

    public bool IsUpdating { get; set; }

    public void RWUpdate()
	{
	}

	/// <summary>
	/// Hides the base Value so callers such as LogInButton can read the field statically. Reading
	/// with no instance returns an empty string; writing with no instance does nothing.
	/// </summary>
	public new static string Value
	{
		get
		{
			if (RWUtils.IsNull<PasswordInputField>(PasswordInputField.instance, "1"))
			{
				return string.Empty;
			}
			return PasswordInputField.instance.ValueInternal;
		}
		set
		{
			if (RWUtils.IsNull<PasswordInputField>(PasswordInputField.instance, "2"))
			{
				return;
			}
			PasswordInputField.instance.ValueInternal = value;
		}
	}
}
