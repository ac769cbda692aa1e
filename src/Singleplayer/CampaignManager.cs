using System;
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;

namespace Singleplayer
{
    /// <summary>
    /// The campaign part of the Singleplayer scene (the map of stages) and the campaign state that
    /// the game reads: whether a campaign game is played, its stage, the computer's deck for the
    /// stage, the fixed first players, and what happens when a stage ends. The state is static and
    /// kept across scenes.
    /// </summary>
    public class CampaignManager : MonoBehaviour
    {
        #region static

        /// <summary>
        /// The last stage of the campaign map.
        /// </summary>
        public const int LAST_STAGE = 15;

        /// <summary>
        /// The chosen stage; -1 until the map opens or a stage is chosen.
        /// </summary>
        public static int CurrentStage = -1;

        /// <summary>
        /// True after a stage was won for the first time and the stage upgrades a card; the
        /// upgrade panel then shows before the quest rewards.
        /// </summary>
        public static bool BCardShouldUpgrade { get; private set; }

        /// <summary>
        /// The stage won last for the first time; -1 when none.
        /// </summary>
        public static int LastWonStage { get; private set; } = -1;

        /// <summary>
        /// When the map opens after a first win, it animates from the won stage to the next one.
        /// </summary>
        private static bool _bAnimateToNextStage;

        private static CampaignManager instance;

        public static bool InCampaign
        {
            get { return SingleplayerManager.CurrentMode == SingleplayerManager.Mode.Campaign; }
        }

        #endregion

        #region unity callbacks

        private void Awake()
        {
            instance = this;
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

        public static void Show(bool bShow_)
        {
            if (instance == null)
            {
                if (bShow_)
                {
                    RWDebug.LogError("CampaignManager.Show: no campaign map in the scene");
                }
                return;
            }
            if (bShow_)
            {
                instance.ShowInternal();
            }
            else
            {
                instance.gameObject.SetActive(false);
            }
        }

        public static void CreateCards()
        {
            CampaignCards.CreateCards();
        }

        /// <summary>
        /// The computer's deck for CurrentStage: the first id of the stage list is the hero, the
        /// rest are the cards.
        /// </summary>
        public static Deck CreateAndGetDeckIDForAI()
        {
            // A new game starts: the upgrade of the game before is shown already; its story is the
            // stage's chapter.
            BCardShouldUpgrade = false;
            CampaignInGameDialogueManager.SetChapter(CurrentStage);

            List<int> ids_ = CampaignCards.GetCardsForAIDeckForStage(CurrentStage);
            Deck deck_ = new Deck();
            deck_.ID = Guid.NewGuid().ToString();
            deck_.Name = "CampaignStage" + CurrentStage + "AI";
            if (ids_.Count == 0)
            {
                RWDebug.LogError("CampaignManager: no AI deck for stage " + CurrentStage);
                return deck_;
            }
            deck_.HeroID = ids_[0];
            deck_.CardsIDs = ids_.GetRange(1, ids_.Count - 1);
            Card.Params heroParams_;
            if (Card.CardsParamsCollection.TryGetValue(deck_.HeroID, out heroParams_) && heroParams_ != null)
            {
                deck_.Race = heroParams_.race;
            }
            return deck_;
        }

        /// <summary>
        /// Stages 4, 8 and 10 are scripted with a fixed first player; None elsewhere (a coin toss).
        /// </summary>
        public static UserObject.Owner GetStartingPlayerIfNeeded()
        {
            switch (CurrentStage)
            {
                case 4:
                    return UserObject.Owner.Player1;
                case 8:
                case 10:
                    return UserObject.Owner.Player2;
                default:
                    return UserObject.Owner.None;
            }
        }

        /// <summary>
        /// The scripted stages keep their first player in every round.
        /// </summary>
        public static UserObject.Owner GetStartingPlayerForNextRoundsIfNeeded()
        {
            return GetStartingPlayerIfNeeded();
        }

        /// <summary>
        /// Runs before the match is reported. A first win of the stage marks the card upgrade of
        /// the stage (if any) and moves the map on to the next stage; the server raises the
        /// campaign status from the report. onFinish_ reports the match.
        /// </summary>
        public static void OnEndGameHandler(bool bYouWon_, Action onFinish_)
        {
            BCardShouldUpgrade = false;
            if (bYouWon_ && CurrentStage > (int)RWPlayer.Me.campaignStatus)
            {
                int wonStage_ = CurrentStage;
                LastWonStage = wonStage_;
                BCardShouldUpgrade = UserProfile.CurrentData.CardsUpgrades.Exists(x => x.campaignStage == wonStage_);
                UpgradeCardPanel.ResetStaticVariables();
                if (CurrentStage < LAST_STAGE)
                {
                    CurrentStage++;
                    _bAnimateToNextStage = true;
                }
                RWDebug.Log("CampaignManager: stage " + wonStage_ + " won for the first time, card upgrade: " + BCardShouldUpgrade);
            }
            RWUtils.Run(onFinish_);
        }

        /// <summary>
        /// The play button is enabled when the stage is reached (at most one past the last
        /// completed stage), its act is owned and a deck is chosen. The act offer shows otherwise.
        /// </summary>
        public static void SetCorrectPlayAgainstAIButtonState()
        {
            bool bReached_ = CurrentStage >= 1 && CurrentStage <= (int)RWPlayer.Me.campaignStatus + 1;
            VirtualGood.Type neededAct_ = Constants.GetVirtualGoodRequiredForStage(CurrentStage);
            bool bActOwned_ = neededAct_ == VirtualGood.Type.None || RWPlayer.Me.GetBHasVirtualGood(neededAct_);

            if (PlayAgainstAISingleplayerButton.Tester != null)
            {
                PlayAgainstAISingleplayerButton.SetEnabled(bReached_ && bActOwned_ && Deck.Current != null);
                PlayAgainstAISingleplayerButton.Show(bActOwned_);
            }
            UnlockActButton.Show(!bActOwned_);
            if (ActToPurchaseDisplay.instance != null)
            {
                ActToPurchaseDisplay.instance.gameObject.SetActive(!bActOwned_);
                if (!bActOwned_)
                {
                    ActToPurchaseDisplay.UpdatePanel();
                }
            }
        }

        /// <summary>
        /// Chooses a stage on the map.
        /// </summary>
        public static void SetStage(int stage_)
        {
            CurrentStage = stage_;
            CampaignChosenStagePanel.SetText(stage_);
            SetCorrectPlayAgainstAIButtonState();
        }

        public static void ResetStaticVariables()
        {
            CurrentStage = -1;
            LastWonStage = -1;
            BCardShouldUpgrade = false;
            _bAnimateToNextStage = false;
        }

        #endregion

        private void ShowInternal()
        {
            gameObject.SetActive(true);

            int reached_ = Mathf.Clamp((int)RWPlayer.Me.campaignStatus + 1, 1, LAST_STAGE);
            if (CurrentStage < 1 || CurrentStage > reached_)
            {
                CurrentStage = reached_;
            }

            bool bAnimate_ = _bAnimateToNextStage;
            _bAnimateToNextStage = false;
            MapStageMarkBase.SetStage(reached_, bAnimate_);
            MapBase.SetStagePosition(CurrentStage, bAnimate_);
            SetStage(CurrentStage);
        }
    }
}
