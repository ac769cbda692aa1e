using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The button of a journey quest: collects the reward of a reached quest, or takes the player to
/// where the quest is played (the campaign, the adventure, a game against the AI). A quest whose
/// reward was taken shows as completed; one that cannot be played yet is locked.
/// </summary>
public class JourneyQuestItemCollectButton : Button3DBase, IRWAutoTester
{
    public enum Mode
    {
        Locked,
        CanBePlayed,
        Collect,
        Completed,
    }

    public static readonly List<JourneyQuestItemCollectButton> Buttons = new List<JourneyQuestItemCollectButton>();

    public JourneyQuest MyQuest { get; private set; }

    public Mode CurrentMode { get; private set; }

    private bool _bCollecting;

    protected override void Awake()
    {
        base.Awake();
        Buttons.Add(this);
    }

    private void OnDestroy()
    {
        Buttons.Remove(this);
    }

    public void Initiate(JourneyQuest quest_)
    {
        MyQuest = quest_;
        RefreshMode();
    }

    public static Mode GetModeFor(JourneyQuest quest_)
    {
        if (quest_ == null)
        {
            return Mode.Locked;
        }
        if (quest_.IsCompleted)
        {
            return Mode.Completed;
        }
        if (quest_.IsCollectable)
        {
            return Mode.Collect;
        }
        if (quest_.type == JourneyQuest.Type.adventure && !RWPlayer.Me.GetBCanPlayAdventure())
        {
            return Mode.Locked;
        }
        return Mode.CanBePlayed;
    }

    public void RefreshMode()
    {
        CurrentMode = GetModeFor(MyQuest);
        SetState(CurrentMode == Mode.Collect || CurrentMode == Mode.CanBePlayed ? State.Normal : State.Disabled);
    }

    private void OnClick()
    {
        if (MyQuest == null || CurrentState == State.Disabled)
        {
            return;
        }
        switch (CurrentMode)
        {
            case Mode.Collect:
                Collect();
                break;
            case Mode.CanBePlayed:
                GoToPlay();
                break;
        }
    }

    /// <summary>
    /// Opens the reward on the server; the reward is given and the quest is completed.
    /// </summary>
    private void Collect()
    {
        if (_bCollecting)
        {
            return;
        }
        _bCollecting = true;
        ClickBlocker.Enabled = true;
        LoadingCircle.Show();
        ZalteNiaSparksManager.OpenJourneyReward(MyQuest.type, MyQuest.name, (GSData data_) =>
        {
            _bCollecting = false;
            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
            MyQuest.IsCollectable = false;
            MyQuest.IsCompleted = true;
            if (data_ != null)
            {
                // Parsing with bGiveToUser_ adds the rewards to the player.
                RewardBundle bundle_ = RewardBundle.CreateFromGSDataAndParse(data_.GetGSData("rewards"), true);
                List<string> lines_ = bundle_.Parsed.ConvertAll(x => x.GetDescription());
                RWDebug.Log("JourneyQuestItemCollectButton: collected " + MyQuest.type + " " + MyQuest.name + ": " + string.Join(", ", lines_.ToArray()));
            }
            RefreshMode();
            MainMenu.MainMenuOpenMenuPanelButton.Refresh(MainMenu.MainMenuOpenMenuPanelButton.Type.Journey);
        }, () =>
        {
            _bCollecting = false;
            ClickBlocker.Enabled = false;
            LoadingCircle.Hide();
            ProgressBar.Show();
            ProgressBar.ShowFailedMessage("ERROR");
        });
    }

    /// <summary>
    /// The campaign and the free games open the Singleplayer scene in their mode; the adventure
    /// its scene; a race level is raised by games against the AI.
    /// </summary>
    private void GoToPlay()
    {
        switch (MyQuest.type)
        {
            case JourneyQuest.Type.campaign:
                Singleplayer.SingleplayerManager.CurrentMode = Singleplayer.SingleplayerManager.Mode.Campaign;
                RWUtils.LoadSceneWithFade(Constants.GetSingleplayerSceneName(), BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
                break;
            case JourneyQuest.Type.adventure:
                RWUtils.LoadSceneWithFade(Constants.GetAdventureSceneName(), BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
                break;
            default:
                Singleplayer.SingleplayerManager.CurrentMode = Singleplayer.SingleplayerManager.Mode.PlayAgainstAI;
                RWUtils.LoadSceneWithFade(Constants.GetSingleplayerSceneName(), BlackSpriteCover.GetDurationFor_MainMenu_To_Scene());
                break;
        }
    }
}
