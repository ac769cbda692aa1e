/*
 * Shows one shared, enlarged copy of a card when the player points at a card in hand, on the
 * battlefield, a hero, or a match-history entry, and removes it again. Awake stores the component
 * in the static Instance, and the static Show and Hide methods forward to it. ShowInternal copies
 * the source card's parameters into the GameCard on this object, records it as CurrentCard, picks
 * a camera layer and places and animates the copy by where the source sits. HideInternal undoes
 * this: it releases the source card's peek or hover, stops tweens, moves the copy out of view,
 * hides it and clears the static current card and history piece. Show must come after Awake, and
 * Hide needs a current card or history piece.
 */
using System.Collections.Generic;
using RWNetwork;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Implements IRWUpdate so that RWUpdate runs between RWStartUpdating in Initiate(GameCard) and
    /// RWStopUpdating in HideImplement or OnDestroy.
    /// </summary>
    public class EnlargedCard : MonoBehaviour, IRWUpdate
    {
        /// <summary>
        /// Tells the extra-info panel which side of the enlarged card to open on; the side helpers
        /// fall back to Left for null input and unmatched cases.
        /// </summary>
        public enum Side
        {
            Left,
            Right,
            Up,
            Down
        }
        /// <summary>
        /// Adds Time.deltaTime in RWUpdate, so it counts seconds only while this object is
        /// registered for updates, and goes back to 0 in HideImplement and OnDestroy.
        /// </summary>
        public static float EnlargedTimer { get; private set; }

        /// <summary>
        /// Returns null instead of throwing when no instance exists; Awake reads it only after
        /// setting Instance, so the mobile repositioning there works.
        /// </summary>
        public static GameObject AbilityEffectHistoryTickets_Holder
        {
            get
            {
                if (RWUtils.IsNull(Instance, "41"))
                {
                    return null;
                }

                return Instance._abilityEffectHistoryTickets_Holder;
            }
        }

        /// <summary>
        /// Set in Awake; the static entry points all go through it.
        /// </summary>
        public static EnlargedCard Instance { get; private set; }
        /// <summary>
        /// The GameCard on this same object that draws the enlarged copy; every Initiate call
        /// writes parameters into it.
        /// </summary>
        private GameCard _this;
        private UIPanel _panel;
        [SerializeField] private TweenPosition _tweenPosition;
        [SerializeField] private TweenRotation _tweenRotation;
        [SerializeField] private TweenScale _tweenScale;
        private Coroutine _delayBeforeHideCoroutine;
        private Transform _transform;
        /// <summary>
        /// Starts as "UI", so the first SetLayer("UI") skips relayering but still registers the
        /// object with the camera list.
        /// </summary>
        private string _lastLayerSet = "UI";
        [SerializeField] private GameObject _abilityEffectHistoryTickets_Holder;
        /// <summary>
        /// Shifted into _previousCard by each SetCurrentCard call.
        /// </summary>
        private static GameCard _currentCard;
        private static GameCard _previousCard;


        /// <summary>
        /// Sets Instance before anything else so that the AbilityEffectHistoryTickets_Holder getter
        /// used below does not return null.
        /// </summary>
        private void Awake()
        {
            Instance = this;
            _transform = transform;
            _this = GetComponent<GameCard>();
            _panel = GetComponent<UIPanel>();

            if (RWUtils.IsMobile)
            {
                AbilityEffectHistoryTickets_Holder.transform.localPosition = new Vector3(2208.91f, -307f, 0);
            }
        }

        /// <summary>
        /// Static entry point for a language change; it does nothing when no instance exists.
        /// </summary>
        public static void RefreshCardTextsToFitCurrentLanguage()
        {
            if (RWUtils.IsNull(Instance, "63"))
            {
                return;
            }

            Instance.RefreshCardTextsToFitCurrentLanguageIntrernal();
        }

        /// <summary>
        /// Refreshes the visual texts of the enlarged copy first, then syncs its default params
        /// and, if it has one, its ability with the global parameters collection; a card without an
        /// ability skips that last step.
        /// </summary>
        private void RefreshCardTextsToFitCurrentLanguageIntrernal()
        {
            if (RWUtils.IsNull(_this, "69"))
            {
                return;
            }

            _this.RefreshVisualTextsToFitCurrentLanguage();
            _this.DefaultParams.SyncTextsWithGlobalParamsCollection();
            if (_this.MyAbility != null)
            {
                _this.MyAbility.SyncTextsWithGlobalParamsCollection();
            }
        }

        /// <summary>
        /// Set only by ShowInternal(MatchHistoryPiece) and cleared in HideImplement and OnDestroy;
        /// Hide accepts it in place of CurrentCard.
        /// </summary>
        public static MatchHistoryPiece CurrentHistoryPiece { get; set; }

        public static GameCard CurrentCard
        {
            get { return _currentCard; }
        }


        public static GameCard PreviousCard
        {
            get { return _previousCard; }
        }


        /// <summary>
        /// Moves the old current card into the previous slot. Example: show A, then show B, and
        /// previous is A with B current; after a hide, HideImplement passes null, so previous
        /// becomes B and current is null.
        /// </summary>
        public static void SetCurrentCard(GameCard card_)
        {
            _previousCard = _currentCard;
            _currentCard = card_;
        }
        
        /// <summary>
        /// Logs and returns when Awake has not run yet, rather than throwing.
        /// </summary>
        public static void Show(GameCard onCard_)
        {
            if (Instance == null)
            {
                RWDebug.LogError("EnlargedCard.Show(GameCard) Instance is null!");
                return;
            }

            Instance.ShowInternal(onCard_);
        }

        /// <summary>
        /// Declines to hide when nothing is shown, which also covers a second Hide in a row,
        /// because HideImplement clears both values.
        /// </summary>
        public static void Hide()
        {
            if (Instance == null)
            {
                RWDebug.LogError("EnlargedCard.Hide Instance is null!");
                return;
            }

            // Uses Unity's bool conversion, so a destroyed card or history piece counts as
            // missing.
            if (!CurrentHistoryPiece && !CurrentCard)
            {
                RWDebug.LogError("EnlargedCard.Hide CurrentCard is null!");
                return;
            }

            Instance.HideInternal();
        }

        /// <summary>
        /// Used for match-history entries; unlike the GameCard overload it does not start updating,
        /// share DefaultParams or reset animations.
        /// </summary>
        private void Initiate(Card.Params params_)
        {
            if (RWUtils.IsNull(_this, "91 _this"))
            {
                return;
            }

            _this.InitiateParams(params_, true, false, false);
        }

        /// <summary>
        /// Fills the enlarged copy from a real card and registers for per-frame updates. It shares
        /// the source's DefaultParams object, then applies the current params with powerPoints
        /// taken from the defaults. Example: default 3 and current 5 gives params carrying 3.
        /// </summary>
        private void Initiate(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "96 card_"))
            {
                return;
            }

            if (RWUtils.IsNull(_this, "97 _this"))
            {
                return;
            }

            if (RWUtils.IsNull(_panel, "98 _panel"))
            {
                return;
            }

            RWUpateFuncitons.RWStartUpdating(this);
            _this.DefaultParams = card_.DefaultParams;

            var current_params_ = card_.GetCurrentParams();
            current_params_.powerPoints = _this.DefaultParams.powerPoints;

            _this.InitiateParams(current_params_);

            // An ability id of -1 marks a card without an ability, so the description is blanked
            // instead of read from the ability params.
            if (card_.GetCurrentParams().abilityParams.id == -1)
            {
                _this.SetDescription(string.Empty);
            }
            else
            {
                var abilityParams_ = card_.GetCurrentParams().abilityParams;
                _this.SetDescription(abilityParams_.description);
            }

            _this.SetState(GameCard.State.Normal);
            // Stops any tween left from the last show, and alpha 1 undoes the alpha 0 that
            // HideImplement sets.
            ResetAnimations();
            _panel.alpha = 1;

            // Mirrors the source card's summoned state on the copy.
            _this.ShowSummonedIndicator(card_.IsSummoned);
        }

        public static void Show(MatchHistoryPiece piece_)
        {
            if (Instance == null)
            {
                RWDebug.LogError("EnlargedCard.Show(MatchHistoryPiece) Instance is null!");
                return;
            }

            Instance.ShowInternal(piece_);
        }

        /// <summary>
        /// Places the copy at a fixed offset from the history entry on the MatchHistory layer, with
        /// a fixed scale. It does not call SetCurrentCard, so Hide relies on CurrentHistoryPiece
        /// here. On mobile the entry adds its own extra vertical offset.
        /// </summary>
        private void ShowInternal(MatchHistoryPiece piece_)
        {
            if (RWUtils.IsNull(piece_, "128 piece_"))
            {
                return;
            }

            if (RWUtils.IsNull(_this, "129 _this"))
            {
                return;
            }

            if (RWUtils.IsNull(_transform, "130 _transform"))
            {
                return;
            }

            CurrentHistoryPiece = piece_;

            // The copy is given the local player as owner whatever card it shows.
            _this.Player = RWNetworkManager.GetMyPlayer();
            _this.SetCardActive(true);
            Initiate(piece_.CardParamsWhenInfluencing);
            _this.SetState(GameCard.State.Normal);

            var offsetPosition =
                Constants.ENLARGED_CARD.MATCH_HISTORY.GetPositionOffset();
            var scale = Constants.ENLARGED_CARD.MATCH_HISTORY.GetScale();

            _this.ShowSummonedIndicator(false);
            SetLayer("MatchHistory");

            if (RWUtils.IsMobile)
            {
                offsetPosition.y += piece_.GetExtraYOffsetForMobile();
            }

            _transform.position = piece_.transform.position + offsetPosition;
            _transform.localScale = Vector3.one * scale;
        }


        /// <summary>
        /// SetCurrentCard runs before placement because ShowInHand and the branches below read
        /// CurrentCard. Branches are checked in order: hand, then battlefield, then hero. A card in
        /// none of them gets its params copied but is not moved.
        /// </summary>
        private void ShowInternal(GameCard onCard_)
        {
            if (RWUtils.IsNull(_this, "150 _this"))
            {
                return;
            }

            _this.Player = RWNetworkManager.GetMyPlayer();

            _this.SetCardActive(true);
            Initiate(onCard_);
            SetCurrentCard(onCard_);

            SetLayer("UI");

            if (onCard_.InHand)
            {
                ShowInHand(onCard_);
                // Raises the source card in hand; HideInternal lowers it again with
                // PeekFromOwner(false).
                CurrentCard.PeekFromOwner(true);
            }
            else if (onCard_.InBattleField)
            {
                if (RWUtils.IsDesktop)
                {
                    ShowOnBattleFieldForDesktop(onCard_);
                }
                else
                {
                    ShowOnBattleFieldForMobile(onCard_);
                }

                // Extra battlefield info is skipped in tutorial mode and for abilities with no
                // extra infos.
                if (!TutorialManager.InTutorialMode && CurrentCard.MyAbility != null && CurrentCard.MyAbility.EnlargedCardExtraInfos.Count > 0)
                {
                    ShowExtraInfoOnBattleField(CurrentCard);
                }
                
                // Marks the source card as hovered; HideInternal clears this for any card not in
                // hand.
                CurrentCard.HoverFromOwner(true);
            }
            else if (onCard_.IsHero)
            {
                ShowForHero(onCard_);
                CurrentCard.HoverFromOwner(true);
            }
        }

        /// <summary>
        /// Moves the copy to another layer only when the layer changes, but always adds it to the
        /// camera layer list again, because HideImplement removes it on every hide.
        /// </summary>
        private void SetLayer(string layer_)
        {
            if (RWUtils.IsNull(_this, "191 _this"))
            {
                return;
            }

            if (_lastLayerSet != layer_)
            {
                RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);
                _this.SetLayer(layer_);
                _lastLayerSet = layer_;
            }

            RWUtils.AddToProperCameraLayerList(gameObject);
        }

        /// <summary>
        /// Places the copy above the hovered hand card at a fixed height and scale, then tweens it
        /// upward. On mobile with more than six cards in hand, the end cards borrow the x of their
        /// neighbour.
        /// </summary>
        private void ShowInHand(GameCard onCard_)
        {
            if (RWUtils.IsNull(_transform, "203 _transform"))
            {
                return;
            }

            if (RWUtils.IsNull(onCard_, "204 onCard_"))
            {
                return;
            }

            if(!GameCardFunctions.IsMB(onCard_, "205 onCard_"))
            {
                return;
            }
            
            if (RWUtils.IsNull(_this, "206 _this"))
            {
                return;
            }

            if (RWUtils.IsNull(_tweenPosition, "207 _tweenPosition"))
            {
                return;
            }

            _this.ScaleImmediately(Constants.ENLARGED_CARD.HAND.GetScale());

            _tweenPosition.style = Constants.ENLARGED_CARD.HAND.STYLE;
            // Glow follows the source card's glow flag.
            _this.ShowGlow(onCard_.BGlowShouldBeOn);

            var position_ = onCard_.GetTransform().position;

            // Height is a fixed value, not the card's own y, so every hand preview lines up; z
            // gets a fixed offset added.
            position_.y = Constants.ENLARGED_CARD.HAND.GetHeight();
            position_.z += Constants.ENLARGED_CARD.HAND.Z_HEIGHT;

            // SORT OF FIX FOR HAND CARDS WHEN THERE'S TOO MANY (>6)
            if (RWUtils.IsMobile && OwnerTools.GetHand(onCard_.Player).Cards.Count > 6)
            {
                // The first card (sibling index 0) takes the x of index 1, and the last takes the
                // x of the card before it; middle cards keep their own x. Example: with 8 cards,
                // index 7 uses index 6's x.
                var mbCards_ = RWUtils.GetMBGameCards(OwnerTools.GetHand(onCard_.Player).Cards);
                var index_ = onCard_.GetTransform().GetSiblingIndex();
                if (index_ == 0)
                {
                    var next_position_ = mbCards_
                        .Find(dCard_ => dCard_.GetTransform().GetSiblingIndex() == 1)
                        .GetTransform().position;

                    position_.x = next_position_.x;
                }
                else if (index_ == mbCards_.Count - 1)
                {
                    var prev_position_ = mbCards_
                        .Find(dCard_ => dCard_.GetTransform().GetSiblingIndex() == index_ - 1)
                        .GetTransform().position;

                    position_.x = prev_position_.x;
                }
            }

            // The world position is set first, so the tween target below is computed in local
            // space from that spot.
            _transform.position = position_;

            var target_position_ = _transform.localPosition;
            // The tween ends ANIMATION_DISTANCE above the start, so the card slides up from the
            // hand height.
            target_position_.y +=
                Constants.ENLARGED_CARD.HAND.ANIMATION_DISTANCE;
            RWUtils.CustomPlay(_tweenPosition, target_position_,
                Constants.ENLARGED_CARD.HAND.ANIMATION_DURATION);

            // Unlike the battlefield branch, hand extra info is not gated on tutorial mode.
            if (CurrentCard.MyAbility != null && CurrentCard.MyAbility.EnlargedCardExtraInfos.Count > 0)
            {
                ShowExtraInfoInHand(CurrentCard);
            }
        }

        /// <summary>
        /// On mobile the battlefield preview has no tween: half scale and a fixed local position,
        /// whichever card was hovered.
        /// </summary>
        private void ShowOnBattleFieldForMobile(GameCard onCard_)
        {
            if (RWUtils.IsNull(_transform, "261 _transform"))
            {
                return;
            }

            _transform.localScale = Vector3.one / 2f;
            _transform.localPosition = Constants.ENLARGED_CARD.BATTLEFIELD.MOBILE.POSITON;

            ShowAbilitiesHistory(onCard_);
        }

        /// <summary>
        /// On desktop the copy starts at the source card with a fixed depth, is pushed toward the
        /// side chosen by GetSideForBattleField, then tweens position, rotation and scale together
        /// on one curve.
        /// </summary>
        private void ShowOnBattleFieldForDesktop(GameCard onCard_)
        {
            if (RWUtils.IsNull(_transform, "268 _transform"))
            {
                return;
            }

            if (RWUtils.IsNull(_tweenPosition, "269 _tweenPosition"))
            {
                return;
            }

            if (RWUtils.IsNull(_tweenRotation, "270 _tweenRotation"))
            {
                return;
            }

            if (RWUtils.IsNull(_tweenScale, "271 _tweenScale"))
            {
                return;
            }

            _transform.localScale = Vector3.one *
                                    Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_SCALE_START;

            _tweenPosition.style =
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.POSITION_STYLE;

            _tweenRotation.style =
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ROTATION_STYLE;

            _transform.position = onCard_.transform.position;
            // Replacing local z after copying the world position keeps the depth constant whatever
            // the source card's depth is.
            _transform.localPosition = new Vector3(
                _transform.localPosition.x, _transform.localPosition.y,
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.Z_HEIGHT);

            // Side-dependent offset, so the copy does not cover the row it came from.
            _transform.localPosition +=
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.GetPositionOffset(
                    GetSideForBattleField(onCard_));

            RWUtils.CustomPlay(_tweenPosition,
                _transform.localPosition +
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_POSITION_ADDITION,
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_POSITION_DURATION,
                curve_: GameAnimationCurves.Instance.EnlargeOnBattleField);

            RWUtils.CustomPlay(_tweenRotation,
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_ROTATION_ADDITION,
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_ROTATION_DURATION,
                curve_: GameAnimationCurves.Instance.EnlargeOnBattleField);

            RWUtils.CustomPlay(_tweenScale,
                Vector3.one * Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP
                    .ANIMATION_SCALE_DESTINATION,
                Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP
                    .ANIMATION_SCALE_DURATION, () =>
                    {
                        // Text meshes are refreshed once the scale tween ends, when the card has
                        // its final size.
                        _this.RefreshTextMeshComponents();
                    },
                GameAnimationCurves.Instance.EnlargeOnBattleField);

            // Both battlefield branches end by listing the abilities that affect the card.
            ShowAbilitiesHistory(onCard_);
        }

        /// <summary>
        /// Places a hero preview at a fixed height and depth, offset in x from the hero, then
        /// tweens it upward by ANIMATION_DISTANCE.
        /// </summary>
        private void ShowForHero(GameCard onCard_)
        {
            if (RWUtils.IsNull(_transform, "308 _transform"))
            {
                return;
            }

            if (RWUtils.IsNull(_tweenPosition, "309 _tweenPosition"))
            {
                return;
            }

            transform.localScale = Vector3.one * Constants.ENLARGED_CARD.HERO.GetScale();
            _tweenPosition.style = Constants.ENLARGED_CARD.HERO.STYLE;
            _transform.position = onCard_.transform.position;

            _transform.localPosition = new Vector3(
                _transform.localPosition.x +
                Constants.ENLARGED_CARD.HERO.GetPositionXOffset(),
                Constants.ENLARGED_CARD.HERO.GetHeight(),
                Constants.ENLARGED_CARD.HERO.Z_HEIGHT);

            var target_position_ = _transform.localPosition;
            target_position_.y +=
                Constants.ENLARGED_CARD.HERO.ANIMATION_DISTANCE;
            // Target z is kept equal to the current depth so that the tween moves the card only
            // vertically.
            target_position_.z = transform.localPosition.z;
            RWUtils.CustomPlay(
                _tweenPosition,
                target_position_,
                Constants.ENLARGED_CARD.HERO.ANIMATION_DURATION);

            // Glow is applied only when the copy is valid; positioning above has already run
            // either way.
            if (RWUtils.IsValid(_this, "328 _this"))
            {
                _this.ShowGlow(onCard_.BGlowShouldBeOn);
            }

            // Passes CurrentCard, which ShowInternal has just set to the hero card.
            ShowExtraInfoForHero(CurrentCard);
        }

        /// <summary>
        /// Agility and Strength rows open to the right for the leftmost cards of a crowded row and
        /// to the left otherwise. Examples: count 4 or 5 with index 0 gives Right; count 6 with
        /// index 0 or 1 gives Right; count 3 gives Left. Intelligence uses Up for the local
        /// player's cards and Down otherwise.
        /// </summary>
        private Side GetSideForBattleField(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "347 card_"))
            {
                return Side.Left;
            }

            // Each drop zone entry is cast to GameCard and compared by reference; when card_ fails
            // the IsMB check every comparison is false and the index is -1.
            var index_ = card_.CurrentDropZone.Cards.FindIndex(dCard_ => GameCardFunctions.IsMB(card_, "317 card_") ? card_ == (GameCard)dCard_ : false);

            var is_mine_ = UserObjectFunctions.GetIsMine(card_);

            switch (card_.MyAffiliation)
            {
                case Card.Affiliation.Agility:
                case Card.Affiliation.Strength:
                    var count_ = card_.CurrentDropZone.Cards.Count;
                    if (index_ == 0 && count_ == 4)
                    {
                        return Side.Right;
                    }

                    if (index_ == 0 && count_ == 5)
                    {
                        return Side.Right;
                    }

                    if (index_ < 2 && count_ == 6)
                    {
                        return Side.Right;
                    }

                    return Side.Left;
                case Card.Affiliation.Intelligence:
                    if (is_mine_)
                    {
                        return Side.Up;
                    }

                    return Side.Down;
            }

            return Side.Left;
        }

        /// <summary>
        /// On desktop this is always Left. On mobile the hand is split by sibling index, and the
        /// split point grows with hand size. Examples: with 4 cards index 2 or more gives Right;
        /// with 7 cards index 4 gives Right and index 3 gives Left; with fewer than 4 cards any
        /// index from 1 up gives Right.
        /// </summary>
        private Side GetSideForHand(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "379 card_"))
            {
                return Side.Left;
            }
            
            if (!GameCardFunctions.IsMB(card_, "380 card_"))
            {
                return Side.Left;
            }

            var owner_ = card_.Player;

            if (RWUtils.IsMobile)
            {
                var hand_count_ = OwnerTools.GetHand(owner_).Cards.Count;
                var index_ = card_.GetTransform().GetSiblingIndex();

                // An index of -1 is logged and falls back to Left.
                if (index_ == -1)
                {
                    RWDebug.LogError("388 index_ == -1");
                    return Side.Left;
                }

                if (hand_count_ == 4)
                {
                    if (index_ >= 2)
                    {
                        return Side.Right;
                    }

                    return Side.Left;
                }

                if (hand_count_ == 5 || hand_count_ == 6)
                {
                    if (index_ >= 3)
                    {
                        return Side.Right;
                    }

                    return Side.Left;
                }

                if (hand_count_ == 7 || hand_count_ == 8)
                {
                    if (index_ >= 4)
                    {
                        return Side.Right;
                    }

                    return Side.Left;
                }

                if (hand_count_ >= 9)
                {
                    if (index_ >= 5)
                    {
                        return Side.Right;
                    }

                    return Side.Left;
                }

                if (index_ >= 1)
                {
                    return Side.Right;
                }
                return Side.Left;
            }

            return Side.Left;
        }

        /// <summary>
        /// Heroes of the local player open upward and opposing heroes downward; null gives Left.
        /// </summary>
        private Side GetSideForHero(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "384 card_"))
            {
                return Side.Left;
            }

            if (!UserObjectFunctions.GetIsMine(card_))
            {
                return Side.Down;
            }

            return Side.Up;
        }

        
        private void ShowExtraInfoOnBattleField(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "466 card_"))
            {
                return;
            }
            // Mobile always uses Left, because the mobile battlefield preview sits at a fixed
            // position.
            GameEnlargedCardExtraInfosPanel.ShowForBattleField(card_, transform.position, RWUtils.IsMobile ? Side.Left :  GetSideForBattleField(card_));
        }
        
        private void ShowExtraInfoInHand(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "476 card_"))
            {
                return;
            }
            GameEnlargedCardExtraInfosPanel.ShowForHand(card_, transform.position, GetSideForHand(card_));
        }
        
        private void ShowExtraInfoForHero(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "487 card_"))
            {
                return;
            }
            GameEnlargedCardExtraInfosPanel.ShowForHero(card_, transform.position, GetSideForHero(card_));
        }

        public bool IsUpdating { get; set; }

        /// <summary>
        /// The timer advances on every update. The rest needs a real game instance and debug mode:
        /// holding LeftShift shows the card's default params, and releasing it restores the current
        /// ones.
        /// </summary>
        public void RWUpdate()
        {
            EnlargedTimer += Time.deltaTime;

            if (GameManager.GetRealGameInstance() == null)
            {
                return;
            }

            if (!RWDebug.IsDebug)
            {
                return;
            }


            if (Input.GetKeyUp(KeyCode.LeftShift))
            {
                _this.InitiateParams(CurrentCard.GetCurrentParams());
                _this.SetState(GameCard.State.Normal);
            }

            if (Input.GetKeyDown(KeyCode.LeftShift))
            {
                _this.InitiateParams(CurrentCard.DefaultParams, true);
                _this.SetState(GameCard.State.Normal);
            }
        }

        /// <summary>
        /// The source card's peek or hover is released before HideImplement, which clears
        /// CurrentCard. Cards not in hand, battlefield and hero alike, were hovered and take the
        /// else branch.
        /// </summary>
        private void HideInternal()
        {
            if(CurrentCard != null)
            {
                if (CurrentCard.InHand)
                {
                    CurrentCard.PeekFromOwner(false);
                }
                else
                {
                    CurrentCard.HoverFromOwner(false);
                }
            }
            ResetAnimations();

            HideImplement();
            MatchHistoryInfluenceCard.RemoveAll();
            GameEnlargedCardExtraInfo.RemoveAll();
        }

        /// <summary>
        /// The extra-info panel is closed only in a real game with a current card. Camera removal
        /// and stopping updates come before the null guards, so they still run if a guard returns
        /// early.
        /// </summary>
        public void HideImplement()
        {
            if(GameManager.GetRealGameInstance() != null)
            {
                if (CurrentCard != null)
                {
                    GameEnlargedCardExtraInfosPanel.Hide();
                }
            }
            EnlargedCardCamera.RemoveGameObject(Instance.gameObject);

            RWUpateFuncitons.RWStopUpdating(this);

            if (RWUtils.IsNull(_transform, "571 _transform"))
            {
                return;
            }

            if (RWUtils.IsNull(_panel, "572 _panel"))
            {
                return;
            }

            if (RWUtils.IsNull(_this, "573 _this"))
            {
                return;
            }

            // Scale goes back to the hand scale, and alpha 0 hides the copy until
            // Initiate(GameCard) sets it to 1 again.
            EnlargedTimer = 0f;
            _transform.position = Constants.OUT_OF_VIEW;
            _transform.localScale = Vector3.one * Constants.ENLARGED_CARD.HAND.GetScale();
            _panel.alpha = 0;

            AbilityEffectHistoryTicket.RemoveAll();
            RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);

            _this.ShowGlow(false);

            // Clearing here means a repeated Hide fails its precondition and only logs an error.
            SetCurrentCard(null);
            CurrentHistoryPiece = null;
            _this.SetCardActive(false);
        }

        /// <summary>
        /// Clears the static state so it keeps no card or history piece after this component is
        /// gone.
        /// </summary>
        private void OnDestroy()
        {
            EnlargedTimer = 0f;

            SetCurrentCard(null);
            CurrentHistoryPiece = null;
            RWUpateFuncitons.RWStopUpdating(this);
        }

        /// <summary>
        /// Stops the position and rotation tweens only; the scale tween is not stopped here.
        /// </summary>
        private void ResetAnimations()
        {
            if (RWUtils.IsNull(_tweenPosition, "597 _tweenPosition"))
            {
                return;
            }

            if (RWUtils.IsNull(_tweenRotation, "598 _tweenRotation"))
            {
                return;
            }

            if (RWUtils.IsNull(_transform, "599 _transform"))
            {
                return;
            }

            RWUtils.Stop(_tweenPosition);
            RWUtils.Stop(_tweenRotation);
            _transform.rotation = new Quaternion(0, 0, 0, 0);
        }

        /// <summary>
        /// Clears old tickets, then creates one ticket for each valid applied ability: active
        /// abilities first, then passive ones, merged through AddRangeNoDuplicates.
        /// </summary>
        private void ShowAbilitiesHistory(GameCard card_)
        {
            AbilityEffectHistoryTicket.RemoveAll();

            var applied_ = new List<AppliedAbility>();
            
            applied_.AddRangeNoDuplicates(card_.ActiveAbilitiesAppliedOnMe);
            applied_.AddRangeNoDuplicates(card_.PassiveAbilitiesCurrentlyInfluencingMe);
            
            for (int i = 0; i < applied_.Count; i++)
            {
                if (RWUtils.IsValid(applied_[i], "622"))
                {
                    AbilityEffectHistoryTicket.Create(applied_[i]);
                }
            }
        }
    }
}
