/*
 * Validates the mobile settings create-account form and submits it when this 3D button is clicked.
 * Validation checks every input field plus the static email and username availability flags, and
 * enables the button only when all pass and the agree box is checked. On click it revalidates,
 * calls Show(false) on the menu and, in its callback, starts a progress bar, gathers the
 * credentials by field type and passes them to UserProfile.
 */
using UnityEngine;
using System;

using GameSparks.Api;
using GameSparks.Api.Responses;
using GameSparks.Api.Requests;

public class CreateAccountButtonSettingsMobile : Button3DBase
{
	private static CreateAccountButtonSettingsMobile instance;

	protected override void Awake()
	{
		base.Awake();
		
		// RefreshState reaches the button through this static, so the most recently awoken
		// instance wins.
		instance = this;
	}
	private void OnClick()
	{	
		CreateAccountMenuSettingsMobile menu_ =  CreateAccountMenuSettingsMobile.Instance;
		if(RWUtils.IsNull(menu_, "21"))
		{
			return;
		}
		
		if( !RefreshStateInternal(false))
		{
			return;
		}
		
		if (   RWUtils.IsValid(menu_.agree,  "27") 
			&& menu_.agree.IsChecked)
		{
			CreateAccountMenuSettingsMobile.Show(false, () => 
			{
				string strCreatingAccount = RWUIMultilanguageManager.GetString(new string[]{"Global", "ProgressBar","CreatingAccount"});
				strCreatingAccount = !RWUtils.GetIsNullOrEmptyForMultilanguage(strCreatingAccount, "32")? strCreatingAccount : "Creating Account..." ; 
				ProgressBar.SetText( strCreatingAccount, ProgressBar.Status.Normal ); 
				ProgressBar.Show( true ); 
				ProgressBar.ResetValue(); 
				ProgressBar.LerpValueTo(0.5f, 1.0f); 

				RegistrationInfo info = new RegistrationInfo();

				// Fields are matched by type, so a later field of the same type overwrites an
				// earlier one's value.
				for (int i = 0; i < menu_.fields.Count; i++)
				{
					if( !RWUtils.IsIndexValid(menu_.fields, i, "43" )) continue;
					if(RWUtils.IsNull(menu_.fields[i],"44"))
					{
						continue;
					}
					CreateAccountInputField cur = menu_.fields[i];
              
                    if (cur.MyType == CreateAccountInputField.Type.Email)
						info.EMail = cur.MyInput.value;

                    if (cur.MyType == CreateAccountInputField.Type.UserName)
						info.UserName = cur.MyInput.value;

                    if (cur.MyType == CreateAccountInputField.Type.Password)
						info.Password = cur.MyInput.value;
				}

				UserProfile.RegisterAccountFromSettingsMobile(info );

			});
		}
		else if ( RWUtils.IsValid(menu_.agree,  "62" ) )
		{
			menu_.agree.SetTextColor( Color.red ); 
		}
	}

	public static void RefreshState()
	{
		if( RWUtils.IsNull( instance,"78"))
		{
			return;
		}

		instance.RefreshStateInternal(true);
	}
	public bool RefreshStateInternal(bool bRefreshMessages_)
	{
		bool val = true;

		CreateAccountMenuSettingsMobile menu_ =  CreateAccountMenuSettingsMobile.Instance;
		if(RWUtils.IsValid(menu_,  "69" ))
		{
			foreach(CreateAccountInputField cur in menu_.fields)
			{
				if (!cur.GetBFieldIsFilledCorrectly (bRefreshMessages_)) {
					val = false;
				}
			}
		}
		if (!CreateAccountInputField.EmailAvailable) {
			val = false;
		}
		if (!CreateAccountInputField.UsernameAvailable) {
			val = false;
		}
		// If the menu is missing, val can still be true, but the button stays disabled.
		SetEnabled(val && menu_ && menu_.agree && menu_.agree && menu_.agree.IsChecked );
		// Ignores the agree box, so OnClick checks it separately.
		return val;
	}
	private void SetEnabled( bool bEnabled_ )
	{
		SetState( bEnabled_ ? Button3DBase.State.Normal : Button3DBase.State.Disabled );
	}
}
