/*
 * Shows login error or warning text through one registered instance. Show sets the text red for
 * errors or yellow for warnings; with no instance or no TextMeshPro it does nothing.
 */
using TMPro;
using UnityEngine;

public class LoginErrorMessage : MonoBehaviour
{
	private TextMeshPro _textMesh;

	private static LoginErrorMessage instance;

	private void Awake()
	{
		LoginErrorMessage.instance = this;
		this._textMesh = base.GetComponent<TextMeshPro>();
	}

	public static void Show(string text_, bool bAsWarning_ = false)
	{
		if (RWUtils.IsNull<LoginErrorMessage>(LoginErrorMessage.instance, "1"))
		{
			return;
		}
		if (RWUtils.IsNull<TextMeshPro>(LoginErrorMessage.instance._textMesh, "2"))
		{
			return;
		}
		LoginErrorMessage.instance._textMesh.color = ((!bAsWarning_) ? Color.red : Color.yellow);
		RWUtils.RWSetTextMultilanguage(LoginErrorMessage.instance._textMesh, text_, string.Empty, null, false);
	}

	public static void Clear()
	{
		// Reuses Show with an empty string, which also resets the colour to red.
		LoginErrorMessage.Show(string.Empty, false);
	}
}
