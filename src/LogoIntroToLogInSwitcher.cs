/*
 * Drives the intro scene from startup to login. With no internet it only shows a message.
 * Otherwise a coroutine waits for GameSparks, checks the game status, fetches asset bundles, sets
 * the UI language, and then either logs in automatically (Facebook, Google Play or Steam) or loads
 * the login scene. Each stage updates LogoIntroProgressBar. A timeout, a blocking status or a
 * failed step ends the routine with a message left on screen. The static
 * BWaitForUILanguageToFetchedFromServer flag is cleared by the language callbacks and polled by
 * the routine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogoIntroToLogInSwitcher : MonoBehaviour
{
	public static LogoIntroToLogInSwitcher instance;

	public static bool BWaitForUILanguageToFetchedFromServer = true;

	[SerializeField]
	private GameObject _timeoutMessage;

	[SerializeField]
	private GameObject _noInternetConnectionMessage;


	private void Awake()
	{
		LogoIntroToLogInSwitcher.instance = this;
	}

	private void Start()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
            RWUtils.SetActiveWithLog(this._noInternetConnectionMessage, true, "26");
        }
		else
		{
            // The coroutine runs on MBInstance.Instance rather than on this component, so its
            // lifetime follows that object.
            MBInstance.Instance.StartCoroutine(this.StartLoginRoutine());
			GameSparks.Core.GS.GameSparksAvailable += new Action<bool>(this.OnGameSparksConnected);
		}
	}

	private void OnGameSparksConnected(bool bConnected_)
	{
		// The handler only unsubscribes itself. The removal matches because it builds an equal
		// delegate from the same method and target.
		GameSparks.Core.GS.GameSparksAvailable -= new Action<bool>(this.OnGameSparksConnected);
	}

	public IEnumerator StartLoginRoutine()
	{
		// Debug builds outside the editor wait here until a development asset-bundle path has been
		// set.
		if (RWDebug.IsDebug && !Application.isEditor)
		{
			while (RWAssetBundlesManager.Dev_ForceAssetBundlePath == string.Empty)
			{
				yield return null;
			}
		}
		ZalteNia.GameManager.BDebuggingMode = false;
		if (!GameSparks.Core.GS.Available)
		{
			float secondsWaited = 0f;
			float secondsSinceDotsChanged = 0f;
			int numberOfDots = 2;
			while (!GameSparks.Core.GS.Available)
			{
				// Waited time only grows while the progress bar exists, so without a bar the
				// 20-second timeout never triggers.
				if (LogoIntroProgressBar.Instance != null)
				{
					float deltaTime = Time.deltaTime;
					secondsWaited += deltaTime;
					secondsSinceDotsChanged += deltaTime;
					if (secondsSinceDotsChanged > 1f)
					{
						secondsSinceDotsChanged = 0f;
						if (RWUtils.IsValid<LogoIntroProgressBar>(LogoIntroProgressBar.Instance, "63", LogType.Error))
						{
							// numberOfDots starts at 2 and becomes 3, 0, 1, 2, 3 once per second,
							// giving "Connecting...", "Connecting", "Connecting." and so on.
							numberOfDots++;
							numberOfDots %= 4;
							string str = string.Empty;
							for (int i = 0; i < numberOfDots; i++)
							{
								str += ".";
							}
							LogoIntroProgressBar.SetText("Connecting" + str);
						}
					}
				}
				// After 20 s the timeout message is shown once and the routine ends for good, even
				// if GameSparks connects later.
				if (secondsWaited > 20f)
				{
					if (!RWUtils.GetIsActiveSafe(this._timeoutMessage))
					{
						RWUtils.SetActiveSafe(this._timeoutMessage, true);
						LogoIntroProgressBar.SetText("Timeout. Please check your internet connection.");
					}
					yield break;
				}
				yield return null;
			}
		}
		LogoIntroProgressBar.SetValue(1f);
		// The check is only started if no result exists yet.
		if (ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult == ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Waiting)
		{
			LogoIntroProgressBar.SetText("Checking game's version...");
			ZalteNiaSparksCallbacksManager.CheckGameStatus(null, null);
			float valueOfFakeProgressBar = 0f;
			while (ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult == ZalteNiaSparksCallbacksManager.GameStatusCheckResult.Waiting)
			{
				// Adds a tenth of the frame time, so the bar fills in about 10 s and then wraps to
				// zero; at 50 fps each frame adds 0.002.
				valueOfFakeProgressBar += Time.deltaTime / 10f;
				LogoIntroProgressBar.SetValue(valueOfFakeProgressBar);
				if (valueOfFakeProgressBar >= 1f)
				{
					valueOfFakeProgressBar = 0f;
				}
				yield return null;
			}
			LogoIntroProgressBar.SetValue(1f);
			// Only an outdated version or maintenance stops the routine here; AllGood and Failed
			// both continue.
			switch (ZalteNiaSparksCallbacksManager.MyGameStatusCheckResult)
			{
			case ZalteNiaSparksCallbacksManager.GameStatusCheckResult.VersionDontMatch:
				LogoIntroProgressBar.SetNotUpToDateText();
				LogoIntroGameStatusMessage.Show(ZalteNiaSparksCallbacksManager.GameStatusCheckResult.VersionDontMatch);
				yield break;
			case ZalteNiaSparksCallbacksManager.GameStatusCheckResult.UnderMaintenance:
				LogoIntroProgressBar.SetText("Game is under maintenance.");
				LogoIntroGameStatusMessage.Show(ZalteNiaSparksCallbacksManager.GameStatusCheckResult.UnderMaintenance);
				yield break;
			}
		}
		if (RWUtils.IsBazaar && RWUtils.IsDesktop && RWArioManager.Init() != Ario.Result.Ok)
		{
			string inNeedToLoginToolText = RWArioManager.GetPleaseRunTheHameViaArioMessage();
			inNeedToLoginToolText = NBidi.NBidi.LogicalToVisual(inNeedToLoginToolText);
			LogoIntroProgressBar.SetText(inNeedToLoginToolText);
			yield break;
		}
		if (!RWAssetBundlesManager.BDebugFromLocal)
		{
			// The nullable bool has three states: null while waiting, then the callback's result.
			// The loop below has no timeout, and a false result shows the timeout message.
			bool? bSuccess = default(bool?);
			Action<bool> action = delegate (bool lbSuccess_)
			{
				bSuccess = new bool?(lbSuccess_);
			};
			ZalteNiaSparksCallbacksManager.GetIntroSceneAssetBundles(action);
			while (bSuccess == null)
			{
				yield return null;
			}
			if (bSuccess != null && bSuccess.GetValueOrDefault() == false)
			{
				RWUtils.SetActiveWithLog(this._timeoutMessage, true, "1");
				yield break;
			}
		}
		yield return RWAssetBundlesManager.DownloadServerMD5List();
		yield return RWAssetBundlesManager.LoadOrDownloadAssetBundlesManifest();
		yield return RWAssetBundlesManager.LoadOrDownloadAssetBundlesForLoginOnly();
		yield return CoroutinesYieldsCollection.GetForDuration(1f);
		RWFacebookManager.fbError = false;
		ZalteNiaSparksManager.SendEnteredGameLogToServer();
		ZalteNiaSparksManager.SetupEnviornments();
		// The same delegate is passed as both the success and the failure callback, so the flag is
		// cleared either way.
		Action onLanguageSet = delegate
		{
			LogoIntroToLogInSwitcher.BWaitForUILanguageToFetchedFromServer = false;
		};
		if (RWPlayerPrefs.Contains(RWPlayerPrefs.Type.language))
		{
			string languageText = RWPlayerPrefs.GetString(RWPlayerPrefs.Type.language);
			UserProfile.LanguageType language = RWUtils.GetAsEnum<UserProfile.LanguageType>(languageText, "1", UserProfile.LanguageType.EN);
			UserProfile.SetlanguageAtIntroScene(language, onLanguageSet, onLanguageSet);
		}
		else
		{
			UserProfile.SetlanguageAtIntroScene(UserProfile.LanguageType.EN, onLanguageSet, onLanguageSet);
		}
		// The wait is skipped if a callback has already cleared the flag. Otherwise the bar fills
		// over about 10 s, and at full the flag is forced off after an error is logged.
		if (LogoIntroToLogInSwitcher.BWaitForUILanguageToFetchedFromServer)
		{
			LogoIntroProgressBar.SetText("Collecting Data...");
			float languageWaitProgress = 0f;
			while (LogoIntroToLogInSwitcher.BWaitForUILanguageToFetchedFromServer)
			{
				if (LogoIntroProgressBar.Instance != null)
				{
					languageWaitProgress += Time.deltaTime / 10f;
					LogoIntroProgressBar.SetValue(languageWaitProgress);
					if (languageWaitProgress >= 1f)
					{
						RWDebug.LogWError("BWaitForUILanguageToFetchedFromServer is true for more than 10 seconds...");
						LogoIntroToLogInSwitcher.BWaitForUILanguageToFetchedFromServer = false;
						break;
					}
				}
				yield return null;
			}
		}
		RWFacebookManager.TryToLoadFacebookAuthToken();
		// Automatic login is tried in this order: Facebook (a non-debug build with a saved token,
		// or any Facebook build), then Google Play, then Steam. If none applies, the login scene
		// is loaded.
		if ((!RWDebug.IsDebug && RWFacebookManager.fbAuthToken != string.Empty) || RWUtils.IsFaceBook)
		{
			if (RWDebug.IsDebug)
			{
				RWDebug.Log("URWFacebookManager.fbAuthToken " + (RWFacebookManager.fbAuthToken != string.Empty ? "set" : "empty"));
			}
			BlackSpriteCover.ShowInstantBlack();
			// A loaded token uses the already-logged-in Facebook type; otherwise a fresh Facebook
			// login is requested.
			if (RWFacebookManager.fbAuthToken != string.Empty)
			{
				UserProfile.LoginAndStartScene(UserProfile.LoginType.FacebookLoggedIn, string.Empty, string.Empty);
			}
			else
			{
				UserProfile.LoginAndStartScene(UserProfile.LoginType.Facebook, string.Empty, string.Empty);
			}
		}
		else if (!RWDebug.IsDebug && RWGooglePlayManager.GetBShouldLoginAutomatically())
		{
			if (RWDebug.IsDebug)
			{
				RWDebug.Log("RWGooglePlayManager.GetBShouldLoginAutomatically");
			}
			BlackSpriteCover.ShowInstantBlack();
			UserProfile.LoginAndStartScene(UserProfile.LoginType.GooglePlayLoggedIn, string.Empty, string.Empty);
		}
		else if (!RWDebug.IsDebug && RWUtils.IsSteam && RWSteamManager.GetBShouldLoginAutomatically())
		{
			if (RWDebug.IsDebug)
			{
				RWDebug.Log("RWSteamManager.GetBShouldLoginAutomatically");
			}
			BlackSpriteCover.ShowInstantBlack();
			UserProfile.LoginAndStartScene(UserProfile.LoginType.SteamLoggedIn, string.Empty, string.Empty);
		}
		else
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene(Constants.GetLoginSceneName());
		}
	}
}
