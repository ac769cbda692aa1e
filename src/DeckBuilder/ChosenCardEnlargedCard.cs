/*
 * Single enlarged preview of a chosen card, reached through static Show and Hide. Awake stores the
 * component as the static instance and caches its Card and UIPanel. Show fills that Card from the
 * hovered card's default params, places it next to the card with a clamped height and makes the
 * panel opaque. HideImplement moves it out of view, makes the panel transparent and deactivates
 * the card. CurrentCard names the previewed card and is cleared on hide and on destroy.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class ChosenCardEnlargedCard : MonoBehaviour
    {
        private UIPanel _panel;
        private Card _this;
        #region Singleton

        private static ChosenCardEnlargedCard instance;

        #endregion

        private void Awake()
        {
            // If several components exist, the last one to run Awake is the one the static methods
            // use.
            instance = this;
            enabled = false;
            _this = GetComponent<Card>();
            _panel = GetComponent<UIPanel>();
        }

        private void Start()
        {
            HideImplement();
        }

        public static DeckBuilderCard CurrentCard { get; set; }

        public static void Hide()
        {
            if (RWUtils.IsNull(instance, "34"))
                return;

            instance.HideImplement();
        }

        private void Initiate(Card.Params params_)
        {
            if (RWUtils.IsNull(_this, "40"))
                return;
            _this.InitiateParams(params_, true, false, false);
        }
        private void Initiate(DeckBuilderCard card_)
        {
            if (RWUtils.IsNull(_this, "45"))
                return;
            _this.InitiateParams(card_.DefaultParams, true, false, false);
            _this.ShowAvatar(true);
        }

        /// <summary>
        /// Positions the preview at the card's position plus a constant offset, with y clamped to
        /// the lower and upper limits. For example, card y 2 plus offset y 1 gives 3, which becomes
        /// 2.5 if the upper limit is 2.5.
        /// </summary>
        public static void Show(ChosenCard onCard_)
        {
            if (RWUtils.IsNull(instance, "51"))
                return;

            if (RWUtils.IsNull(instance._this, "52"))
                return;

            instance._this.Player = RWNetworkManager.GetMyPlayer();
            instance._this.SetCardActive(true);

            // Set before the card is filled, so ChosenCard.EnlargeChosenCard can tell a preview is
            // showing.
            CurrentCard = onCard_;
            instance.Initiate((DeckBuilderCard)onCard_);

            Vector3 positionOffset_ = Constants.DECKBUILDER.ENLARGED_CARD.CHOSEN_CARDS_SECTION.GetPositionOffset();
            float scale_ = Constants.DECKBUILDER.ENLARGED_CARD.CHOSEN_CARDS_SECTION.GetScale();
            float limitLow_ = Constants.DECKBUILDER.ENLARGED_CARD.CHOSEN_CARDS_SECTION.GetLowerLimit();
            float limitHigh_ = Constants.DECKBUILDER.ENLARGED_CARD.CHOSEN_CARDS_SECTION.GetHigherLimit();

            Vector3 position_ = onCard_.transform.position + positionOffset_;
            if (position_.y > limitHigh_)
                position_.y = limitHigh_;
            else if (position_.y < limitLow_)
                position_.y = limitLow_;

            instance.transform.position = position_;
            instance.transform.localScale = Vector3.one * scale_;
            if (instance._panel != null)
                instance._panel.alpha = 1f;
        }

        /// <summary>
        /// Start also calls this, so the preview begins hidden; it resets position, scale to the
        /// hand scale, alpha, glow, CurrentCard and card activity.
        /// </summary>
        public void HideImplement()
        {
            if (RWUtils.IsNull(_this, "74"))
                return;
            enabled = false;
            transform.position = Constants.OUT_OF_VIEW;
            transform.localScale = Vector3.one * Constants.ENLARGED_CARD.HAND.GetScale();
            if (RWUtils.IsValid(_panel, "77", LogType.Error))
                _panel.alpha = 0f;
            _this.ShowGlow(false);
            CurrentCard = null;
            _this.SetCardActive(false);
        }

        private void OnDestroy()
        {
            // CurrentCard is static, so it is cleared here to avoid keeping a card after the
            // preview is gone.
            CurrentCard = null;
        }
    }
}
