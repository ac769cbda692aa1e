using System.Collections.Generic;
using UnityEngine;

namespace Adventure
{
    /// <summary>
    /// The anchor of the Adventure scene: creates the map of the player's tier, places it at the
    /// next stage, shows the stage rewards and keeps the play button and the difficulty in line
    /// with the chosen stage. The stage and the difficulties are static and kept across scenes.
    /// </summary>
    public class AdventureManager : MonoBehaviour
    {
        #region static

        /// <summary>
        /// The difficulty of each stage of each tier, from the login configuration.
        /// </summary>
        public static Dictionary<AdventureMap.Type, Dictionary<int, Constants.Difficulty>> Difficulties = new Dictionary<AdventureMap.Type, Dictionary<int, Constants.Difficulty>>();

        /// <summary>
        /// The stage shown on the map; -1 until the map opens (and after a reset or an upgrade).
        /// </summary>
        public static int CurrentStage = -1;

        /// <summary>
        /// True from the opening of the Adventure scene until the main menu, so the game knows it
        /// plays an adventure stage.
        /// </summary>
        public static bool InAdventure { get; private set; }

        /// <summary>
        /// Stages of a tier when the configuration has none.
        /// </summary>
        private const int DEFAULT_STAGES_AMOUNT = 10;

        private static AdventureManager instance;

        #endregion

        #region unity callbacks

        private void Awake()
        {
            instance = this;
            InAdventure = true;
        }

        private void Start()
        {
            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InAdventureMenu);

            AdventureMap.Type type_ = RWPlayer.Me.GetAdventureType();
            StorageManager.CreateAdventureMap(type_, AdventureMapPanel.GetTransform());

            // Back from a won stage the map walks on to the next one.
            int next_ = RWPlayer.Me.adventureStatus + 1;
            bool bAnimate_ = CurrentStage != -1 && CurrentStage == RWPlayer.Me.adventureStatus;
            CurrentStage = next_;

            AdventureMap.ShowStage(CurrentStage, bAnimate_);
            RefreshRewards();
            RefreshPlayButtonState();
            UpgradeAdventureTypeButton.RefreshMe();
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
        /// The play button is enabled for the next stage to win, while the tier has such a stage
        /// and a deck is chosen; the difficulty of the stage becomes the match difficulty.
        /// </summary>
        public static void RefreshPlayButtonState()
        {
            bool bPlayable_ = CurrentStage == RWPlayer.Me.adventureStatus + 1 && CurrentStage <= GetStagesAmount();
            if (bPlayable_)
            {
                RWPlayer.Me.LastDifficulty = GetDifficulty(RWPlayer.Me.GetAdventureType(), CurrentStage);
            }
            if (PlayAgainstAIAdventureButton.Tester != null)
            {
                PlayAgainstAIAdventureButton.SetEnabled(bPlayable_ && Deck.Current != null);
            }
        }

        public static Constants.Difficulty GetDifficulty(AdventureMap.Type type_, int stage_)
        {
            Dictionary<int, Constants.Difficulty> stages_;
            Constants.Difficulty difficulty_;
            if (Difficulties.TryGetValue(type_, out stages_) && stages_.TryGetValue(stage_, out difficulty_))
            {
                return difficulty_;
            }
            return Constants.Difficulty.Easy;
        }

        /// <summary>
        /// The player left the adventure (to the main menu); the stage stays for the next visit.
        /// </summary>
        public static void LeaveAdventure()
        {
            InAdventure = false;
        }

        public static void ResetStaticVariables()
        {
            CurrentStage = -1;
            InAdventure = false;
        }

        #endregion

        /// <summary>
        /// The stages of the player's tier in the configuration, or the default amount.
        /// </summary>
        private static int GetStagesAmount()
        {
            Dictionary<int, Constants.Difficulty> stages_;
            if (Difficulties.TryGetValue(RWPlayer.Me.GetAdventureType(), out stages_) && stages_.Count > 0)
            {
                return stages_.Count;
            }
            return DEFAULT_STAGES_AMOUNT;
        }

        /// <summary>
        /// Won stages whose reward waits show it closed; the other won stages show it opened.
        /// </summary>
        private static void RefreshRewards()
        {
            foreach (int stage_ in RWPlayer.Me.AvailableAdventureRewardsByStages)
            {
                AdventureMapReward.ShowForStage(stage_, AdventureMapReward.State.Close);
            }
            AdventureMapReward.ShowAllOpenedCompletedStagesRewardsAsClosed();
        }
    }
}
