/// <summary>
/// Exposes the registered check box's state statically. Reading gives false when no instance
/// exists, and writing with no instance does nothing.
/// </summary>
public class RememberMeCheckBox : CheckBox
{
	private static RememberMeCheckBox instance;

	protected override void Awake()
	{
		base.Awake();
		RememberMeCheckBox.instance = this;
	}

	public static new bool IsChecked
	{
		get
		{
			return !RWUtils.IsNull<RememberMeCheckBox>(RememberMeCheckBox.instance, "get") && RememberMeCheckBox.instance.IsCheckedInternal;
		}
		set
		{
			if (RWUtils.IsNull<RememberMeCheckBox>(RememberMeCheckBox.instance, "set"))
			{
				return;
			}
			RememberMeCheckBox.instance.IsCheckedInternal = value;
		}
	}
}
