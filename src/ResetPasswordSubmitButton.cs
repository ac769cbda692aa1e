/// <summary>
/// Submit button of the reset-password screen. It starts disabled in Awake until
/// ResetPasswordInputField enables it for a valid email. A click while it is enabled and has text
/// hides the screen. The callback passed to ShowMenu then shows ProgressBar and either sends the
/// change-password request or shows a failure message for an invalid email. The email text is
/// captured before hiding.
/// </summary>
public class ResetPasswordSubmitButton : Button3DBase
{
	private static ResetPasswordSubmitButton instance;

    protected override void Awake()
    {
        base.Awake();
        ResetPasswordSubmitButton.instance = this;
        ResetPasswordSubmitButton.SetEnabled(false);
    }

    private void OnClick()
	{
		if (base.CurrentState == Button3DBase.State.Disabled)
		{
			return;
		}
		string text_ = ResetPasswordInputField.Value;
		if (string.IsNullOrEmpty(text_))
		{
			return;
		}
		ResetPasswordScreen.ShowMenu(false, delegate
		{
			ProgressBar.Show(null);
			if (!TestEmail.IsEmail(text_))
			{
				ProgressBar.ShowFailedMessage("Email is not valid!", null);
			}
			else
			{
				UserProfile.SendChangePasswordRequest(text_, null);
			}
		});
	}

	public static void SetEnabled(bool bEnabled_)
	{
		if (RWUtils.IsNull<ResetPasswordSubmitButton>(ResetPasswordSubmitButton.instance, "40 instance"))
		{
			return;
		}
		ResetPasswordSubmitButton.instance.SetEnabledInternal(bEnabled_);
	}

	private void SetEnabledInternal(bool bEnabled_)
	{
		base.SetState((!bEnabled_) ? Button3DBase.State.Disabled : Button3DBase.State.Normal);
	}
}
