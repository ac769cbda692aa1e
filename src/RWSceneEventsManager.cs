using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-load callbacks for static code: every load, the next load only, and the next load once
/// its opening sequence (fade, quests and reward panels) has finished. Also tells whether the game
/// is quitting, so that the disconnect on quit is not reported as lost connection.
/// </summary>
public static class RWSceneEventsManager
{
    /// <summary>
    /// Runs on every scene load.
    /// </summary>
    public static Action<Scene> OnSceneLoadedAction;

    /// <summary>
    /// Runs once, on the next scene load, and is then cleared.
    /// </summary>
    public static Action<Scene> OnNextSceneLoadedAction;

    /// <summary>
    /// Set by MBInstance when the application quits.
    /// </summary>
    public static bool IsQuitingGame;

    static RWSceneEventsManager()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    static void OnSceneLoaded(Scene scene_, LoadSceneMode mode_)
    {
        if (OnSceneLoadedAction != null)
        {
            OnSceneLoadedAction(scene_);
        }
        Action<Scene> next_ = OnNextSceneLoadedAction;
        OnNextSceneLoadedAction = null;
        if (next_ != null)
        {
            next_(scene_);
        }
    }

    /// <summary>
    /// onFinish_ runs after the next scene has loaded and its opening sequence has finished.
    /// </summary>
    public static void AddToNextSceneLoadedAfterAllRoutinesHasFinished(Action onFinish_)
    {
        OnNextSceneLoadedAction += (Scene x) => BlackSpriteCover.AddOnNextSequenceFinish(onFinish_);
    }

    /// <summary>
    /// Back to the multiplayer menu after the opponent left, where a message tells the player so.
    /// </summary>
    public static void LoadMultiplayerMenuWithOpponentLeftMessage()
    {
        AddToNextSceneLoadedAfterAllRoutinesHasFinished(() =>
        {
            string text_ = RWUIMultilanguageManager.GetString("Global", "Messages", "OpponentLeftTheGame");
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Your opponent has left the game.", "RWSEM1");
            GenericTextMessage.Show(text_);
        });
        UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InMultiplayerMenu);
        RWUtils.LoadSceneWithFade(Constants.GetMultiplayerSceneName());
    }
}
