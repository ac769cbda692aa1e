/*
 * Reports which scene is active by reading the active scene's name from SceneManager on every
 * access and comparing it with the matching name from Constants. Nothing is cached, so results
 * follow scene loads immediately.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneInfo
{
	public static string Name
	{
		get { return SceneManager.GetActiveScene().name; }
	}

	public static Constants.SceneName EnumName
	{
		// Parses the same name into Constants.SceneName, so it relies on scene names matching that
		// enum's member names; RWUtils.GetAsEnum decides what happens when a name has no match.
		get { return RWUtils.GetAsEnum<Constants.SceneName>( SceneManager.GetActiveScene().name ); }
	}

	public static bool InLogin
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetLoginSceneName(); }
	}

	public static bool InSingleplayer
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetSingleplayerSceneName(); }
	}

	public static bool InAdventure
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetAdventureSceneName(); }
	}

	public static bool InEvent
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetEventSceneName(); }
	}

	public static bool InFriendlyChallenge
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetFriendlyChallengeSceneName(); }
	}

	public static bool InOpenChest
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetOpenChestSceneName(); }
	}

	public static bool InTutorial
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetTutorialSceneName(); }
	}

	public static bool InGame
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetGameSceneName(); }
	}

	public static bool InEndGame
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetEndGameSceneName(); }
	}

	public static bool InMultiplayer
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetMultiplayerSceneName(); }
	}

	public static bool InShop
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetShopSceneName(); }
	}

	public static bool InDeckBuilder
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetDeckBuilderSceneName(); }
	}

	public static bool InMainMenu
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetMainMenuSceneName(); }
	}

	public static bool InIntro
	{
		get { return SceneManager.GetActiveScene().name == Constants.GetIntroSceneName(); }
	}

}
