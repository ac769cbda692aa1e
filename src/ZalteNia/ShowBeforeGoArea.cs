using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The place above the board where a card is held up for both players before it goes where it
    /// is going (a spell before it acts, a card from the deck before it burns, a card an ability
    /// creates). A card shown here becomes a child of the area and stays until something moves it
    /// away; the next card waits at least MIN_DURATION after the last one was shown.
    /// </summary>
    public class ShowBeforeGoArea : MonoBehaviour
    {
        #region Static
        /// <summary>
        /// How long a shown card holds the area before the next one may come.
        /// </summary>
        public static readonly float MIN_DURATION = Constants.GAMECARD.DURATIN_BEFORE_GO;

        private const float MOVE_DURATION = 0.3f;

        private static ShowBeforeGoArea instance;

        /// <summary>
        /// Time.time when the area is free for the next card.
        /// </summary>
        private static float _freeAtTime;
        #endregion

        #region Fields
        [SerializeField] private Transform _cardHolder = null;
        [SerializeField] private Transform _effectsContainer = null;
        #endregion

        #region Unity
        void Awake()
        {
            instance = this;
            _freeAtTime = 0f;

            if (_cardHolder == null)
            {
                _cardHolder = transform;
            }

            if (_effectsContainer == null)
            {
                _effectsContainer = transform;
            }
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Holds card_ up in the area, face up. bSmooth_ moves it there over MOVE_DURATION (else at
        /// once); bKeepParent_ leaves it under its current parent instead of the area's;
        /// bOnEnlargedCardLayer_ draws it with the enlarged card's camera, above everything else.
        /// </summary>
        public static void Show(GameCard card_, bool bSmooth_ = true, bool bKeepParent_ = false, bool bOnEnlargedCardLayer_ = false)
        {
            if (RWUtils.IsNull(card_, "ShowBeforeGoArea.Show card_")) return;
            if (RWUtils.IsNull(instance, "ShowBeforeGoArea.Show instance")) return;

            instance.ShowInternal(card_, bSmooth_, bKeepParent_, bOnEnlargedCardLayer_);
        }

        /// <summary>
        /// Shows the card with the "spell activated" effect in the area.
        /// </summary>
        public static void ShowWithEffect(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "ShowBeforeGoArea.ShowWithEffect card_")) return;
            if (RWUtils.IsNull(instance, "ShowBeforeGoArea.ShowWithEffect instance")) return;

            GameObject effect_ = GameVFXStorageManager.GetVFX(VisualEffectsManager.VisualEffectType.SpellActivatedInShowBeforeGo);
            if (effect_ != null)
            {
                RWUtils.Spawn(effect_, instance._effectsContainer, MIN_DURATION + 1f, Constants.CAMERA_LAYERS.EnlargedCard);
            }

            instance.ShowInternal(card_, true, false, true);
        }

        /// <summary>
        /// Seconds left before the area is free for the next card; 0 when free.
        /// </summary>
        public static float GetMinDurationBeforeNextCard()
        {
            return Mathf.Max(0f, _freeAtTime - Time.time);
        }

        public static bool GetBHasACard()
        {
            if (instance == null)
            {
                return false;
            }

            return instance._cardHolder.GetComponentsInChildren<GameCard>().Length > 0;
        }

        /// <summary>
        /// The transform the shown cards are children of; null without an area.
        /// </summary>
        public static Transform GetTransform()
        {
            if (RWUtils.IsNull(instance, "ShowBeforeGoArea.GetTransform")) return null;

            return instance._cardHolder;
        }

        public static Transform GetEffectsContainer()
        {
            if (RWUtils.IsNull(instance, "ShowBeforeGoArea.GetEffectsContainer")) return null;

            return instance._effectsContainer;
        }
        #endregion

        #region Methods
        private void ShowInternal(GameCard card_, bool bSmooth_, bool bKeepParent_, bool bOnEnlargedCardLayer_)
        {
            _freeAtTime = Time.time + MIN_DURATION;

            card_.SetCardActive(true);
            card_.SetState(GameCard.State.Normal);

            if (!bKeepParent_)
            {
                card_.SetParent(_cardHolder);
            }

            if (bOnEnlargedCardLayer_)
            {
                RWUtils.SetLayer(card_.gameObject, Constants.CAMERA_LAYERS.EnlargedCard, true);
            }

            Transform cardTransform_ = card_.GetTransform();
            if (bSmooth_)
            {
                cardTransform_.TweenPositionTo(_cardHolder.position, MOVE_DURATION, null, null, true);
            }
            else
            {
                cardTransform_.position = _cardHolder.position;
            }
        }
        #endregion
    }
}
