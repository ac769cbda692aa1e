using System;
using System.Collections.Generic;
using DeckBuilder;
using MainMenu;
using Singleplayer;
using ZalteNia;

/// <summary>
/// Keeps the quest and reward panels (rewards, updated quests, completed journey quests, daily and
/// end of season rewards) from being covered by other windows: actions that
/// must wait for them are queued and run once none is on screen or still to come.
/// </summary>
public static class QuestsAndRewardsFunctions
{
    #region Properties

    static List<Action> _onQuestsAndRewardsShowingFinished = new List<Action>();
    static bool _bWaiting;

    /// <summary>
    /// One of the quest and reward panels is the current panel.
    /// </summary>
    public static bool IsQuestOrRewardVisible
    {
        get
        {
            MenuPanel current_ = MenuPanel.Current;
            if (current_ == null)
            {
                return false;
            }
            return current_ is RewardsMenuPanel
                || current_ is UpdatedRegularQuestsPanel
                || current_ is CompletedJourneyQuestsPanel
                || current_ is DailyRewardsPanel
                || current_ is EndSeasonRewardsMenuPanel;
        }
    }

    /// <summary>
    /// A quest or reward panel is on screen, or there are quest updates, achievements or granted
    /// rewards still to show.
    /// </summary>
    public static bool BAreThereAnyQuestsOrRewardsAboutToBeVisibleOrVisibleAlready
    {
        get
        {
            if (IsQuestOrRewardVisible)
            {
                return true;
            }

            UserDataPackage data_ = UserProfile.CurrentData;
            if (data_.IsInitiated())
            {
                if (data_.GetBAreThereAnyUpdatedRegularQuestsToShow()) return true;
                if (data_.UpdatedAchievements.Count > 0) return true;
            }

            return GetDataRewardDetails.GetByType(GetDataRewardDetails.Type.Leagues) != null
                || GetDataRewardDetails.GetByType(GetDataRewardDetails.Type.Generic) != null;
        }
    }

    #endregion


    #region Methods

    public static void ResetStaticVariables()
    {
        _onQuestsAndRewardsShowingFinished = new List<Action>();
        _bWaiting = false;
    }

    /// <summary>
    /// Runs the action once no quest or reward panel is on screen or about to be (at once if none
    /// is). Actions run in the order they were added.
    /// </summary>
    public static void AddToNextOnQuestsAndRewardsShowingFinished(Action action_)
    {
        if (action_ == null)
        {
            return;
        }

        _onQuestsAndRewardsShowingFinished.Add(action_);

        if (_bWaiting)
        {
            return;
        }

        if (!BAreThereAnyQuestsOrRewardsAboutToBeVisibleOrVisibleAlready || MBInstance.Instance == null)
        {
            RunQueued();
            return;
        }

        _bWaiting = true;
        RWUtils.ExecuteWhenConditionMet(MBInstance.Instance, () =>
        {
            _bWaiting = false;
            RunQueued();
        }, () => !BAreThereAnyQuestsOrRewardsAboutToBeVisibleOrVisibleAlready, null, null, 0.2f);
    }

    static void RunQueued()
    {
        List<Action> actions_ = _onQuestsAndRewardsShowingFinished;
        _onQuestsAndRewardsShowingFinished = new List<Action>();
        foreach (Action action_ in actions_)
        {
            RWUtils.Run(action_);
        }
    }

    #endregion
}
