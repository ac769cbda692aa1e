using UnityEngine;

/// <summary>
/// The "I agree to the terms" box of the create-account forms. Its label turns red when the form
/// is sent unticked and back to its colour on the next click.
/// </summary>
public class TermsOfUseCheckBox : CheckBox
{
	[SerializeField]
	private UILabel _label;

	private Color _defaultColor = Color.white;

	protected override void Awake()
	{
		base.Awake();
		if (_label == null)
		{
			_label = GetComponentInChildren<UILabel>();
		}
		if (_label != null)
		{
			_defaultColor = _label.color;
		}
	}

	protected override void OnClick()
	{
		base.OnClick();
		SetTextColor(_defaultColor);
		if (CreateAccountMenuSettingsMobile.Instance != null)
		{
			CreateAccountButtonSettingsMobile.RefreshState();
		}
		CreateAccountMenu.RefreshCreateButton();
	}

	public void SetTextColor(Color color_)
	{
		if (_label != null)
		{
			_label.color = color_;
		}
	}
}
