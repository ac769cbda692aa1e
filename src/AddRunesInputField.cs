/// <summary>
/// Submitting adds the typed amount to the current player's runes.
/// </summary>
public class AddRunesInputField : RWInputField
{
	protected override void Awake()
	{
		base.Awake();
		if (RWUtils.IsNull<UIInput>(this.MyInput, "9 MyInput"))
		{
			return;
		}
		this.MyInput.onSubmit.Add(new EventDelegate(this, "AddRunes"));
	}

	private void AddRunes()
	{
		UserProfile.CurrentData.MyPlayerParams.Runes += this.MyInput.value.ToInt(-1);
	}
}
