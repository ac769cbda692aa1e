/*
 * Popup for a campaign chapter's reward, pairing a before card with an after card.
 */
using UnityEngine;

namespace Singleplayer
{
    public class RewardPopUpPanel : MenuPanel
    {
        [SerializeField]
        RewardCard _fromCard;
        [SerializeField]
        RewardCard _toCard;
        [SerializeField]
        GameObject _toCardBack;
        [SerializeField]
        MeshRenderer _toCardBackMesh;
        [SerializeField]
        Vector3 showPosition;

        /// <summary>
        /// Set by Awake; the most recently awakened panel is the one the static methods use.
        /// </summary>
        public static RewardPopUpPanel instance;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
            // The hidden after-card back uses the card back the player has currently selected.
            Card.SetAppearanceForBackMesh(RWPlayer.Me.currentCardBack, _toCardBackMesh);
        }

        public static void RefreshCardsTextToFirCurrentLanguage()
        {
            if (!RWUtils.IsValid<RewardPopUpPanel>(instance, "59", LogType.Error)) { return; }

            instance.RefreshCardsTextToFirCurrentLanguageInternal();
        }
        
        private void RefreshCardsTextToFirCurrentLanguageInternal()
        {
            _fromCard.Do<RewardCard>("1",(RewardCard x) =>
            {
                x.RefreshVisualTextsToFitCurrentLanguage();
            });
            _toCard.Do<RewardCard>("2",(RewardCard x) =>
            {
                x.RefreshVisualTextsToFitCurrentLanguage();
            });
        }

        void SetCards()
        {
            if (_fromCard.IsNull("89")) { return; }
            if (_toCard.IsNull("90")) { return; }
            if (_toCardBack.IsNull("91")) { return; }

            _fromCard.InitiateChapterReward();
            _fromCard.RefreshTextMeshProNameArc();

            // The after card is revealed once the current stage is at or below the player's
            // campaign status. Stage 3 with status 3 reveals it; stage 4 with status 3 shows the
            // card back instead.
            var unlocked = CampaignManager.CurrentStage <= (int)RWPlayer.Me.campaignStatus;

            if (unlocked)
            {
                _toCard.SetCardActive(true);
                _toCardBack.SetActive(false);
                _toCard.InitiateChapterReward();
            }
            else
            {
                _toCard.SetCardActive(false);
                _toCardBack.SetActive(true);
            }
        }

        public static void Show()
        {
            if (instance.IsNull("1")) { return; }

            instance.ShowInternal();
        }

        public void ShowInternal()
        {
            // From stage 16 onward the popup does not open.
            if (CampaignManager.CurrentStage >= 16) { return; }

            SetCards();
            ShowAnimate(true);
            
            // Name arcs are refreshed again after the show animation starts, as well as once
            // inside SetCards for the from card.
            _fromCard.Do<RewardCard>("1",(RewardCard x) => { x.RefreshTextMeshProNameArc(); });
            _toCard.Do<RewardCard>("1",(RewardCard x) => { x.RefreshTextMeshProNameArc(); });
        }

        protected override Vector3 GetShowPosition()
        {
            return showPosition;
        }
    }
}
