/*
 * Shared click flow for buttons that start a match against the AI. A click must pass three guards,
 * then the subclass updates the player status. After that a progress bar appears, and the current
 * deck is saved as last used; a player still in first onboarding with no deck skips that step.
 * Every path that reaches OnFinishSettingDeck lets the subclass set the match type before the AI
 * match starts.
 */
using System;
using ZalteNia;
using UnityEngine;

public abstract class PlayAgainstAIButtonBase : Button3DBase
{
    #region abstract

    protected abstract void OnClickCalled(Action onFinish_);

    protected abstract void OnFinishSettingDeckCalled();

    #endregion

    /// <summary>
    /// Static and shared by all such buttons; the last one to wake overwrites it, and OnDestroy
    /// clears it only if it still points at this button.
    /// </summary>
    public static GameObject MyGameObject;
    private bool _bCanBeClicked = true;

    protected override void Awake()
    {
        base.Awake();
        // After first onboarding the button starts disabled; the subclasses' static SetEnabled can
        // switch it back.
        if (UserProfile.BFinishedFirstOnBoarding)
        {
            SetState(State.Disabled);
        }
        MyGameObject = gameObject;
    }

    private void OnDestroy()
    {
        if (MyGameObject == gameObject)
        {
            MyGameObject = null;
        }
    }

    protected virtual void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        if (UserProfile.BFinishedFirstOnBoarding && Deck.Current == null)
        {
            GenericTextMessage.Show("Choose a Deck");
            return;
        }
        // Blocks repeated clicks; it is re-armed only when the progress bar next finishes hiding.
        if (!_bCanBeClicked)
        {
            return;
        }
        _bCanBeClicked = false;
        OnClickCalled(() =>
        {   
            // if he doesn't find an match let him hide the progress bar
            ProgressBar.AddOnHideFinishOnlyForNextHide(() =>
            {
                _bCanBeClicked = true;
            });
            ProgressBar.Show();
            var loadingGameLocalization = RWUIMultilanguageManager.GetString("Global", "ProgressBar", "LoadingGame");
            loadingGameLocalization = !loadingGameLocalization.GetIsNullOrEmptyForMultilanguage() ? loadingGameLocalization : "Loading game...";
            ProgressBar.Initiate(loadingGameLocalization, false);

            if (RWUtils.IsNull(Deck.Current, string.Empty))
            {
                if (UserProfile.BFinishedFirstOnBoarding)
                {
                    RWDebug.LogError("Deck.Current is null!");
                    ProgressBar.ShowFailedMessage("ERROR");
                }
                else
                {
                    OnFinishSettingDeck();
                }
                return;
            }
            // start find match, find match can take some amount of time,
            // afterwards we get match found or match not found.
            UserProfile.SetLastUsedDeck(Deck.Current.ID, lastUsedDeckId_ =>
            {
                // The match starts whether or not saving the last used deck succeeds.
                OnFinishSettingDeck();
            }, () =>
            {
                OnFinishSettingDeck();
            });
        });
    }

    private void OnFinishSettingDeck()
    {
        OnFinishSettingDeckCalled();
        // A new player's first singleplayer game is the onboarding one (its own messages in the Game scene).
        OnBoardingSPGameManager.IsOnboarding = UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.FinishedFirstSingleplayerGame;
        // Assigned before StartMatch so that it is in place for the call's result.
        ZalteNia.RWMatchManager.startAIMatchSucceededAction = ZalteNia.GamePlaySettingsManager.OnGotAIMatch;
        string race = RWPlayer.Me.LastAIRace.ToString();
        string difficulty = RWPlayer.Me.LastDifficulty.ToString();
        ZalteNia.RWMatchManager.StartMatch (RWPlayer.Me.LastMatchType ,race, difficulty);
        ProgressBar.LerpValueTo(.3f, 1);
    }
}
