/*
 * Handles the Escape key: on each press it either closes what is on top or opens EscMenu. RWUpdate
 * applies a static switch, then the scene-dependent checks in GetCanBeOpenedOrClosed, then picks a
 * target: the language menu first, then the current MenuPanel, and EscMenu only when neither is
 * showing. PreventOpening, AllowOpening and ResetStaticVariables all write the same static flag,
 * so one call affects every instance.
 */
using ZalteNia;
using FriendlyChallenge;
using Multiplayer;
using Singleplayer;
using UnityEngine;
using GameManager = ZalteNia.GameManager;

public class EscMenuManager : MonoBehaviour, IRWUpdate
{
    /// <summary>
    /// When false, Escape does nothing at all: it neither opens EscMenu nor closes a panel.
    /// </summary>
    private static bool _bAllowOppening = true;
    private void Awake()
    {
        RWUpateFuncitons.RWStartUpdating(this);
    }
    public static void PreventOpening()
    {
        _bAllowOppening = false;
    }
    public static void AllowOpening()
    {
        _bAllowOppening = true;
    }
    public static void ResetStaticVariables()
    {
        _bAllowOppening = true;
    }

    #region IRWUpdate impelmentation
    public bool IsUpdating { get; set; }

    public void RWUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!_bAllowOppening)
                return;

            // These checks block closing as well as opening, because they run before any target is
            // chosen.
            if (!GetCanBeOpenedOrClosed())
                return;

            if (ChooseLanguageMenu.IsVisible)
            {
                ChooseLanguageMenu.HideIfNotForcingUserToChoose();
            }
            else if (MenuPanel.Current != null)
            {
                // This is an exact type comparison, so a subclass of
                // GameVersionIsNotUpToDateMessage would still be closed, unlike the `is` checks
                // further down.
                if (MenuPanel.Current.GetType() == typeof(GameVersionIsNotUpToDateMessage))
                    return;
                MenuPanel.Current.ShowAnimate(false);
            }
            else
            {
                // Reached only when no MenuPanel is current, so these two panels block opening
                // EscMenu but are never closed here.
                if (MainMenu.RegularQuestsMenu.IsVisible)
                {
                    RWDebug.Log("MainMenu.RegularQuestsMenu was visible!");
                    return;
                }

                if (RewardsMenuPanel.IsVisible)
                {
                    RWDebug.Log("AnimationPanel was visible!");
                    return;
                }

                EscMenu.Show();
            }
        }
    }

    private bool GetCanBeOpenedOrClosed()
    {
        // In a game only the end-of-game checks apply; the drag, progress and panel checks in the
        // last branch run only outside game and singleplayer scenes.
        if (SceneInfo.InGame)
        {
            if (GameManager.Me.BGameHasEnded)
                return false;

            if (TweenWindow.Current is EndGameResultsDisplay)
                return false;
        }
        else if (SceneInfo.InSingleplayer)
        {
            if (!SingleplayerManager.BInitiated)
                return false;
        }
        else
        {
            if (CardDragDropBase.CurrentlyDragged != null)
                return false;

            if (ProgressBar.IsVisible)
                return false;

            if (SearchingForGamePanel.IsVisible)
                return false;

            if (FriendlyChallengeReadyPanel.IsVisible)
                return false;

            if (MenuPanel.BAnimationInProgress)
                return false;

            if (MenuPanel.Current is MainMenu.EndSeasonRewardsMenuPanel)
                return false;

            if (MenuPanel.Current is DeckBuilder.ChooseHeroMenu)
                return false;
        }
        return true;
    }
    #endregion IRWUpdate impelmentation
}
