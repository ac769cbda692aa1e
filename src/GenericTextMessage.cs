using TMPro;
using UnityEngine;

/// <summary>
/// Singleton tween panel that shows a one-off text message and can log the user out once the
/// message has finished hiding.
/// </summary>
public class GenericTextMessage : TweenPanelSingleton<GenericTextMessage>
{
    #region Fields & Properties
    [SerializeField] private TextMeshPro _textMesh_text;
    #endregion

	#region Static Methods
	public static void Show(string text_, bool bLogOutOnHideMessageFinished_ = false)
	{
		// Shows the panel before the instance is checked, so a missing instance returns with
		// nothing displayed.
		ShowProtectedStatic();

        if(RWUtils.IsNull(_instance, "1"))
            return;

		_instance.SetText(text_);
        // The logout is tied only to the next hide, so it runs once.
        if(bLogOutOnHideMessageFinished_)
        {
            _instance.AddToNextOnHideFinish(delegate
            {
                ZalteNiaSparksManager.GSLogOut();
            });
        }
	}
    #endregion


    #region Methods
	void SetText(string text_)
	{
		RWUtils.RWSetTextMultilanguage(_textMesh_text, text_, "2");
	}
    #endregion


    #region Pointers Tween Related Overrides
	protected override Vector3 GetShowPosition()
	{
		// The panel is always centred on x and y.
		return new Vector3(0f, 0f, 23); //in front of everything

	}
	#endregion
}
