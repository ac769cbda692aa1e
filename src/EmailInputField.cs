/*
 * Keeps the live field in a static so that static calls can reach it. Awake registers it and sets
 * the localized placeholder, and OnDestroy unregisters it. Value reads and writes the field's
 * ValueInternal, and a write is dropped when no field is registered.
 */
using UnityEngine;

/// <summary>
/// The user name (or e-mail) field of the login screen. Value reads as an empty string without an
/// instance.
/// </summary>
public class EmailInputField : LoginInputField
{
	private static EmailInputField instance;

	protected override void Awake()
	{
		base.Awake();
		EmailInputField.instance = this;
		RefreshTextsToFitCurrentLanguage();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// The check keeps an older field being destroyed from unregistering a newer one that has
		// already registered.
		if (EmailInputField.instance == this)
		{
			EmailInputField.instance = null;
		}
	}

	public static void RefreshTextsToFitCurrentLanguage()
	{
		if (RWUtils.IsNull<EmailInputField>(EmailInputField.instance, "EmailInputField instance"))
		{
			return;
		}
		if (RWUtils.IsNull<UIInput>(EmailInputField.instance.MyInput, "EmailInputField MyInput"))
		{
			return;
		}
		string text_ = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Login", "EmailInputField" });
		// The placeholder falls back to "Username" when the language has no string for it.
		EmailInputField.instance.MyInput.defaultText = RWUtils.GetIsNullOrEmptyForMultilanguage(text_, "EmailInputField") ? "Username" : text_;
	}

	public static string Value
	{
		get
		{
			if (RWUtils.IsNull<EmailInputField>(EmailInputField.instance, "EmailInputField get"))
			{
				return string.Empty;
			}
			return EmailInputField.instance.ValueInternal;
		}
		set
		{
			if (RWUtils.IsNull<EmailInputField>(EmailInputField.instance, "EmailInputField set"))
			{
				return;
			}
			EmailInputField.instance.ValueInternal = value;
		}
	}
}
