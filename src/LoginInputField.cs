/*
 * Submitting any of these fields triggers the login button's click.
 */
using UnityEngine;

public class LoginInputField : RWInputField
{
	protected override void OnSubmit()
	{
		LogInButton.ClickMe();
	}
}
