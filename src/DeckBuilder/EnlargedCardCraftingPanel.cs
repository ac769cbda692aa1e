/*
 * Slides a crafting panel in beside an enlarged card. It shows the front content (craft and
 * salvage prices) or the back content (craft price) depending on card-backs mode, plus the
 * player's runes. Show activates the content, binds the card and tweens from _startPosition to
 * _destinationPosition. Hide tweens back, deactivates the content and only then clears the card.
 * Static access goes through one instance set in Awake. The rune count either snaps or is tweened
 * through the RunesCount property, whose setter rewrites the label at each step.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    public class EnlargedCardCraftingPanel : MonoBehaviour
    {
        //serialized fields
        [SerializeField]
        private GameObject _content;

        [SerializeField]
        private Vector3 _startPosition = new Vector3(-15f, 0f, 33.116f);
        [SerializeField]
        private Vector3 _destinationPosition = new Vector3(-5.66f, 0f, 33.116f);
        /// <summary>
        /// The same duration is used for sliding both in and out.
        /// </summary>
        float _tweenDuration = Constants.DECKBUILDER.ENLARGED_CARD.AVAILABLE_CARDS_SECTION.ANIMATION_DURATION;

        [SerializeField]
        GameObject _front;
        [SerializeField]
        GameObject _back;

        //private vars
        DeckBuilderCard _currentCard;



        //Unity's methods
        void Awake()
        {
            instance = this;
            _tweenPosition = GetComponent<TweenPosition>();
        }

        IEnumerator Start()
        {
            yield return null;
            _content.SetActive(false);
        }

        //public methods
        public static DeckBuilderCard CurrentCard
        {
            get
            {
                // Null before the first Show, and again once Hide's slide-out has finished.
                return instance.Get("1", x => x._currentCard);
            }
        }
        public static void Show(DeckBuilderCard card_)
        {
            if (instance.IsNull()) { return; }
            instance._content.SetActive(true);
            instance.Initiate(card_);
            instance.TweenIn();
            RefreshRunesAmountDisplay(false);
        }

        public static EnlargedCardCraftingPanel Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// One-shot: it runs after the next tween-in completes and is then cleared, so it must be
        /// set again before each Show that needs it.
        /// </summary>
        public System.Action OnNextTweenInFinish;

        [SerializeField] private TextMeshPro _craftPriceBack;

        [SerializeField] private TextMeshPro _craftPriceFront;
        [SerializeField] private TextMeshPro _salvagePriceFront;

        [SerializeField] private TextMeshPro textMesh_runesAmount;

        TweenPosition _tweenPosition;
        [SerializeField] private float timeForRunesCountToAnimate = 1f;

        GoTween runesTween;

        public static void RefreshRunesAmountDisplay(bool bAnimate_)
        {
            if (instance.IsNull()) { return; }
            instance.RefreshRunesAmountDisplayInternal(bAnimate_);
        }

        private void RefreshRunesAmountDisplayInternal(bool bAnimate_)
        {
            // Rune counts are converted to int for both the label and the tween.
            var runesCount_ = RWPlayer.Me.Runes;
            if (bAnimate_)
            {
                // Tweens the property by its name, "RunesCount", so renaming RunesCount would stop
                // the animation.
                GoTweenConfig runesConfig_ = new GoTweenConfig().intProp("RunesCount",
                    (int)runesCount_);

                runesTween = Go.to(this, timeForRunesCountToAnimate, runesConfig_);
            }
            else
            {
                // Keeps the backing field in step, so a later animated refresh starts from the
                // value on screen.
                runesCount = (int)runesCount_;
                textMesh_runesAmount.RWSetText(runesCount_);
            }
        }

        static EnlargedCardCraftingPanel instance;

        int runesCount;

        public int RunesCount
        {
            get
            {
                return runesCount;
            }
            set
            {
                runesCount = value;
                textMesh_runesAmount.RWSetText(runesCount);
            }
        }

        void TweenIn()
        {
            System.Action onFinish_ = () =>
            {
                RWUtils.Run(OnNextTweenInFinish);
                OnNextTweenInFinish = null;
            };
            // Jumps to the start position first, so every slide-in begins from _startPosition.
            transform.localPosition = _startPosition;
            _tweenPosition.CustomPlay(_destinationPosition, _tweenDuration, onFinish_);
        }

        void TweenOut(System.Action onFinish_)
        {
            _tweenPosition.CustomPlay(_startPosition, _tweenDuration, () =>
            {
                _content.SetActiveSafe(false);
                RWUtils.Run(onFinish_);
            });
        }
        public void Initiate(DeckBuilderCard card_)
        {
            if (card_.IsNull()) { return; }
            _currentCard = card_;
            int craftingPrice_ = card_.GetCraftingPrice();
            int salvagePrice_ = card_.GetSalvagePrice();

            // CraftButton.SetEnabled itself picks the front or back button for the current mode.
            CraftButton.SetEnabled(card_.GetCanBeCrafted());
            bool bInFront_ = !DeckBuilderManager.InCardBacksMode;
            _front.SetActiveWithLog(bInFront_, "124");
            _back.SetActiveWithLog(!bInFront_, "125");
            if (!bInFront_)
            {
                // Prices are shown with a sign: a craft price of 50 reads "-50", and a salvage
                // price of 10 reads "+10".
                _craftPriceBack.RWSetText("-" + craftingPrice_, "123");
            }
            else
            {
                SalvageButton.SetEnabled(card_.GetCanBeSalvaged());
                _craftPriceFront.RWSetText("-" + craftingPrice_, "127");
                _salvagePriceFront.RWSetText("+" + salvagePrice_, "128");
            }
        }

        public static void Hide()
        {
            if (instance.IsNull()) { return; }
            instance.HideInternal();
        }

        private void HideInternal()
        {
            // The card is cleared only after the slide-out, so CurrentCard stays valid while the
            // panel moves.
            TweenOut(() => _currentCard = null);

            if (runesTween != null)
            {
                // A running runes tween jumps to its final value before it is destroyed.
                runesTween.complete();
                runesTween.destroy();
            }
        }
    }
}
