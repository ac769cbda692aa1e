/*
 * Shows the intro scene's game-status panel. Show forwards a result to the registered instance,
 * which activates the maintenance object or the outdated-version object. On mobile, clicking while
 * the outdated-version object is active opens the game page through ZalteNiaSparksManager.
 */
using UnityEngine;

public class LogoIntroGameStatusMessage : MonoBehaviour
{
	[SerializeField]
	private GameObject _versionNotUpToDate;

	[SerializeField]
	private GameObject _gameUnderMaintenance;

	private static LogoIntroGameStatusMessage instance;

	private void Awake()
	{
		LogoIntroGameStatusMessage.instance = this;
	}

	private void OnDestroy()
	{
		LogoIntroGameStatusMessage.instance = null;
	}

	private void OnClick()
	{
		if (RWUtils.IsMobile && RWUtils.GetIsActive(this._versionNotUpToDate, "1"))
		{
			ZalteNiaSparksManager.OpenGamePageMobile();
		}
	}

	public static void Show(ZalteNiaSparksCallbacksManager.GameStatusCheckResult result_)
	{
		if (RWUtils.IsNull<LogoIntroGameStatusMessage>(LogoIntroGameStatusMessage.instance, "1"))
		{
			return;
		}
		LogoIntroGameStatusMessage.instance.ShowInternal(result_);
	}

	private void ShowInternal(ZalteNiaSparksCallbacksManager.GameStatusCheckResult result_)
	{
		// Any result other than UnderMaintenance or VersionDontMatch is logged as an error.
		// LogoIntroToLogInSwitcher calls Show only with those two values.
		if (result_ == ZalteNiaSparksCallbacksManager.GameStatusCheckResult.UnderMaintenance)
		{
			RWUtils.SetActiveWithLog(this._gameUnderMaintenance, true, "2");
		}
		else if (result_ != ZalteNiaSparksCallbacksManager.GameStatusCheckResult.VersionDontMatch)
		{
			RWDebug.LogError("NO CASE FOUND FOR " + result_);
		}
		else
		{
			RWUtils.SetActiveWithLog(this._versionNotUpToDate, true, "1");
		}
	}
}
