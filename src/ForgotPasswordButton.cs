/// <summary>
/// The login screen's "Forgot Password" button: opens the reset-password screen, where the player
/// types the e-mail that the reset instructions are sent to.
/// </summary>
public class ForgotPasswordButton : Button3DBase
{
	private void OnClick()
	{
		ResetPasswordScreen.ShowMenu(true);
	}
}
