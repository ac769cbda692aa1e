/*
 * Shows one enlarged copy of a card as a magnified preview. It copies a source card's parameters
 * onto its own GameCard. The source can be a card in hand, on the battlefield, a hero or a
 * match-history entry. It then places and tweens itself by where that source is, and can add
 * ability-history tickets and an extra-info panel. Static entry points forward to the single
 * instance registered in Awake, and static fields track the current, previous and last-held card
 * across calls. HideImplement parks it out of view, resets the timer and clears the shown card.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// Implements IRWUpdate so that RWStartUpdating in Initiate(GameCard) makes RWUpdate tick until
    /// HideImplement or OnDestroy stops it.
    /// </summary>
    public class EnlargedCard : MonoBehaviour, IRWUpdate
    {
        /// <summary>
        /// The GameCard on this same object; it is the display card that gets re-initiated from
        /// each source card or history entry.
        /// </summary>
        private GameCard _this;
        private UIPanel _panel;
        [SerializeField] private TweenPosition _tweenPosition;
        [SerializeField] private TweenRotation _tweenRotation;
        [SerializeField] private TweenScale _tweenScale;
        private Coroutine _delayBeforeHideCoroutine;
        private Transform _transform;

        /// <summary>
        /// Parent for ability-effect history tickets; Awake moves it on mobile and
        /// ShowAbilitiesHistory moves it on desktop when several tickets exist.
        /// </summary>
        [SerializeField] GameObject _abilityEffectHistoryTickets_Holder;

        public enum Side
        {
            Left,
            Right,
            Up,
            Down
        }

        private Transform MyTransform
        {
            get
            {
                if (_transform == null)
                {
                    _transform = transform;
                }
                return transform;
            }
        }

        /// <summary>
        /// Seconds accumulated by RWUpdate while registered; only HideImplement and OnDestroy reset
        /// it, so showing another card without hiding keeps counting.
        /// </summary>
        public static float EnlargedTimer { get; private set; }
        public static GameObject AbilityEffectHistoryTickets_Holder
        {
            get
            {
                // Returns null rather than failing when no instance has woken yet.
                if (RWUtils.IsNull(Instance, "41")) return null;
                return Instance._abilityEffectHistoryTickets_Holder;
            }
        }

        /// <summary>
        /// Set in Awake, so the most recently awoken EnlargedCard is the one all static calls
        /// reach.
        /// </summary>
        public static EnlargedCard Instance { get; private set; }

        void Awake()
        {
            // Instance must be assigned first, because the mobile branch below reads the ticket
            // holder through the static property, which goes via Instance.
            Instance = this;
            _this = GetComponent<GameCard>();
            _panel = GetComponent<UIPanel>();

            if (RWUtils.IsMobile)
            {
                AbilityEffectHistoryTickets_Holder.transform.localPosition = new Vector3(2208.91f, -307f, 0f);
            }
        }

        public static void RefreshCardTextsToFitCurrentLanguage()
        {
            if (RWUtils.IsNull(Instance, "63")) return;
            Instance.RefreshCardTextsToFitCurrentLanguageIntrernal();
        }
        /// <summary>
        /// Re-applies language texts to the display card, then re-syncs the texts held by its
        /// default params and, if present, its ability.
        /// </summary>
        private void RefreshCardTextsToFitCurrentLanguageIntrernal()
        {
            if (RWUtils.IsNull(_this, "69")) return;

            _this.RefreshVisualTextsToFitCurrentLanguage();
            _this.DefaultParams.SyncTextsWithGlobalParamsCollection();
            if (_this.MyAbility != null)
            {
                _this.MyAbility.SyncTextsWithGlobalParamsCollection();
            }
        }


        /// <summary>
        /// Set when a history entry is shown and cleared by HideImplement; Hide treats it as an
        /// alternative to CurrentCard when deciding whether anything is shown.
        /// </summary>
        public static MatchHistoryPiece CurrentHistoryPiece { get; set; }

        private static GameCard _currentCard;
        public static GameCard CurrentCard
        {
            get { return _currentCard; }
        }

        private static GameCard _previousCard;
        public static GameCard PreviousCard
        {
            get { return _previousCard; }
        }

        private static GameCard _lastHoldedCard;
        public static GameCard LastHoldedCard
        {
            get { return _lastHoldedCard; }
            set { _lastHoldedCard = value; }
        }

        /// <summary>
        /// Shifts the current card into PreviousCard, so the SetCurrentCard(null) in HideImplement
        /// leaves the card just hidden as PreviousCard.
        /// </summary>
        public static void SetCurrentCard(GameCard card_)
        {
            _previousCard = _currentCard;
            _currentCard = card_;
        }

        public static void Show(GameCard onCard_)
        {
            if (RWUtils.IsNull(Instance, "1")) return;
            Instance.ShowInternal(onCard_);
        }
        public static void Hide()
        {
            if (RWUtils.IsNull(Instance, "1")) return;
            // Hide proceeds if either a history piece or a current card is set, and returns only
            // when neither is.
            if (!CurrentHistoryPiece && RWUtils.IsNull(CurrentCard, "1")) return;

            Instance.HideInternal();
        }


        /// <summary>
        /// Used for history entries, which carry a recorded Card.Params snapshot instead of a live
        /// card; the first InitiateParams flag is true here, unlike in the GameCard overload.
        /// </summary>
        private void Initiate(Card.Params params_)
        {
            if (RWUtils.IsNull(_this, "1")) return;
            _this.InitiateParams(params_, true, false, false);
        }

        /// <summary>
        /// Builds the preview from a live card and also registers this object for RWUpdate, which
        /// starts the hold timer.
        /// </summary>
        private void Initiate(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "96 card_")) return;
            if (RWUtils.IsNull(_this, "97 _this")) return;


            RWUpateFuncitons.RWStartUpdating(this);
            _this.DefaultParams = card_.DefaultParams;

            Card.Params currentParams = GameCardFunctions.GetCurrentParams(card_);
            // The power points in the current params are replaced by the default ones. After the
            // source's ExtraPermanentPowerPoints entry is copied, PowerPoints is recomputed by
            // GetBasePowerPoints, so that call sees the source's permanent extra.
            currentParams.powerPoints = _this.DefaultParams.powerPoints;


            _this.InitiateParams(currentParams, false, false, false);

            Ability.Params abilityParams = currentParams.abilityParams;
            _this.PermanentExtraParams[GameCard.PermanentExtraParamsType.ExtraPermanentPowerPoints] = RWUtils.Get(card_.PermanentExtraParams, GameCard.PermanentExtraParamsType.ExtraPermanentPowerPoints);
            _this.PowerPoints = GameCardFunctions.GetBasePowerPoints(_this);
            _this.RefreshPowerPointsDisplay();
            // Description choice: an ability id of -1 clears it; a battle-formation option other
            // than -1 on the source uses that option's description; otherwise the ability's plain
            // description is used.
            if (RWUtils.IsValid(abilityParams, "1"))
            {
                if (abilityParams.id == -1)
                {
                    _this.SetDescription(string.Empty);
                }
                else if (card_.ModifiedByBattleFormaitonOption != -1)
                {
                    string newDescription = abilityParams.GetOptionDescription(card_.ModifiedByBattleFormaitonOption);
                    _this.SetDescription(newDescription);
                }
                else
                {
                    _this.SetDescription(abilityParams.description);
                }
            }
            _this.SetState(GameCard.State.Normal);
            ResetAnimations();
            // Alpha 1 makes the panel visible again; HideImplement sets it to 0.
            RWUtils.Do(_panel, "167", delegate(UIPanel x)
            {
                x.alpha = 1;
            });

            _this.ShowSummonedIndicator(card_.IsSummoned);
        }

        public static void Show(MatchHistoryPiece piece_)
        {
            if (RWUtils.IsNull(Instance, "1")) return;
            Instance.ShowInternal(piece_);
        }
        /// <summary>
        /// Shows a match-history entry. It initiates from the params recorded when the card
        /// influenced the match, optionally swaps in a battle-formation description, and places the
        /// card at the entry plus a fixed offset on the MatchHistory layer.
        /// </summary>
        private void ShowInternal(MatchHistoryPiece piece_)
        {
            if (RWUtils.IsNull(piece_, "128 piece_")) return;
            if (RWUtils.IsNull(_this, "129 _this")) return;

            CurrentHistoryPiece = piece_;
            _this.Player = RWNetworkManager.GetMyPlayer();
            _this.SetCardActive(true);
            Initiate(piece_.CardParamsWhenInfluencing);
            ResetAnimations();
            RWUtils.Do(_panel, "167", delegate(UIPanel x)
            {
                x.alpha = 1;
            });

            // BattleFormationOption is 1-based here: option 1 reads index 0 of
            // battleFormationDescriptions. Zero or less, or an empty result, keeps the description
            // set by Initiate.
            if (piece_.BattleFormationOption > 0)
            {
                string battleFormationDescription = RWUtils.Get(RWUtils.Get(Ability.Params.GetByID(RWUtils.Get(_this, delegate(GameCard x) { return x.MyAbility.ID; })),
                                                                                            delegate(Ability.Params x) { return x.battleFormationDescriptions; }),
                                                                        piece_.BattleFormationOption - 1);
                if (battleFormationDescription.HasContent())
                {
                    _this.SetDescription(battleFormationDescription);
                }
            }

            _this.SetState(GameCard.State.Normal);


            Vector3 positionOffset = Constants.ENLARGED_CARD.MATCH_HISTORY.GetPositionOffset();
            float scale = Constants.ENLARGED_CARD.MATCH_HISTORY.GetScale();
            _this.ShowSummonedIndicator(false);
            SetLayer("MatchHistory");
            if (RWUtils.IsMobile)
            {
                // On mobile the entry adds its own extra vertical offset before the card is
                // placed.
                positionOffset.y += piece_.GetExtraYOffsetForMobile();
            }
            MyTransform.position = piece_.transform.position + positionOffset;
            MyTransform.localScale = Vector3.one * scale;
        }

        /// <summary>
        /// Starts as "UI", so the first SetLayer("UI") skips the remove-and-reassign step and only
        /// re-adds the object to the camera list.
        /// </summary>
        private string _lastLayerSet = "UI";
        /// <summary>
        /// SetCurrentCard must run before the placement branch, because ShowInHand and ShowForHero
        /// read CurrentCard for extra info. A source that is not in hand, on the battlefield or a
        /// hero is initiated and made current but not repositioned.
        /// </summary>
        private void ShowInternal(GameCard onCard_)
        {
            if (RWUtils.IsNull(_this, "1")) return;

            _this.Player = RWNetworkManager.GetMyPlayer();
            _this.SetCardActive(true);
            Initiate(onCard_);
            SetCurrentCard(onCard_);
            SetLayer("UI");
            if (onCard_.InHand)
            {
                ShowInHand(onCard_);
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

                // In tutorial mode the battlefield extra-info panel is skipped; hand and hero
                // paths do not check this.
                if (!TutorialManager.InTutorialMode)
                {
                    if (CurrentCard.MyAbility != null && CurrentCard.MyAbility.EnlargedCardExtraInfos.Count > 0)
                    {
                        ShowExtraInfoOnBattleField(CurrentCard);
                    }
                }

                CurrentCard.HoverFromOwner(true);
            }
            else if (onCard_.IsHero)
            {
                ShowForHero(onCard_);
                CurrentCard.HoverFromOwner(true);
            }
        }
        /// <summary>
        /// Changes the card's layer only when it differs from the last one set, removing the object
        /// from its old camera list first. It always re-adds the object to the proper camera layer
        /// list.
        /// </summary>
        private void SetLayer(string layer_)
        {
            if (RWUtils.IsNull(_this, "191 _this")) return;

            if (_lastLayerSet != layer_)
            {
                RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);
                _this.SetLayer(layer_);
                _lastLayerSet = layer_;
            }
            RWUtils.AddToProperCameraLayerList(gameObject);
        }

        /// <summary>
        /// Scales to the hand size and copies the source's glow. It places the card at the source's
        /// x with a fixed height and extra z, then tweens it upward by ANIMATION_DISTANCE.
        /// </summary>
        private void ShowInHand(GameCard onCard_)
        {
            if (RWUtils.IsNull(_this, "1")) return;
            if (!UserObjectFunctions.IsMB(onCard_, "2")) return;

            _this.ScaleImmediately(Constants.ENLARGED_CARD.HAND.GetScale());
            RWUtils.Do(_tweenPosition, "3", delegate(TweenPosition x)
            {
                x.style = Constants.ENLARGED_CARD.HAND.STYLE;
            });

            _this.ShowGlow(onCard_.BGlowShouldBeOn);

            Vector3 positionToEnlarge = onCard_.GetTransform().position;

            positionToEnlarge.y = Constants.ENLARGED_CARD.HAND.GetHeight();
            positionToEnlarge.z += Constants.ENLARGED_CARD.HAND.Z_HEIGHT;

            // On mobile with more than six cards, x is taken from a neighbour so the preview
            // avoids the hand's ends. The source's sibling index is clamped to 1..count-2.
            // Example: with 8 cards, index 0 uses the card at sibling 1, index 7 uses the card at
            // 6, and index 3 keeps its own x.
            if (RWUtils.IsMobile)
            {
                UserHand hand = OwnerTools.GetHandMB(onCard_.Player);
                if (RWUtils.IsValid(hand, "303") && hand.Cards.Count > 6)
                {
                    List<GameCard> cards = RWUtils.GetMBGameCards(hand.Cards);
                    int index = RWUtils.Get(RWUtils.Get(RWUtils.Cast<GameCard>(onCard_, "307"), "308", delegate(GameCard x) { return x.GetTransform(); }),
                                            "309", delegate(Transform x) { return x.GetSiblingIndex(); });

                    if (index == 0)
                    {
                        index = 1;
                    }
                    else if (index == cards.Count - 1)
                    {
                        index -= 1;
                    }

                    positionToEnlarge.x = RWUtils.Get(RWUtils.Get(cards.Find(delegate(GameCard lCard_)
                    {
                        return RWUtils.Get(lCard_.GetTransform(), "321", delegate(Transform x)
                                                {
                                                    return x.GetSiblingIndex() == index;
                                                });
                    }), "322", delegate(GameCard x) { return x.GetTransform(); }), "323", delegate(Transform x) { return x.position.x; });
                }
            }

            if (RWUtils.IsNull(MyTransform, "322")) return;

            // The position is set in world space, then read back as local position, so
            // ANIMATION_DISTANCE is added along the parent's local y.
            MyTransform.position = positionToEnlarge;
            Vector3 destination = MyTransform.localPosition;

            destination.y += Constants.ENLARGED_CARD.HAND.ANIMATION_DISTANCE;

            RWUtils.CustomPlay(_tweenPosition, destination, Constants.ENLARGED_CARD.HAND.ANIMATION_DURATION);

            if (RWUtils.IsValid(CurrentCard, "332"))
            {
                if (CurrentCard.MyAbility != null && CurrentCard.MyAbility.EnlargedCardExtraInfos.Count > 0)
                {
                    ShowExtraInfoInHand(CurrentCard);
                }
            }
        }
        /// <summary>
        /// Mobile battlefield preview uses a fixed local position at half scale with no tween, then
        /// shows ability history.
        /// </summary>
        private void ShowOnBattleFieldForMobile(GameCard onCard_)
        {
            MyTransform.localScale = Vector3.one / 2.0f;
            MyTransform.localPosition = Constants.ENLARGED_CARD.BATTLEFIELD.MOBILE.POSITON;
            ShowAbilitiesHistory(onCard_);
        }

        /// <summary>
        /// Starts at ANIMATION_SCALE_START over the source card. Local z is forced to a fixed
        /// height and an offset for the side from GetSideForBattleField is applied. Position,
        /// rotation and scale are then tweened on the same curve.
        /// </summary>
        private void ShowOnBattleFieldForDesktop(GameCard onCard_)
        {
            if (RWUtils.IsNull(_this, "1")) return;
            if (RWUtils.IsNull(onCard_, "2")) return;

            MyTransform.localScale = Vector3.one * Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_SCALE_START;

            RWUtils.Do(_tweenPosition, "3", delegate(TweenPosition x) { x.style = Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.POSITION_STYLE; });
            RWUtils.Do(_tweenRotation, "4", delegate(TweenRotation x) { x.style = Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ROTATION_STYLE; });


            MyTransform.position = onCard_.transform.position;
            MyTransform.localPosition = new Vector3(MyTransform.localPosition.x, MyTransform.localPosition.y, Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.Z_HEIGHT);
            MyTransform.localPosition += Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.GetPositionOffset(GetSideForBattleField(onCard_));

            RWUtils.CustomPlay(_tweenPosition, MyTransform.localPosition + Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_POSITION_ADDITION, Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_POSITION_DURATION, null, GameAnimationCurves.Instance.EnlargeOnBattleField);
            RWUtils.CustomPlay(_tweenRotation, Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_ROTATION_ADDITION, Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_ROTATION_DURATION, null, GameAnimationCurves.Instance.EnlargeOnBattleField);

            // With timeScale 0 the final scale is applied directly instead of tweened, and the
            // RefreshTextMeshComponents callback is not run in that branch.
            if (Time.timeScale == 0)
            {
                MyTransform.localScale = Vector3.one * Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_SCALE_DESTINATION;
            }
            else
            {
                RWUtils.CustomPlay(_tweenScale, Vector3.one * Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_SCALE_DESTINATION, Constants.ENLARGED_CARD.BATTLEFIELD.DESKTOP.ANIMATION_SCALE_DURATION, delegate()
                {
                    _this.RefreshTextMeshComponents();
                }, GameAnimationCurves.Instance.EnlargeOnBattleField);
            }



            ShowAbilitiesHistory(onCard_);
        }

        /// <summary>
        /// Places the hero preview at the hero's position shifted on x, at a fixed height and z,
        /// then tweens it up by ANIMATION_DISTANCE while keeping z.
        /// </summary>
        private void ShowForHero(GameCard onCard_)
        {
            if (RWUtils.IsNull(onCard_, "1")) return;

            transform.localScale = Vector3.one * Constants.ENLARGED_CARD.HERO.GetScale();
            RWUtils.Do(_tweenPosition, "2", delegate(TweenPosition x) { x.style = Constants.ENLARGED_CARD.HERO.STYLE; });

            MyTransform.position = onCard_.transform.position;
            MyTransform.localPosition = new Vector3(MyTransform.localPosition.x + Constants.ENLARGED_CARD.HERO.GetPositionXOffset(), Constants.ENLARGED_CARD.HERO.GetHeight(), Constants.ENLARGED_CARD.HERO.Z_HEIGHT);
            RWUtils.CustomPlay(_tweenPosition, new Vector3(MyTransform.localPosition.x, MyTransform.localPosition.y + Constants.ENLARGED_CARD.HERO.ANIMATION_DISTANCE, transform.localPosition.z), Constants.ENLARGED_CARD.HERO.ANIMATION_DURATION);

            if (RWUtils.IsValid(_this, "328 _this"))
            {
                _this.ShowGlow(onCard_.BGlowShouldBeOn);
            }
            // CurrentCard is the hero here, because ShowInternal set it before calling this
            // method.
            ShowExtraInfoForHero(CurrentCard);
        }
        /// <summary>
        /// Picks which side of a battlefield card the preview and panel go. Agility and Strength
        /// cards go Right only at index 0 of a 4- or 5-card zone or index 0–1 of a 6-card zone,
        /// otherwise Left. Intelligence goes Up for own cards and Down for the opponent's. Example:
        /// 6 cards, index 1 is Right and index 2 is Left.
        /// </summary>
        Side GetSideForBattleField(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "347 card_")) return Side.Left;

            // FindIndex yields -1 when the card is not in its zone's list, which then falls
            // through to Left.
            int index = card_.CurrentDropZone.Cards.FindIndex(delegate(IGameCard dCard_)
            {
                return UserObjectFunctions.IsMB(card_, "317 card_") ? card_ == (GameCard)dCard_ : false;
            });

            bool isPlayerCard = UserObjectFunctions.IsMine(card_);

            switch (card_.MyAffiliation)
            {
                case Card.Affiliation.Agility:
                case Card.Affiliation.Strength:
                    {
                        int dropZoneLength = card_.CurrentDropZone.Cards.Count;
                        if (index == 0 && dropZoneLength == 4) return Side.Right;
                        if (index == 0 && dropZoneLength == 5) return Side.Right;
                        if (index < 2 && dropZoneLength == 6) return Side.Right;

                        return Side.Left;
                    }
                case Card.Affiliation.Intelligence:
                    {
                        return isPlayerCard ? Side.Up : Side.Down;
                    }
                default:
                    return Side.Left;
            }
        }

        /// <summary>
        /// Only mobile uses thresholds; desktop and any other platform always get Left. The card
        /// goes Right when its sibling index reaches a threshold set by hand size: 4 cards→2,
        /// 5–6→3, 7–8→4, 9+→5, fewer than 4→1. Example: 7 cards, index 4 is Right and index 3 is
        /// Left.
        /// </summary>
        Side GetSideForHand(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "379 card_")) return Side.Left;
            if (!UserObjectFunctions.IsMB(card_, "380 card_")) return Side.Left;

            if (RWUtils.IsMobile)
            {
                int cardsInHandCount = OwnerTools.GetHand(card_.Player).Cards.Count;
                int index = card_.GetTransform().GetSiblingIndex();
                if (index == -1)
                {
                    RWDebug.LogError("388 index_ == -1");
                    return Side.Left;
                }

                if (cardsInHandCount == 4)
                {
                    if (index >= 2) return Side.Right;
                    return Side.Left;
                }
                else if (cardsInHandCount == 5 || cardsInHandCount == 6)
                {
                    if (index >= 3) return Side.Right;
                    return Side.Left;
                }
                else if (cardsInHandCount == 7 || cardsInHandCount == 8)
                {
                    if (index >= 4) return Side.Right;
                    return Side.Left;
                }
                else if (cardsInHandCount >= 9)
                {
                    if (index >= 5) return Side.Right;
                    return Side.Left;
                }
                else
                {
                    if (index >= 1) return Side.Right;
                    return Side.Left;
                }
            }
            else if (RWUtils.IsDesktop)
            {
                return Side.Left;
            }
            else
            {
                return Side.Left;
            }
        }
        Side GetSideForHero(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) return Side.Left;
            return UserObjectFunctions.IsMine(card_) ? Side.Up : Side.Down;
        }

        private void ShowExtraInfoOnBattleField(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) return;

            // On mobile the battlefield extra-info panel is always placed on the left, whatever
            // the card's zone position.
            GameEnlargedCardExtraInfosPanel.ShowForBattleField(card_, transform.position, RWUtils.IsMobile ? Side.Left : GetSideForBattleField(card_));
        }

        private void ShowExtraInfoInHand(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) return;

            GameEnlargedCardExtraInfosPanel.ShowForHand(card_, transform.position, GetSideForHand(card_));
        }

        private void ShowExtraInfoForHero(GameCard card_)
        {
            if (RWUtils.IsNull(card_, "1")) return;

            GameEnlargedCardExtraInfosPanel.ShowForHero(card_, transform.position, GetSideForHero(card_));
        }

        public bool IsUpdating
        {
            get;
            set;
        }
        /// <summary>
        /// Once a card has been shown for more than 0.1 s of accumulated time, it is recorded as
        /// LastHoldedCard. Example: at 0.016 s per frame, the seventh frame reaches 0.112 and
        /// passes, while the sixth reaches only 0.096.
        /// </summary>
        public void RWUpdate()
        {
            EnlargedTimer += Time.deltaTime;

            if (CurrentCard && LastHoldedCard != CurrentCard && CurrentCard && EnlargedTimer > 0.1f)
            {
                LastHoldedCard = CurrentCard;
            }
        }



        /// <summary>
        /// Undoes the owner-side effect chosen when showing: peek for cards in hand, hover for
        /// everything else (battlefield and hero). It then hides, and clears influence cards and
        /// extra infos.
        /// </summary>
        private void HideInternal()
        {
            if (CurrentCard != null)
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
        /// The extra-info panel is hidden only while GameManager is valid. If _this is missing, the
        /// method stops after moving and rescaling the object, leaving alpha, tickets, glow,
        /// current card and history piece as they were.
        /// </summary>
        public void HideImplement()
        {
            if (GameManager.IsValid)
            {
                GameEnlargedCardExtraInfosPanel.Hide();
            }
            EnlargedCardCamera.RemoveGameObject(Instance.gameObject);
            RWUpateFuncitons.RWStopUpdating(this);
            EnlargedTimer = 0;

            MyTransform.position = Constants.OUT_OF_VIEW;
            // Resets to the hand scale so the next show starts from a known size; each show path
            // then sets its own scale.
            MyTransform.localScale = Vector3.one * Constants.ENLARGED_CARD.HAND.GetScale();
            if (RWUtils.IsNull(_this, "573 _this")) return;

            RWUtils.Do(_panel, "638", delegate(UIPanel x)
            {
                x.alpha = 0.0F;
            });

            AbilityEffectHistoryTicket.RemoveAll();
            RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);
            _this.ShowGlow(false);
            SetCurrentCard(null);

            CurrentHistoryPiece = null;
            _this.SetCardActive(false);
        }

        /// <summary>
        /// Clears the static card references and the timer so they do not outlive this object, and
        /// stops update callbacks.
        /// </summary>
        void OnDestroy()
        {
            EnlargedTimer = 0;
            _currentCard = null;
            _previousCard = null;
            _lastHoldedCard = null;
            CurrentHistoryPiece = null;
            RWUpateFuncitons.RWStopUpdating(this);
        }

        /// <summary>
        /// Stops only the position and rotation tweens; the scale tween is not stopped here.
        /// </summary>
        void ResetAnimations()
        {
            RWUtils.Stop(_tweenPosition);
            RWUtils.Stop(_tweenRotation);
            MyTransform.rotation = new Quaternion(0, 0, 0, 0);
        }

        /// <summary>
        /// Merges active and passive applied abilities without duplicates and creates a history
        /// ticket for each. It skips abilities whose only change is a single active
        /// MatchHistoryInfluenceCardOnly action.
        /// </summary>
        private void ShowAbilitiesHistory(GameCard card_)
        {
            AbilityEffectHistoryTicket.RemoveAll();

            List<AppliedAbility> li = new List<AppliedAbility>();

            RWUtils.AddRangeNoDuplicates(li, card_.ActiveAbilitiesAppliedOnMe);
            RWUtils.AddRangeNoDuplicates(li, card_.PassiveAbilitiesCurrentlyInfluencingMe);

            List<AbilityEffectHistoryTicket> aHT = new List<AbilityEffectHistoryTicket>();

            foreach (var appliedAbility in li)
            {
                if (RWUtils.IsNull(appliedAbility, "622")) continue;
                if (appliedAbility.ActiveChanges.Count == 1 && appliedAbility.PassiveChanges.Count == 0 && RWUtils.IsValid(appliedAbility.ActiveChanges[0], "670"))
                {
                    if (appliedAbility.ActiveChanges[0].action == GameActions.Actions.MatchHistoryInfluenceCardOnly)
                    {
                        continue;
                    }
                }

                var newAbilitiesHistory = AbilityEffectHistoryTicket.Create(appliedAbility);

                if (aHT != null) aHT.Add(newAbilitiesHistory);
            }

            // On desktop with more than one ticket, the holder moves up 100 units per extra ticket
            // from -570. Example: 3 tickets give y = -570 + 200 = -370. With one or no ticket the
            // holder keeps its previous position.
            if (RWUtils.IsDesktop)
            {
                if (aHT.Count > 1)
                {
                    Vector3 positionToCenterWhenOneTicket = new Vector3(0, -570, 0);

                    int sizeOfOneAbilityEffectOnHistory = (int)(100);

                    positionToCenterWhenOneTicket += new Vector3(0, (aHT.Count - 1) * sizeOfOneAbilityEffectOnHistory, 0);

                    if (RWUtils.IsNull(AbilityEffectHistoryTickets_Holder, "1")) return;

                    AbilityEffectHistoryTickets_Holder.transform.localPosition = positionToCenterWhenOneTicket;
                }
            }
        }
    }
}
