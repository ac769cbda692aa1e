/*
 * Email field of the reset-password screen. Each change enables the submit button only when the
 * text is non-empty and passes TestEmail.IsEmail, and disables it otherwise. The static Value
 * reads or writes the registered instance's text; it returns an empty string, or does nothing,
 * when there is no instance.
 */
using UnityEngine;

public class ResetPasswordInputField : RWInputField
{
	private static ResetPasswordInputField instance;

	protected override void Awake()
	{
		base.Awake();
		ResetPasswordInputField.instance = this;
	}

	protected override void OnChange()
	{
		base.OnChange();
		if (!string.IsNullOrEmpty(this.ValueInternal) && TestEmail.IsEmail(this.ValueInternal))
		{
			ResetPasswordSubmitButton.SetEnabled(true);
		}
		else
		{
			ResetPasswordSubmitButton.SetEnabled(false);
		}
	}

	public new static string Value
	{
		get
		{
			if (RWUtils.IsNull<ResetPasswordInputField>(ResetPasswordInputField.instance, "42 instance"))
			{
				return string.Empty;
			}
			return ResetPasswordInputField.instance.ValueInternal;
		}
		set
		{
			if (RWUtils.IsNull<ResetPasswordInputField>(ResetPasswordInputField.instance, "17 instance"))
			{
				return;
			}
			ResetPasswordInputField.instance.ValueInternal = value;
		}
	}
}
