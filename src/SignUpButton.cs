/// <summary>
/// Clicking opens the account-creation menu through CreateAccountMenu.Show.
/// </summary>
public class SignUpButton : Button3DBase
{
	private void OnClick()
	{
		CreateAccountMenu.Show();
	}
}
