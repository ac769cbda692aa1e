using System;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

namespace EventCampaign
{
    /// <summary>
    /// The anchor of the Event scene (an event campaign of three boss stages). It plays the
    /// cutscene of the next stage, gives the computer the stage's deck, and after a won stage
    /// opens the stage reward once the scene is back. The stage is static and kept across scenes;
    /// the player's progress is kept on this device per player.
    /// </summary>
    public class ECManager : MonoBehaviour
    {
        #region static

        /// <summary>
        /// The event's name in match data and reward requests.
        /// </summary>
        public const string EVENT_TYPE = "Valentine";

        public const int LAST_STAGE = 3;

        /// <summary>
        /// The stage to play (1 to LAST_STAGE).
        /// </summary>
        public static int CurrentStage = 1;

        /// <summary>
        /// True from the opening of the Event scene until the main menu.
        /// </summary>
        public static bool InEventCampaign { get; private set; }

        /// <summary>
        /// The stage won in the last game whose reward is not opened yet; -1 when none.
        /// </summary>
        private static int _stageToReward = -1;

        private static ECManager instance;

        #endregion

        [SerializeField]
        private ECCutsceneManager _cutsceneManager;

        #region unity callbacks

        private void Awake()
        {
            instance = this;
            InEventCampaign = true;
            if (_cutsceneManager == null)
            {
                _cutsceneManager = FindObjectOfType<ECCutsceneManager>();
            }
        }

        private void Start()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InEventCampaignMenu);
            RWServerPlayerPrefs.SetString(RWServerPlayerPrefs.Type.BEnteredValentineScene, "true");

            CurrentStage = Mathf.Clamp(GetWonStages() + 1, 1, LAST_STAGE);
            if (ECPlayAgainstAIButton.Tester != null)
            {
                ECPlayAgainstAIButton.SetEnabled(Deck.Current != null);
            }

            if (_stageToReward != -1)
            {
                OpenReward(_stageToReward, ShowCutscene);
                _stageToReward = -1;
            }
            else
            {
                ShowCutscene();
            }
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        #endregion

        #region external calls

        /// <summary>
        /// True in the Event scene while a stage's cutscene plays or is about to play.
        /// </summary>
        public static bool BCutsceneAhead
        {
            get { return InEventCampaign && SceneInfo.InEvent && (ECCutsceneManager.bIsPlaying || GetWonStages() < LAST_STAGE); }
        }

        public static string GetTypeStringForMatchData()
        {
            return EVENT_TYPE;
        }

        public static void CreateCards()
        {
            ECCards.CreateCards();
        }

        /// <summary>
        /// The boss deck of CurrentStage: the first id is the hero.
        /// </summary>
        public static Deck CreateAndGetDeckIDForAI()
        {
            List<int> ids_ = ECCards.GetCardsForAIDeckForStage(CurrentStage);
            Deck deck_ = new Deck();
            deck_.ID = Guid.NewGuid().ToString();
            deck_.Name = EVENT_TYPE + "Stage" + CurrentStage + "AI";
            if (ids_.Count == 0)
            {
                RWDebug.LogError("ECManager: no AI deck for stage " + CurrentStage);
                return deck_;
            }
            deck_.HeroID = ids_[0];
            deck_.CardsIDs = ids_.GetRange(1, ids_.Count - 1);
            deck_.Race = Card.Race.Monsters;
            return deck_;
        }

        /// <summary>
        /// Runs before the match is reported (onFinish_ reports it). A won stage is remembered;
        /// its reward opens when the Event scene opens again, after the server has the report.
        /// </summary>
        public static void OnEndGameHandler(bool bYouWon_, Action onFinish_)
        {
            if (bYouWon_)
            {
                if (CurrentStage > GetWonStages())
                {
                    SetWonStages(CurrentStage);
                    _stageToReward = CurrentStage;
                }
                RWDebug.Log("ECManager: won stage " + CurrentStage);
            }
            RWUtils.Run(onFinish_);
        }

        /// <summary>
        /// The player left the event (to the main menu).
        /// </summary>
        public static void LeaveEventCampaign()
        {
            InEventCampaign = false;
        }

        public static void ResetStaticVariables()
        {
            CurrentStage = 1;
            InEventCampaign = false;
            _stageToReward = -1;
        }

        #endregion

        private void ShowCutscene()
        {
            if (GetWonStages() >= LAST_STAGE)
            {
                return;
            }
            RWUtils.Do(_cutsceneManager, "ECManager _cutsceneManager", x => x.ShowCutsceneForCurrentStage());
        }

        private static void OpenReward(int stage_, Action onFinish_)
        {
            LoadingCircle.Show();
            ZalteNiaSparksManager.OpenEventCampaignReward(EVENT_TYPE, stage_, (GSData data_) =>
            {
                LoadingCircle.Hide();
                if (RWUtils.IsValid(data_))
                {
                    // Parsing with bGiveToUser_ adds the rewards to the player.
                    RewardBundle bundle_ = RewardBundle.CreateFromGSDataAndParse(data_.GetGSData("rewards"), true);
                    RWDebug.Log("ECManager: reward of stage " + stage_ + ": " + bundle_.Parsed.Count + " items");
                }
                RWUtils.Run(onFinish_);
            }, (string error_) =>
            {
                LoadingCircle.Hide();
                RWDebug.LogWarning("ECManager: reward of stage " + stage_ + " not opened: " + error_);
                RWUtils.Run(onFinish_);
            });
        }

        private static string GetProgressKey()
        {
            return "EventCampaign_" + EVENT_TYPE + "_" + RWPlayer.Me.PlayerId;
        }

        private static int GetWonStages()
        {
            return RWJsonUtil.ToInt(RWPlayerPrefs.GetString(GetProgressKey()), 0);
        }

        private static void SetWonStages(int stage_)
        {
            RWPlayerPrefs.SetString(GetProgressKey(), stage_.ToString());
        }
    }
}
