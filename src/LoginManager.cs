/*
 * Prepares the login scene: destroys the tutorial object, stops music, and on first run forces a
 * language choice. A player-prefs key records that the menu was shown. IsValid reports whether a
 * manager is live.
 */
using System;
using UnityEngine;

public class LoginManager : MonoBehaviour
{
	private static LoginManager instance;

    public static bool IsValid
    {
		get
		{
			return LoginManager.instance != null;
		}
    }
	
	private void Awake()
	{
		LoginManager.instance = this;
		TutorialDontDestroyOnLoad.DestroyMe();
		MusicManager.StopMusic();
	}

	private void OnDestroy()
	{
		if (LoginManager.instance == this)
		{
			LoginManager.instance = null;
		}
	}

	private void Start()
	{
		if (!RWPlayerPrefs.Contains(RWPlayerPrefs.Type.BSeenLanguageMenu))
		{
			ChooseLanguageMenu.ShowAndForceUserToChoose();
			RWPlayerPrefs.SetString(RWPlayerPrefs.Type.BSeenLanguageMenu, "1");
		}
	}
}
