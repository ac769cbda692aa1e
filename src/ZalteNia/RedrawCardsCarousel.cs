/*
 * Runs the card-redraw carousel: it lays a player's cards out on a rotating picker, lets them swap
 * the focused card for an unused deck card up to a redraw limit, and then sends the kept cards to
 * hand. Show, ShowBeforeGameBeginFromImage or InitiateForFirstTime lead into Initiate, which fills
 * _cards through AddCard, lays them out with SnapGrid or UpdateGrid, and starts the StartTimer
 * countdown. Each RWUpdate tick scales the selected card and sets _focusedCard, which
 * RedrawCardCoroutine then replaces. DoneRedrawingCoroutine, reached from the timer or the public
 * DoneRedrawing, returns replaced cards, moves kept ones to hand and finally hides, firing any
 * queued callbacks. Static members act through the single Instance set in Awake and cleared in
 * OnDestroy, and GetImage/ApplyImage save and restore state as card unique IDs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using System;


namespace ZalteNia
{
    /// <summary>
    /// Awake publishes the component as Instance, and the static members below act on that object;
    /// most of them check for a missing Instance and return a default or do nothing.
    /// </summary>
    public class RedrawCardsCarousel : MonoBehaviour, IRWUpdate
    {
        public static RedrawCardsCarousel Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Seconds left in the StartTimer countdown, read from _timer.
        /// </summary>
        public static int TimeLeft
        {
            get { return RWUtils.Get(Instance, "1", x => x._timer); }
        }

        /// <summary>
        /// True while a card chosen through FocusOn is pinned; -1 in _focusingByClickOn means
        /// nothing is pinned, and CancelFocusingByClick restores it.
        /// </summary>
        public static bool BFocusingByClick
        {
            get { return RWUtils.Get(Instance, x => x._focusingByClickOn != -1); }
        }

        public static bool BRedrawingInProgress
        {
            get { return RWUtils.Get(Instance, x => x._bRedrawingInProgress); }
        }

        /// <summary>
        /// Compares with != rather than &lt;, so with a limit of 3 it is true for counters 0, 1 and
        /// 2 and false at 3; RedrawCardCoroutine adds one at a time and refuses at the limit. False
        /// when there is no Instance.
        /// </summary>
        public static bool GetCanRedraw()
        {
            return Instance != null && Constants.CAROUSEL.GetRedrawLimit() != Instance._redrawsCounter;
        }
        
        public static bool IsOnScreen
        {
            get { return RWUtils.Get(Instance, x => x._isOnScreen); }
        }

        public static bool IsValid
        {
            get { return (Instance != null); }
        }

        /// <summary>
        /// The setter goes through RedrawsCounterInternal, so every assignment, including the
        /// resets to 0 in Awake and Initiate, also rewrites the counter label.
        /// </summary>
        public static int RedrawsCounter
        {
            get
            {
                if (RWUtils.IsNull(Instance, "1"))
                {
                    return 0;
                }

                return Instance.RedrawsCounterInternal;
            }
            set
            {
                if (RWUtils.IsNull(Instance, "2"))
                {
                    return;
                }

                Instance.RedrawsCounterInternal = value;
            }
        }

        private int RedrawsCounterInternal
        {
            get
            {
                return _redrawsCounter;
            }
            // The label is built from the remaining redraws, with fallback texts when the
            // localized strings are null or empty; with a limit of 3 and a counter of 1 the
            // fallbacks give "Redraw (2 left)".
            set
            {
                _redrawsCounter = value;
                int cardsLeft = Constants.CAROUSEL.GetRedrawLimit() - _redrawsCounter;
                string redrawString =
                    RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "Redraw", "RedrawButton" });
                redrawString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(redrawString, "Redraw ", "86");

                string leftString =
                    RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "Redraw", "AmountLeft" });
                leftString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(leftString, "left", "88");

                RWUtils.RWSetTextMultilanguage(_textMesh_redrawsCounter, redrawString + "(" + cardsLeft + " " + leftString + ")", "91");
            }
        }

        public static IGameCard FocusedCard
        {
            get { return RWUtils.Get(Instance, x => x._focusedCard); }
        }

        /// <summary>
        /// Set once the pre-game carousel finishes its first layout, or when SkipCarousel runs;
        /// HandleAIIfNeeded waits for it and ResetStaticVariables clears it.
        /// </summary>
        public static bool BInitiated { get; private set; }

        [SerializeField] private TextMeshPro _textMesh_redrawsCounter;
        [SerializeField] private CarouselPicker _carouselPicker;

        public bool IsUpdating { get; set; }

        /// <summary>
        /// Callbacks queued by Show; OnHide invokes them once and clears the field.
        /// </summary>
        private Action _onNextHideFinished;

        /// <summary>
        /// Slot array that runs parallel to _cardHolders, where null marks an empty slot. Initiate
        /// reallocates it to the incoming card count and HideInternal swaps in an empty array.
        /// </summary>
        [SerializeField]
        private GameCard[] _cards = new GameCard[10];

        private int _timer;
        [SerializeField]
        private TextMeshPro _textMesh_timer;

        /// <summary>
        /// Captured in Awake from the scene position; HideInternal parks the object at OUT_OF_VIEW
        /// and ShowInternal moves it back here.
        /// </summary>
        private Vector3 _showPosition;

        /// <summary>
        /// Slot index pinned by FocusOn; RWUpdate treats that slot as focused only once the
        /// picker's selected index reaches it.
        /// </summary>
        private int _focusingByClickOn = -1;

        /// <summary>
        /// True only inside ApplyImage, so the Initiate it triggers places cards at once with
        /// SnapGrid instead of animating them in.
        /// </summary>
        private bool _bSnapCardsToPlace;
        /// <summary>
        /// Marks the first layout after Initiate, which plays the entry animation; SnapGrid and
        /// UpdateGridCoroutine clear it after their pass.
        /// </summary>
        private bool _bFirstUpdateGrid = true;
        /// <summary>
        /// True for the opening hand and false for mid-game Show calls; it selects the start-hand
        /// count, the campaign dialogue, the Ready call and the hand-ordering step in
        /// DoneRedrawImplement.
        /// </summary>
        private bool _bBeforeGameBegan = true;

        private Vector3 _playerUIDefaultPosition;

        [SerializeField]
        private TweenPosition _playerUITween;

        [SerializeField]
        private AudioClip _fromHandToCarousel;

        [SerializeField]
        private AudioClip _fromDeckToCarouselSound;

        [SerializeField]
        private AudioClip _fromCarouselToHandSound;

        [SerializeField]
        private GameObject _buttonsGlows;

        [SerializeField]
        private GameObject _content;

        /// <summary>
        /// One holder per slot. Initiate parents the first N holders to the picker and parks the
        /// rest out of view, and AddCard parents the card in slot i to holder i.
        /// </summary>
        [SerializeField]
        private Transform[] _cardHolders;

        /// <summary>
        /// Stops DoneRedrawingCoroutine from running twice in one session and makes
        /// RedrawCardCoroutine refuse once finishing has begun; Initiate clears it.
        /// </summary>
        private bool _bDoneRedrawingAlreadyCalled;
        /// <summary>
        /// True while a replacement is being animated in; DoneRedrawingCoroutine waits up to 10 s
        /// for it to clear before copying the cards.
        /// </summary>
        private bool _bRedrawingInProgress;
        
        private int _redrawsCounter;
        private bool _isOnScreen;
        private IGameCard _focusedCard;
        
        /// <summary>
        /// Local offset of a card inside its holder, used both for instant snapping and as the
        /// tween target.
        /// </summary>
        private readonly Vector3 CARD_POSITION = new Vector3(0f, -1.98f, 0f);
        /// <summary>
        /// Cards taken out of the carousel by redraws. The next replacement search skips them, and
        /// at the end they go back to the deck or graveyard.
        /// </summary>
        private List<IGameCard> _replacedCards = new List<IGameCard>();

        /// <summary>
        /// Adds up frame time so that HandleAIIfNeeded acts once every AI_TIME_BETWEEN_ACTIONS
        /// seconds.
        /// </summary>
        private float _aiTimer;
        private float AI_TIME_BETWEEN_ACTIONS = 2f;

        private void Awake()
        {
            Instance = this;

            _showPosition = transform.position;
            _playerUIDefaultPosition = RWUtils.GetLocalPosition(_playerUITween, "1");

            // Instance is already set at this point, so the static setter does not return early
            // and the counter label gets its first text.
            RedrawsCounter = 0;

            // Registers for RWUpdate ticks from the start; DoneRedrawingCoroutine and OnDestroy
            // unregister, and Initiate registers again.
            RWUpateFuncitons.RWStartUpdating(this);
        }
        
        private void Start()
        {
            EnlargedCardCamera.AddGameObject(gameObject);
        }

        /// <summary>
        /// Clears only BInitiated; Instance is managed by Awake and OnDestroy.
        /// </summary>
        public static void ResetStaticVariables()
        {
            BInitiated = false;
        }

        /// <summary>
        /// Takes a snapshot in unique IDs. IsRedrawingCards mirrors _isOnScreen, and FocusedCard is
        /// -1 when no card is focused.
        /// </summary>
        public RedrawCardsCarouselImage GetImage()
        {
            RedrawCardsCarouselImage image = new RedrawCardsCarouselImage();
            image.IsRedrawingCards = _isOnScreen;
            image.RedrawsCounter = RedrawsCounter;
            image.FocusedCard = ((_focusedCard == null) ? (-1) : (GameCardFunctions.GetUniqueID(_focusedCard)));

            image.Cards = RWUtils.GetCardsUniqueIDs(RWUtils.CastList<GameCard, IGameCard>(RWUtils.ToList(_cards)));
            image.ReplacedCards = RWUtils.GetCardsUniqueIDs(_replacedCards);

            return image;
        }

        /// <summary>
        /// Restores a snapshot. A carousel that was on screen is reopened with snapping, and one
        /// that was not is skipped so the game start can continue.
        /// </summary>
        public void ApplyImage(RedrawCardsCarouselImage image_)
        {
            if (image_.IsRedrawingCards)
            {
                _bSnapCardsToPlace = true;
                var cards = RWUtils.GetIGameCardsFromUniqueIDs(image_.Cards);
                // Picks the entry point by game phase, which sets _bBeforeGameBegan and so decides
                // how DoneRedrawing ends.
                if (GameManager.MeMB.BGameHasBegan)
                {
                    Show(cards, null);
                }
                else
                {
                    ShowBeforeGameBeginFromImage(cards);
                }
                
                // Assigned after the show call because Initiate resets the counter to 0; restoring
                // it earlier would be overwritten.
                _replacedCards = RWUtils.GetIGameCardsFromUniqueIDs(image_.ReplacedCards);
                RedrawsCounter = image_.RedrawsCounter;

                // -1 means nothing was focused; FocusOn pins the picker to the restored card's
                // slot.
                if (image_.FocusedCard != -1)
                {
                    var focusedCard = GameCard.GetByUniqueID(image_.FocusedCard);
                    FocusOn(focusedCard);
                }
                
                _bSnapCardsToPlace = false;
            }
            else
            {
                SkipCarousel();
            }
        }

        /// <summary>
        /// Can be started as a coroutine from DoneRedrawingCoroutine. Everything before the first
        /// yield, meaning the return of replaced cards and the clearing of their BInsideCarousel
        /// flags, runs synchronously inside StartCoroutine, so the caller can clear its list right
        /// afterwards.
        /// </summary>
        public static IEnumerator DoneRedrawImplement(List<IGameCard> replacedCards_, List<IGameCard> toHandCards_)
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                yield break;
            }

            Instance.ReplaceRedrawedCards(replacedCards_);
            foreach (var replacedCard in replacedCards_)
            {
                replacedCard.BInsideCarousel = false;
            }

            foreach (var iCard in toHandCards_)
            {
                // Moves kept cards to hand one at a time with a 0.02 s gap, and stops completely
                // once the game has ended.
                yield return CoroutinesYieldsCollection.GetForDuration(0.02f);

                if (GameManager.IsValid)
                {
                    if (RWUtils.GManagerMB.BGameHasEnded)
                    {
                        yield break;
                    }
                }

                // Cards that are already in hand only refresh their drop zone instead of being
                // moved again.
                if (!DropZoneFunctions.IsHand(iCard.CurrentDropZone))
                {
                    GameActions.SetDropZone(
                        null, 
                        iCard,
                        OwnerTools.GetHand(iCard.Player).ID,
                        false,
                        true,
                        false, !UserObjectFunctions.IsMine(iCard), true);
                }
                else
                {
                    RWUtils.Do(RWUtils.Cast<GameCard>(iCard, "153"), x =>
                    {
                        x.RefreshCurrentDropZone();
                    });
                }

                iCard.BInsideCarousel = false;
            }

            // Instance can disappear during the staggered waits above, so it is checked again
            // before its fields are read.
            if (RWUtils.IsNull(Instance, "158"))
            {
                yield break;
            }

            // Runs only mid-game: waits until every kept card has been reparented to its hand
            // grid, then moves each one to the end of that grid and relays the hand out once.
            if (!Instance._bBeforeGameBegan)
            {
                var belongsToPlayer = UserObject.Owner.None;
                List<GameCard> mbCards = new List<GameCard>();

                for (int i = 0; i < toHandCards_.Count; i++)
                {
                    GameCard iCard = RWUtils.GetOrCreateMB(toHandCards_[i]);

                    if (RWUtils.IsNull(iCard, "224"))
                    {
                        continue;
                    }

                    // Assigned for each card that resolves before the IsMB check, so the final
                    // UpdateGrid uses the owner of the last such card; it stays None when none
                    // resolve.
                    belongsToPlayer = iCard.Player;

                    if (!UserObjectFunctions.IsMB(iCard, "226"))
                    {
                        continue;
                    }

                    GameCard mbCard = iCard as GameCard;
                    mbCards.Add(mbCard);

                    // Polls once per frame until the card's parent is its owner's hand grid
                    // transform.
                    while (RWUtils.GetParent(mbCard) != OwnerTools.GetHandMB(belongsToPlayer).GridTransform)
                    {
                        yield return null;
                    }
                }

                foreach (var card in mbCards)
                {
                    Transform parent = RWUtils.GetParent(card, "175");
                    if (parent == null)
                    {
                        continue;
                    }

                    // Setting the last sibling index puts redrawn cards at the end of the hand in
                    // the order of toHandCards_.
                    int lastChild = parent.childCount-1;
                    RWUtils.SetSiblingIndex(card, lastChild);
                }

                if (belongsToPlayer != UserObject.Owner.None)
                {
                    OwnerTools.GetHandMB(belongsToPlayer).UpdateGrid();
                }
            }
        }

        /// <summary>
        /// Units go to the graveyard with DeathReason.Redraw. Other cards go back to their owner's
        /// deck and are moved to the end of the deck's card list.
        /// </summary>
        private void ReplaceRedrawedCards(List<IGameCard> cards_)
        {
            foreach (var iCard in cards_)
            {
                if (GameCardFunctions.IsUnit(iCard))
                {
                    GameActions.SendToGraveyard(iCard, iCard, false, DeathReason.Redraw, false, false);
                }
                else
                {
                    var setDropZoneArgs = new GameCard.SetDropZoneParams
                    {
                        dropZoneID = OwnerTools.GetDeck(iCard.Player).ID,
                        bSmoothDestinationGrid = false,
                    };

                    GameCardFunctions.SetDropZone(iCard, setDropZoneArgs);
                    RWUtils.MoveToEndOfList(OwnerTools.GetDeck(iCard.Player).Cards, iCard);
                }
            }
        }

        /// <summary>
        /// Alternative finish used in debugging mode when the configured start hand is not 10
        /// cards. Replaced spells go back to the deck and any other replaced card goes to the
        /// graveyard, then the slots are moved to hand with a 0.02 s gap.
        /// </summary>
        private IEnumerator HandleDebuggingDoneRedraw(List<IGameCard> replacedCards_)
        {
            foreach (var replacedCard in replacedCards_)
            {
                if (replacedCard == null)
                {
                    continue;
                }

                if (GameCardFunctions.IsSpell(replacedCard))
                {
                    GameActions.SetDropZone(null, replacedCard,
                        OwnerTools.GetDeck(replacedCard.Player).ID, false, true, false, false, true);
                }
                else
                {
                    GameActions.SendToGraveyard(replacedCard, replacedCard, false, DeathReason.Redraw, false, false);
                }

                replacedCard.BInsideCarousel = false;
            }

            int amount_ = 0;

            // Only the first amount_ slots are sent to hand; with a start hand of 4 before the
            // game, slots 0 to 3 move and the rest stay where they are.
            if (_bBeforeGameBegan)
            {
                amount_ = GamePlaySettingsManager.GetCardsToStartWithInHand(true);
            }
            else
            {
                amount_ = _cards.Length;
            }

            WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(0.02f);
            for (int i = 0; i < amount_; i++)
            {
                if (RWUtils.IsIndexNotValid(_cards, i))
                {
                    continue;
                }
                
                if (_cards[i] == null)
                {
                    continue;
                }

                yield return wait_;

                // _cards is checked again after the wait because it can be reassigned meanwhile,
                // for example by HideInternal swapping in an empty array.
                if (!RWUtils.IsIndexValid(_cards, i))
                {
                    continue;
                }

                if (_cards[i] == null)
                {
                    continue;
                }

                GameCard iCard = _cards[i];
                if (DropZoneFunctions.IsHand(iCard.CurrentDropZone))
                {
                    iCard.RefreshCurrentDropZone();
                }
                else
                {
                    GameActions.SetDropZone(
                        null, 
                        iCard,
                        OwnerTools.GetHand(iCard.Player).ID,
                        false,
                        true,
                        false,
                        false,
                        true);
                }

                iCard.BInsideCarousel = false;

                iCard = null;
            }
        }

        /// <summary>
        /// Public entry used when the countdown ends; it runs the finishing coroutine on Instance.
        /// </summary>
        public static void DoneRedrawing()
        {
            if (RWUtils.IsNull(Instance, "135"))
            {
                return;
            }
            Instance.StartCoroutine(Instance.DoneRedrawingCoroutine());
        }

        private IEnumerator DoneRedrawingCoroutine()
        {
            // There is no yield between this check and the flag being set below, so a second start
            // is always refused.
            if (_bDoneRedrawingAlreadyCalled)
            {
                RWDebug.Log("bDoneRedrawingAlreadyCalled_ is true!");
                yield break;
            }

            // Moves the player UI back to the position saved in Awake, reversing the move made in
            // Initiate.
            RWUtils.CustomPlay(_playerUITween, _playerUIDefaultPosition, 0.3f);
            _bDoneRedrawingAlreadyCalled = true;

            if (GameManager.BBeingSpectatedOn)
            {
                RWNetworkManager.SendDoneRedraw(RedrawsCounter);
            }

            // Waiting lets a redraw still in progress place its replacement card in _cards before
            // the cards are copied; the wait gives up after 10 s.
            yield return RWUtils.WaitWhile(10f, "RCC257",() => _bRedrawingInProgress);
            RWUtils.Do(RWUtils.Cast<GameCard>(_focusedCard, "284"), x => x.SetActiveGlowBase(false));
            //-------------Fixing hover bug-------------------
            if (UICamera.hoveredObject)
            {
                // Sends OnHover(false) to any card the UI camera is hovering, so it does not stay
                // in its hover state once the carousel closes.
                var gameCard = UICamera.hoveredObject.GetComponent<GameCard>();
                if (gameCard)
                {
                    gameCard.SendMessage("OnHover", false);
                }
            }
            //------------------------------------------------------
            var cardsLocalList_ = RWUtils.GetCopy(RWUtils.ToList(_cards));
            // cardsLocalList_ holds the cards because Hide later swaps _cards for an empty array
            // and the list is still needed after the one-second wait; clearing the click focus
            // stops RWUpdate from pinning a slot.
            CancelFocusingByClick();

            if (_bBeforeGameBegan)
            {
                // In a campaign the game is held from here until the dialogue callback below
                // releases it.
                if (GameManager.BInCampaign || GameManager.BInEventCampaign)
                {
                    GameManager.BHoldGame = true;
                }
            }

            // Stops the per-frame scaling and AI so they no longer act on cards that are leaving.
            RWUpateFuncitons.RWStopUpdating(this);

            if (_bBeforeGameBegan)
            {
                if (GameManager.BInCampaign)
                {
                    CampaignInGameDialogueManager.ShowDialogueOfAct(true,
                        () =>
                        {
                            GameManager.BHoldGame = false;
                        }, true);
                }
                else if (GameManager.BInEventCampaign)
                {
                    EventCampaign.ECInGameDialogueManager.ShowDialogueForCurrentStage(true,
                        () =>
                        {
                            GameManager.BHoldGame = false;
                        }, true);
                }
            }

            SoundsManager.Play(_fromCarouselToHandSound);

            // The debugging path applies only to the opening hand in debugging mode with a
            // start-hand size other than 10.
            if (GameManager.BDebuggingMode
                && GamePlaySettingsManager.GetCardsToStartWithInHand(true) != 10
                && _bBeforeGameBegan)
            {
                StartCoroutine(HandleDebuggingDoneRedraw(_replacedCards));
            }
            else
            {
                var toHandCards = RWUtils.ToIGameCards(cardsLocalList_);
                // When data must be sent, the network manager receives both lists; otherwise the
                // local coroutine applies them directly.
                if (GameManager.BShouldSendData)
                {
                    RWNetworkManager.CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(_replacedCards, toHandCards);
                }
                else
                {
                    StartCoroutine(DoneRedrawImplement(_replacedCards, toHandCards));
                }

                // In the local case the replaced cards are already processed at this point,
                // because StartCoroutine runs DoneRedrawImplement up to its first yield.
                _replacedCards.Clear();
            }

            BeforeGameBeginsBlackBackground.FadeOff();

            // Waits one second before clearing hover glows, signalling Ready and hiding, which
            // gives the hand moves time to start.
            yield return CoroutinesYieldsCollection.GetForDuration(1.0f);

            foreach (var card in cardsLocalList_)
            {
                if (RWUtils.IsNull(card, "304"))
                {
                    continue;
                }

                card.SetActiveGlowHoverImplement(false);
            }

            // Only the opening-hand carousel reports Ready, and a spectator never does.
            if (_bBeforeGameBegan)
            {
                if (!GameManager.BSpectateMode)
                {
                    RWNetworkManager.Ready();
                }
            }

            Hide();
        }

        /// <summary>
        /// Public entry for one redraw of the focused card. onFinish_ runs after the replacement is
        /// laid out, or at once when the limit is reached or no replacement card is available; it
        /// is not run when finishing has begun or nothing is focused.
        /// </summary>
        public static void RedrawCard(Action onFinish_ = null)
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }
            Instance.StartCoroutine(Instance.RedrawCardCoroutine(onFinish_));
        }

        private IEnumerator RedrawCardCoroutine(Action onFinish_)
        {
            if (_bDoneRedrawingAlreadyCalled)
            {
                RWDebug.Log("_bDoneRedrawingAlreadyCalled is true!");
                yield break;
            }

            if (RWUtils.IsNull(_focusedCard, "1"))
            {
                yield break;
            }

            if (RedrawsCounter >= Constants.CAROUSEL.GetRedrawLimit())
            {
                RWDebug.Log("Max Redraws was reached! ( " + Constants.CAROUSEL.GetRedrawLimit() + " )");

                RWUtils.Run(onFinish_);
                yield break;
            }

            _bRedrawingInProgress = true;

            // The increment also refreshes the label; reaching the limit disables the button, and
            // StartTimer then closes the carousel about two seconds later.
            RedrawsCounter++;
            if (RedrawsCounter == Constants.CAROUSEL.GetRedrawLimit())
            {
                RedrawCardButton.SetDisabled();
            }

            if (GameManager.BBeingSpectatedOn)
            {
                RWNetworkManager.SendRedrawCard(_focusedCard);
            }

            // Frees the slot and records the card in _replacedCards, so AddCard later fills the
            // first empty slot, normally the one just freed.
            RemoveCard(_focusedCard);

            // Takes the first card in the local player's deck list that was neither replaced nor
            // shown. If the carousel holds the first ten deck cards A to J and A was replaced, the
            // eleventh card is chosen.
            var card_ = OwnerTools.GetDeck(RWUtils.Me).Cards.Find(dCard_ => !_replacedCards.Contains(dCard_) && !RWUtils.Contains<IGameCard>(_cards, dCard_));
            card_ = RWUtils.GetOrCreateMB(card_);
            // When no usable card results, the in-progress flag is cleared and the callback runs
            // so that waiting callers continue.
            if (!UserObjectFunctions.IsMB(card_, "322"))
            {
                _bRedrawingInProgress = false;
                RWUtils.Run(onFinish_);
                yield break;
            }

            GameCard mbCard_ = (GameCard)card_;
            // The card shows its back during the 0.1 s pause and while flying in; the wrapped
            // callback turns it face up.
            mbCard_.ShowBackMesh(true);
            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);

            bool bUpdateFinish_ = false;

            // The wrapped callback sets a flag that the wait below polls, giving up after 10 s; it
            // fires only from the tween of the card in the last slot.
            onFinish_ += () =>
            {
                bUpdateFinish_ = true;
                mbCard_.ShowBackMesh(false);
            };
            AddCard(card_, true, onFinish_);
            yield return RWUtils.WaitForCondition(() => bUpdateFinish_, 10f, "RCC364");

            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);

            _bRedrawingInProgress = false;

        }
        
        public static void FocusOn(IGameCard card_)
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }
            Instance.FocusOnInternal(card_);
        }

        /// <summary>
        /// Moves the picker to the card's slot and pins it. _focusedCard itself changes only in
        /// RWUpdate once the picker arrives. Asking to focus the card that is already focused does
        /// nothing.
        /// </summary>
        private void FocusOnInternal(IGameCard card_)
        {
            if (_focusedCard == card_)
            {
                RWDebug.Log("This card is already focused!");
                return;
            }
            if (RWUtils.IsNull(_carouselPicker, "1"))
            {
                return;
            }

            int cardIndex = RWUtils.FindIndex<IGameCard>(_cards, card_);
            _carouselPicker.sri = RWUtils.FindIndex<IGameCard>(_cards, card_);
            _focusingByClickOn = cardIndex;

            if (GameManager.BBeingSpectatedOn)
            {
                RWNetworkManager.SendFocusOnCardWhileRedrawing(card_, RedrawsCounter);
            }
        }
        
        /// <summary>
        /// Instant layout used when restoring from an image. Every card jumps to CARD_POSITION,
        /// depths are refreshed and the callback runs synchronously.
        /// </summary>
        private void SnapGrid(Action onFinish_ = null)
        {
            foreach (var iCard in _cards)
            {
                if (iCard == null)
                {
                    continue;
                }

                iCard.transform.localPosition = CARD_POSITION;
                iCard.SetLayer("EnlargedCard");
            }

            RefreshDepthForAll();

            _bFirstUpdateGrid = false;

            RWUtils.Run(onFinish_);
        }

        private void UpdateGrid(Action onFinish_ = null)
        {
            StartCoroutine(UpdateGridCoroutine(onFinish_));
            
        }

        /// <summary>
        /// Lays cards out in slot order with yields between them, so they arrive one after another.
        /// onFinish_ fires from the tween callback of the card in the last slot only, so it is not
        /// called when that slot is empty.
        /// </summary>
        private IEnumerator UpdateGridCoroutine(Action onFinish_)
        {
            foreach (var iCard in _cards)
            {
                if (iCard == null)
                {
                    continue;
                }

                // Entry animation for the first pre-game layout outside the tutorial: the card
                // starts from a fixed pose that differs on mobile, rises over 0.1 s, then joins
                // the normal tween.
                if (_bBeforeGameBegan 
                    && !TutorialManager.InTutorialMode 
                    && _bFirstUpdateGrid)
                {
                    iCard.SetLayer("UI");

                    Vector3 upRightDestination_;

                    if (RWUtils.IsMobile)
                    {
                        iCard.transform.position = new Vector3(-9.74f, -5.045f, 42.024f);
                        upRightDestination_ = new Vector3(-7.84f, -3.16f, 40.86f);
                    }
                    else
                    {
                        iCard.transform.position = new Vector3(-7.394275f, -5.384209f, 41.84199f);
                        upRightDestination_ = new Vector3(-5.532f, -3.43f, 40.833f);
                    }

                    iCard.transform.localRotation = Quaternion.Euler(14.34074f, 194.8178f, 45.58137f);
                    iCard.transform.localScale = new Vector3(0.2756026f, 0.2756026f, 0.2756026f);

                    if (GamePlaySettingsManager.BDontShowNotifications)
                    {
                        iCard.SetCardActive(true);
                    }

                    float duration__ = 0.1f;
                    RWUtils.CustomPlay(iCard.MyTweenPosition, upRightDestination_, duration__, null, null, true);
                    yield return CoroutinesYieldsCollection.GetForDuration(duration__);
                }

                // Each completed 0.3 s tween refreshes depth for all cards, since positions and
                // therefore depth order change.
                iCard.TweenPositionCustomPlay(CARD_POSITION, 0.3f, ()=>
                {
                    RefreshDepthForAll();

                    int lastIndex_ = _cards.Length - 1;
                    if((RWUtils.IsIndexValid(_cards, lastIndex_))
                        && (iCard == _cards[lastIndex_]))
                    {
                        RWUtils.Run(onFinish_);
                    }
                });

                if (TutorialManager.InTutorialMode && _bFirstUpdateGrid)
                {
                    iCard.ZeroRotation();
                }

                // Outside the tutorial the first layout waits 0.05 s per card, then rotates it
                // upright: smoothly before the game, instantly mid-game.
                if (!TutorialManager.InTutorialMode && _bFirstUpdateGrid)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(0.05f);

                    if (_bBeforeGameBegan)
                    {
                        RWUtils.TweenRotationTo(
                            iCard.transform,
                            Vector3.zero,
                            0.3f);
                    }
                    else
                    {
                        iCard.ZeroRotation();
                    }
                }

                iCard.SetLayer("EnlargedCard");
            }

            // With notifications disabled every card is activated explicitly, which covers cards
            // that skipped the entry animation.
            if (GamePlaySettingsManager.BDontShowNotifications)
            {
                foreach (var iCard in _cards)
                {
                    if (iCard == null)
                    {
                        continue;
                    }

                    iCard.SetCardActive(true);
                }
            }

            _bFirstUpdateGrid = false;
        }

        private static void RefreshDepth(GameCard card_)
        {
            if (card_ == null)
            {
                return;
            }

            if (card_.Panel == null)
            {
                return;
            }

            // Depth is derived from world z in whole units: z = -2.37 gives (int)23.7 = 23, 23 /
            // 10 = 2 and depth 102, while z = 1.5 gives -15 / 10 = -1 and depth 99, so cards with
            // lower z draw on top.
            card_.Panel.depth = (int)(card_.GetTransform().position.z * -10) / 10 + 100;
        }

        private void RefreshDepthForAll()
        {
            foreach (IGameCard card in _cards)
            {
                if (card == null)
                {
                    continue;
                }

                // Only cards that are GameCard components are cast and refreshed.
                if (!UserObjectFunctions.IsMB(card, "524"))
                {
                    continue;
                }

                RefreshDepth(card as GameCard);
            }
        }

        void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);
            Instance = null;
        }

        /// <summary>
        /// Active only in automatic network debugging or AI-versus-AI games, while the carousel is
        /// shown, initiated and under its limit.
        /// </summary>
        private void HandleAIIfNeeded()
        {
            if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GamePlaySettingsManager.BAIvsAI)
            {
                if (!IsOnScreen)
                {
                    return;
                }

                if (!BInitiated)
                {
                    return;
                }

                if (RedrawsCounter >= Constants.CAROUSEL.GetRedrawLimit())
                {
                    return;
                }

                // Acts once _aiTimer reaches 2 s and then resets it. Because FocusOn does not set
                // _focusedCard, a redraw happens only in a later round when the AI picks a card
                // that is already focused.
                if (!(_aiTimer < AI_TIME_BETWEEN_ACTIONS))
                {
                    _aiTimer = 0f;
                    var cardToRedraw = OpponentAI.GetCardToRedraw(RWUtils.ToList(_cards));
                    FocusOn(cardToRedraw);
                    if (_focusedCard == cardToRedraw)
                    {
                        RedrawCard();
                    }
                }
                else
                {
                    _aiTimer += Time.deltaTime;
                }
            }
        }

        /// <summary>
        /// Per-frame tick: keeps holders upright, sizes the picker radius and card scales from the
        /// card count, eases each card toward its target scale, tracks the focused card and then
        /// runs the AI.
        /// </summary>
        public void RWUpdate()
        {
            if (this == null)
            {
                return;
            }
            if (transform == null)
            {
                return;
            }

            FixHoldersRotations();

            if (RWUtils.IsNull(_carouselPicker, "1"))
            {
                return;
            }

            var carouselPickerSelectedIndex = _carouselPicker.getSelectedIndex();

            float selectedScale_ = Constants.CAROUSEL.GetCardScale(_cards.Length, true);
            float notSelectedScale_ = Constants.CAROUSEL.GetCardScale(_cards.Length, false);
            _carouselPicker.radius = Constants.CAROUSEL.GetRadious(_cards.Length);

            // The loop returns rather than continues at the first empty slot, so while a redraw
            // has freed a slot, later slots and the AI step are skipped for that frame.
            for (int i = 0; i < _cards.Length; i++)
            {
                GameCard iCard = _cards[i];
                if (!iCard)
                {
                    return;
                }

                bool bFocusedOn = false;
                // A pinned slot counts as focused only when the picker has reached it; until then
                // no card is focused and _focusedCard keeps its previous value.
                if (_focusingByClickOn != -1)
                {
                    bFocusedOn = ((carouselPickerSelectedIndex == _focusingByClickOn) && (_focusingByClickOn == i));
                }
                else
                {
                    bFocusedOn = (i == carouselPickerSelectedIndex);
                }

                float scale_ = bFocusedOn ? selectedScale_ : notSelectedScale_;

                if (bFocusedOn)
                {
                    _focusedCard = iCard;
                }

                float cardScale_ = iCard.transform.localScale.x;

                // Scale changes by deltaTime / 2, meaning 0.5 units per second, so going from 0.3
                // to 0.5 takes 0.4 s; the clamp lands exactly on the target, and later frames skip
                // the card through the equality branch.
                int scaleSpeed_ = 2;
                if (cardScale_ < scale_)
                {
                    cardScale_ += Time.deltaTime / scaleSpeed_;
                }
                else if (cardScale_ > scale_)
                {
                    cardScale_ -= Time.deltaTime / scaleSpeed_;
                }
                else
                {
                    continue;
                }

                cardScale_ = Mathf.Clamp(cardScale_, notSelectedScale_, selectedScale_);

                iCard.transform.localScale = Vector3.one * cardScale_;
                iCard.SetActiveGlowBase(bFocusedOn);
            }

            HandleAIIfNeeded();
        }

        public static void CancelFocusingByClick()
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }

            Instance._focusingByClickOn = -1;
        }

        /// <summary>
        /// Resets every holder's world rotation each frame so cards keep facing forward while the
        /// picker turns.
        /// </summary>
        private void FixHoldersRotations()
        {
            for (int i = 0; i < _cardHolders.Length; i++)
            {
                RWUtils.Do(RWUtils.Get(_cardHolders, i, "656A"), "656B", x => { x.rotation = Quaternion.identity; });
            }
        }
        
        /// <summary>
        /// Counts down once per second from the configured limit. It ends at zero or as soon as no
        /// redraws remain; in the second case it shows 2 and then 1 for a second each before
        /// finishing.
        /// </summary>
        private IEnumerator StartTimer()
        {
            if (RWUtils.IsNull(Instance, "671"))
            {
                yield break;
            }

            _timer = Constants.CAROUSEL.GetTimeLimit();
            Instance.SetTimeLeftDisplay(_timer);

            WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(1.0f);
            while (true)
            {
                yield return wait_;
                // Stops when Instance is gone, because the display and the finish go through it.
                if (RWUtils.IsNull(Instance, "2"))
                {
                    yield break;
                }

                _timer--;
                Instance.SetTimeLeftDisplay(_timer);

                bool bCantRedraw_ = !GetCanRedraw();

                if (_timer <= 0 || bCantRedraw_)
                {
                    RedrawCardButton.SetDisabled();

                    if (bCantRedraw_)
                    {
                        Instance.SetTimeLeftDisplay(2);
                        yield return wait_;
                        Instance.SetTimeLeftDisplay(1);
                        yield return wait_;
                    }

                    DoneRedrawing();

                    if (TutorialManager.InTutorialMode)
                    {
                        TutorialTip.HideMe();
                    }

                    yield break;
                }
            }
        }

        /// <summary>
        /// Negative values are shown as 0. English gets an "s" suffix, so the fallback text reads
        /// "Confirm (5s)", while other languages get "Confirm (5)".
        /// </summary>
        private void SetTimeLeftDisplay(int seconds_)
        {
            if (RWUtils.IsNull(_textMesh_timer, "702"))
            {
                return;
            }

            if (seconds_ < 0)
            {
                seconds_ = 0;
            }

            string confirmButtonText_ = GetConfirmButtonText();
            if (UserProfile.CurrentLanguage == UserProfile.LanguageType.EN)
            {
                RWUtils.RWSetTextMultilanguage(_textMesh_timer, confirmButtonText_ + "(" + seconds_ + "s)", "717");
            }
            else
            {
                RWUtils.RWSetTextMultilanguage(_textMesh_timer, confirmButtonText_ + "(" + seconds_ + ")", "721");
            }
        }

        private string GetConfirmButtonText()
        {
            var returnString = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "Redraw", "ConfirmButton" });
            // Falls back to "Confirm " when the localized string is null or empty.
            returnString = RWUtils.GetIsNullOrEmptyForMultilanguage(returnString, "684") ? "Confirm " : returnString;
            return returnString;
        }

        /// <summary>
        /// Opens the pre-game carousel with the first ten entries of the local player's deck list.
        /// </summary>
        public static void InitiateForFirstTime()
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }
            Instance.Initiate(RWUtils.RWGetRange(OwnerTools.GetDeck(RWUtils.Me).Cards, 0, 10), true);
        }

        private void Initiate(List<IGameCard> cards_, bool bBeforeGameBegan_)
        {
            // An empty list or a missing picker still runs OnHide, so callbacks queued by Show
            // fire instead of waiting forever.
            if (RWUtils.IsIndexNotValid(cards_, 0, "1"))
            {
                OnHide();
                return;
            }

            if (RWUtils.IsNull(_carouselPicker, "2"))
            {
                OnHide();
                return;
            }

            OpenEscMenuButton.SetLayer("EnlargedCard");
            BeforeGameBeginsBlackBackground.FadeOn();

            RedrawCardButton.SetEnabled();

            RWUpateFuncitons.RWStartUpdating(this);

            // Resets the per-session flags and counter so that a carousel reopened mid-game starts
            // fresh.
            _bDoneRedrawingAlreadyCalled = false;
            _bFirstUpdateGrid = true;
            _bRedrawingInProgress = false;
            RedrawsCounter = 0;

            _bBeforeGameBegan = bBeforeGameBegan_;
            _isOnScreen = true;

            _cards = new GameCard[cards_.Count];

            // The picker starts on the last slot, and _focusedCard is set to the same slot below
            // so that the two agree.
            _carouselPicker.sri = cards_.Count - 1;

            // Holders without a card are detached and parked out of view so the picker only spaces
            // the used ones.
            for (int i = 0; i < _cardHolders.Length; i++)
            {
                var holder_ = _cardHolders[i];

                if (i < cards_.Count)
                {
                    holder_.SetParent(_carouselPicker.transform);
                }
                else
                {
                    holder_.SetParent(null);
                    holder_.position = Constants.OUT_OF_VIEW;
                }
            }

            foreach (var card_ in cards_)
            {
                GameCard mbCard_ = RWUtils.GetOrCreateMB(card_);

                if (RWUtils.IsNull(mbCard_, "1"))
                {
                    continue;
                }

                // Disables colliders, shows card backs and stops running tweens so earlier
                // animations do not fight the layout; the finish callback undoes the first two.
                mbCard_.SetColliderEnabled(false);
                mbCard_.ShowBackMesh(true);
                
                RWUtils.StopAndExecuteAndCleanOnFinish(mbCard_.MySpringPosition);
                RWUtils.Stop(mbCard_.MyTweenPosition);
                RWUtils.Stop(mbCard_.MyTweenRotation);
                RWUtils.Stop(mbCard_.MyTweenScale);
                RWUpateFuncitons.RWStopUpdating(mbCard_.MyCustomTweenRotation);

                // Cards are added without a per-card grid update; one layout pass runs after the
                // loop.
                AddCard(mbCard_, false);
            }

            _focusedCard = RWUtils.Get(_cards, cards_.Count - 1, "629");

            // The sound depends on where the first card comes from: hand or deck.
            var firstCard_ = RWUtils.Get(cards_, 0, "791", null);
            if (RWUtils.Get(firstCard_, GameCardFunctions.InHand))
            {
                SoundsManager.Play(_fromHandToCarousel);
            }
            else
            {
                SoundsManager.Play(_fromDeckToCarouselSound);
            }

            Action onFinish_ = () =>
            {
                foreach (var card_ in _cards)
                {
                    RWUtils.Do(RWUtils.Cast<GameCard>(card_, "817"), x =>
                    {
                        x.SetColliderEnabled(true);
                        x.ShowBackMesh(false);
                    });
                }

                if (_bBeforeGameBegan)
                {
                    BInitiated = true;
                }

                // During onboarding the countdown starts only after the message is closed, and
                // only for the pre-game carousel or round 2; in other rounds it never starts.
                if (OnBoardingSPGameManager.IsOnboarding)
                {
                    if (_bBeforeGameBegan)
                    {
                        OnBoardingSPGameMessage.Show(OnBoardingSPGameMessage.Type.Carousel,
                            () =>
                            {
                                StartCoroutine(StartTimer());
                            });
                    }
                    else if (GameManager.Me.CurrentRound == 2)
                    {
                        OnBoardingSPGameMessage.Show(OnBoardingSPGameMessage.Type.CarouselRound2,
                            () =>
                            {
                                StartCoroutine(StartTimer());
                            });
                    }
                }
            };

            // Set only during ApplyImage, so restored carousels snap into place instead of
            // animating.
            if (_bSnapCardsToPlace)
            {
                SnapGrid(onFinish_);
            }
            else
            {
                UpdateGrid(onFinish_);
            }

            RWUtils.CustomPlay(_playerUITween, Vector3.zero, 0.3f);

            if (OnBoardingSPGameManager.IsOnboarding)
            {
                RWUtils.RWSetTextMultilanguage(_textMesh_timer, GetConfirmButtonText(), "906");
            }
            else
            {
                StartCoroutine(StartTimer());
            }
        }

        public static void ShowBeforeGameBeginFromImage(List<IGameCard> cards_)
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }
            Instance.ShowInternal(cards_, null, true);
        }

        /// <summary>
        /// With no Instance the callback runs at once so callers are not left waiting.
        /// </summary>
        public static void Show(List<IGameCard> cards_, Action onRedrawFinish_ = null)
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                RWUtils.Run(onRedrawFinish_);
                return;
            }
            Instance.ShowInternal(cards_, onRedrawFinish_, false);
        }

        /// <summary>
        /// Makes the carousel visible again, queues the callback for the next hide, closes any open
        /// graveyard view and then initiates with the given cards.
        /// </summary>
        private void ShowInternal(List<IGameCard> cards_, Action onRedrawFinish_, bool bBeforeGameBegan_)
        {
            RWUtils.SetActiveWithLog(_content, true, "742");

            transform.position = _showPosition;
            EnlargedCardCamera.AddGameObject(gameObject);

            if (onRedrawFinish_ != null)
            {
                _onNextHideFinished += onRedrawFinish_;
            }

            RWUtils.Do(UserGraveyard.CurrentVisible, x =>
            {
                x.CloseAndAffectHideButton();
                CloseGraveyardButton.Hide();
            });

            Initiate(cards_, bBeforeGameBegan_);
        }
        
        public static void Hide()
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }
            Instance.HideInternal();
        }

        /// <summary>
        /// Unregisters from the enlarged-card camera, parks the object off screen, empties the
        /// slots and then fires the queued callbacks.
        /// </summary>
        private void HideInternal()
        {
            EnlargedCardCamera.RemoveGameObject(gameObject);
            _isOnScreen = false;
            transform.position = Constants.OUT_OF_VIEW;

            RWUtils.SetActiveWithLog(_content, false, "742");

            _cards = new GameCard[0];

            OnHide();

            OpenEscMenuButton.SetLayer("UI");
        }

        /// <summary>
        /// The field is cleared after the call, so each queued callback runs at most once.
        /// </summary>
        private void OnHide()
        {
            if (_onNextHideFinished != null)
            {
                _onNextHideFinished();
                _onNextHideFinished = null;
            }
        }

        /// <summary>
        /// Puts the card in the first empty slot and parents it to that slot's holder. A duplicate
        /// logs an error and runs onFinish_; when no slot fits, only an error is logged and
        /// onFinish_ does not run.
        /// </summary>
        private void AddCard(IGameCard card_, bool bUpdateGrid_ = true, Action onFinish_ = null)
        {
            if (RWUtils.Contains<IGameCard>(_cards, card_))
            {
                RWDebug.LogError("card_ ```" + card_.Name + "``` is already in the list!");
                RWUtils.Run(onFinish_);
                return;
            }

            for (int i = 0; i < _cards.Length; i++)
            {
                if (_cards.Length > i && _cards[i] == null)
                {
                    // Cards that are not GameCard components, or slots without a holder, are
                    // skipped so the search moves on to the next slot.
                    if (!UserObjectFunctions.IsMB(card_, "846"))
                    {
                        continue;
                    }

                    GameCard mbCard_ = (GameCard)card_;

                    if (RWUtils.IsIndexNotValid(Instance._cardHolders, i, "848"))
                    {
                        continue;
                    }

                    mbCard_.transform.SetParent(Instance._cardHolders[i]);
                    _cards[i] = mbCard_;
                    card_.BInsideCarousel = true;

                    if (bUpdateGrid_)
                    {
                        Instance.UpdateGrid(onFinish_);
                    }

                    mbCard_.SetState(GameCard.State.Normal);
                    mbCard_.SetCardActive(true);

                    return;
                }
            }

            RWDebug.LogError("No place was found for the card!");
        }

        /// <summary>
        /// Frees the card's slot, records it as replaced and flies it out of view over 1 s, after
        /// which it is reparented to its drop zone grid, rescaled and deactivated.
        /// </summary>
        private void RemoveCard(IGameCard card_)
        {
            if (RWUtils.IsNull(Instance, "810"))
            {
                return;
            }

            if (!RWUtils.Contains<IGameCard>(Instance._cards, card_))
            {
                RWDebug.LogError("Carousel3DGrid.RemoveCard: card_ is not in the carousel!");
                return;
            }

            int index_ = RWUtils.FindIndex<IGameCard>(Instance._cards, card_);
            if (index_ == -1)
            {
                RWDebug.LogError("Carousel3DGrid.RemoveCard: index_ is -1");
                return;
            }

            Instance._cards[index_] = null;
            card_.BInsideCarousel = false;

            // A card already listed as replaced keeps its slot cleared but is not added or
            // animated again.
            if (Instance._replacedCards.Contains(card_))
            {
                RWDebug.LogError("Carousel3DGrid.RemoveCard: card is already in the _replacedCards list!");
                return;
            }

            GameCard mbCard_ = card_ as GameCard;
            Instance._replacedCards.Add(card_);

            mbCard_.TweenPositionCustomPlay(Constants.OUT_OF_VIEW, 1f, () =>
            {
                RWUtils.Do(RWUtils.Cast<DropZone>(card_.CurrentDropZone, "855"), x =>
                {
                    Transform parent_ = x.GridTransform;
                    mbCard_.transform.SetParent(parent_);
                });
                mbCard_.FitScaleInsideDropZone();
                mbCard_.SetCardActive(false);
            }, null, true);
        }

        /// <summary>
        /// Closes the carousel without redrawing: it marks initiation done, hides, signals Ready
        /// unless spectating, and deals the start hand.
        /// </summary>
        public static void SkipCarousel()
        {
            BeforeGameBeginsBlackBackground.FadeOff();

            BInitiated = true;
            Hide();

            if (GameManager.BSpectateMode)
            {
                return;
            }

            RWNetworkManager.Ready();

            // Single player outside the tutorial draws the start hand for Player1 only; other
            // modes draw from the game's decks and refresh permissions and effects when the draw
            // finishes.
            if (GameManager.BSinglePlayerMode)
            {
                if (TutorialManager.InTutorialMode)
                {
                    GameCard.RefreshInteractionPermissions();
                    GameCard.RefreshVisualEffects(false);
                }
                else
                {
                    int amount_ = GamePlaySettingsManager.GetCardsToStartWithInHand(true);
                    UserDeckFunctions.DrawCards(OwnerTools.GetDeck(UserObject.Owner.Player1), amount_);
                }
            }
            else
            {
                int amount_ = GamePlaySettingsManager.GetCardsToStartWithInHand(true);
                GameManagerFunctions.DrawCardsFromDecks(GameManager.GetRealGameInstance(), amount_, () =>
                {
                    GameCard.RefreshInteractionPermissions();
                    GameCard.RefreshVisualEffects(false);
                });
            }
        }
    }
}
