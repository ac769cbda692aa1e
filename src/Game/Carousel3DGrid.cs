/*
 * Runs the opening redraw carousel. Up to ten of the local player's deck cards are parented to
 * holders around a rotating pivot, one card sits at the focus point, and the focused card can be
 * swapped for a fresh deck card up to three times. The static entry points Initiate, FocusOn,
 * RedrawCard, DoneRedrawing and SkipCarousel act on the single instance that Awake registers.
 * Focusing picks a turn direction from the card's side, and RWUpdate then turns the pivot in 36
 * degree steps until that card's holder reaches the focus point. A countdown or a confirm ends the
 * phase: replaced cards go back to the end of their deck list, carousel cards move on, and the
 * object destroys itself once its holders are empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Game
{
	[ExecuteInEditMode]
	public class Carousel3DGrid : MonoBehaviour, IRWUpdate
	{
		/// <summary>
		/// Label showing how many redraws remain; RedrawsCounterInternal rewrites it on every
		/// change.
		/// </summary>
		[SerializeField] private TMPro.TextMeshPro _textMesh_redrawsCounter = null;
		[SerializeField] private TweenPosition _playerUITween = null;

		[SerializeField] private TMPro.TextMeshPro _textMesh_timer = null;

		/// <summary>
		/// Slot index read only by the editor menu commands Focus Now and Log Index Side.
		/// </summary>
		[SerializeField] private int _focusOnIndex = 0;
		[SerializeField] private Transform _cardHoldersHolder = null;
		[SerializeField] private Transform _rotatingPoint = null;
		
		/// <summary>
		/// Overwritten in Awake with the world position of holder 8. GetCardSide and
		/// GetIsCardFocused measure against it, so a card counts as focused when its holder sits
		/// here.
		/// </summary>
		[SerializeField] private Vector3 _focusedPosition = Vector3.zero;

		/// <summary>
		/// Slot i of _cards is parented to _cardHolders[i]. AddCard and GetClosestCardToFocus read
		/// indices up to 9.
		/// </summary>
		[SerializeField] private Transform[] _cardHolders = null;
		[SerializeField] private AudioClip _fromHandToCarousel = null;
		[SerializeField] private AudioClip _fromDeckToCarouselSound = null;
		[SerializeField] private AudioClip _fromCarouselToHandSound = null;

		[SerializeField] private GameObject _buttonsGlows = null;

		[SerializeField] private float _radius = 10f;

		public bool IsOnScreen { get; private set; }

		/// <summary>
		/// Slot array exposed by the static Cards property; an empty slot is null.
		/// DoneRedrawingCoroutine replaces it with an empty array once the cards have left.
		/// </summary>
		[SerializeField] private GameCard[] _cards = new GameCard[10];

		/// <summary>
		/// Set by FocusOn and cleared by RWUpdate when the focused holder arrives; FocusOn and
		/// RedrawCard refuse to act while it is set.
		/// </summary>
		bool _bRotatingInProgress = false;
		/// <summary>
		/// Stays true until the first UpdateGridCoroutine pass ends, so the fly-in animation plays
		/// only on that pass.
		/// </summary>
		bool _bFirstUpdateGrid = true;
		/// <summary>
		/// Lets DoneRedrawingCoroutine run its body once, and makes a pending redraw timer abort.
		/// </summary>
		bool _bDoneRedrawingAlreadyCalled = false;
		/// <summary>
		/// Covers one redraw, from RedrawCard until 0.1 s after the new card is added;
		/// DoneRedrawingCoroutine waits while it is set.
		/// </summary>
		bool _bRedrawingInProgress = false;
		
		int _redrawsCounter = 0;
		float _rotationYDestination = 0f;
		/// <summary>
		/// Degrees added to the destination per step. With ten holders spaced by
		/// SetCardsInitialPositions, 360 / 10 = 36, so one step moves the ring by one holder.
		/// </summary>
		float _snappingYRotationDelta = 36f;
		const int MAX_REDRAWS = 3;
		/// <summary>
		/// Turn speed in degrees per second. At 60 fps a frame turns 150 / 60 = 2.5 degrees, so one
		/// 36 degree step takes about 15 frames.
		/// </summary>
		float _speed = 150f;

		/// <summary>
		/// Pivot yaw as tracked by RWUpdate, which advances it by the same amount it rotates the
		/// pivot. Being static, it keeps its value beyond this instance.
		/// </summary>
		static float _currentY = 0f;

		IGameCard _focusedCard = null;
		readonly Vector3 CARD_POSITION = new Vector3(0, -1.98f, 0);

		/// <summary>
		/// Cards taken out by RedrawCard. RedrawCard skips them when it picks a new deck card, and
		/// DoneRedrawingCoroutine sends them back to the deck before clearing the list.
		/// </summary>
		List<IGameCard> _replacedCards = new List<IGameCard>();
		
		public enum RotationDirection 
		{
			None,
			Left,
			Right
		}

		/// <summary>
		/// Where a card lies relative to the focus point. GetCardSide returns it, and
		/// SetProperRotationDirection maps it to a turn direction.
		/// </summary>
		public enum CardSide
		{
			MIddleFront,
			MIddleBack,
			Left,
			Right
		}

		RotationDirection _rotationDirection = RotationDirection.None;

		/// <summary>
		/// Set when the entry animation ends or the carousel is skipped; during play, RWUpdate
		/// turns the pivot only while it is true.
		/// </summary>
		public static bool BInitiated { get; set; } = false;

		public bool IsUpdating { get; set; }

		/// <summary>
		/// Becomes false once all three redraws are used (counter 3 equals MAX_REDRAWS); StartTimer
		/// uses this to end the phase early.
		/// </summary>
		public static bool GetCanRedraw()
		{
			return _instance != null && MAX_REDRAWS != _instance._redrawsCounter;
		}

		static Carousel3DGrid _instance = null;

		public static Carousel3DGrid Instance
		{
			get { return _instance; }
			private set { _instance = value; }
		}

		public static bool IsValid 
		{
			get { return _instance != null; }
		}

		/// <summary>
		/// Returns the live slot array, so writes such as Cards[i] = null change the instance.
		/// Without an instance it returns a fresh empty array, and writes to that array are lost.
		/// </summary>
		public static IGameCard[] Cards
		{
			get
			{
				if (_instance == null)
				{
					RWDebug.LogError("Carousel3DGrid.Cards: instance is null!");
					return new GameCard[0];
				}
				return _instance._cards;
			}
		}

		/// <summary>
		/// Reads 0 and ignores writes when there is no instance.
		/// </summary>
		static int RedrawsCounter
		{
			get { return RWUtils.IsNull(Instance) ? 0 : Instance.RedrawsCounterInternal; }
			set { if (!RWUtils.IsNull(Instance)) Instance.RedrawsCounterInternal = value; }
		}

		int RedrawsCounterInternal
		{
			get { return _redrawsCounter; }
			// Each write also rebuilds the label. For example, counter 1 with the fallback strings
			// gives 'Redraw (2 left)'.
			set
			{
				_redrawsCounter = value;
				int remainingRedraws_ = MAX_REDRAWS - _redrawsCounter;
				
				string redrawString = RWUIMultilanguageManager.GetString("Scenes", "Game", "Redraw", "RedrawButton");
				redrawString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(redrawString, "Redraw ");
				string amountLeftString = RWUIMultilanguageManager.GetString("Scenes", "Game", "Redraw", "AmountLeft");
				amountLeftString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(amountLeftString, "left");
				RWUtils.RWSetText(_textMesh_redrawsCounter, redrawString + "(" + remainingRedraws_ + " " + amountLeftString + ")");
			} 
		}
		
		/// <summary>
		/// Records the starting yaw as the destination, so no turn is pending, and takes holder 8
		/// as the focus point before anything rotates; Initiate later focuses slot 8 to match.
		/// </summary>
		private void Awake()
		{
			Instance = this;

			_rotationYDestination = _rotatingPoint.localRotation.eulerAngles.y;

			_focusedPosition = _cardHolders[8].transform.position;
			RedrawsCounter = 0;
			// Hooks RWUpdate into the shared update loop; OnDestroy unhooks it.
			RWUpateFuncitons.RWStartUpdating(this);
		}

		private void Start()
		{
			EnlargedCardCamera.AddGameObject(gameObject);
		}

		/// <summary>
		/// Resets only BInitiated; _currentY keeps its value.
		/// </summary>
		public static void ResetStaticVariables()
		{
			BInitiated = false;
		}

		/// <summary>
		/// In campaign the game is held until the act dialogue shown by DoneRedrawingCoroutine
		/// closes. The hold is set only on the first call, or when there is no instance.
		/// </summary>
		public static void DoneRedrawing()
		{
			if (GameManager.BInCampaign && (RWUtils.IsNull(Instance) || !Instance._bDoneRedrawingAlreadyCalled))
			{
				GameManager.BHoldGame = true;
			}
			
			if (RWUtils.IsNull(Instance)) return;
			Instance.StartCoroutine(Instance.DoneRedrawingCoroutine());
		}

		/// <summary>
		/// Local end of the redraw. Replaced cards return to their owner's deck at once, then the
		/// carousel cards go to their owner's hand, one every 0.02 s.
		/// </summary>
		public static System.Collections.IEnumerator DoneRedrawImplement(List<IGameCard> replacedCards_, List<IGameCard> toHandCards_)
		{
			ReplaceRedrawedCards(replacedCards_);

			foreach (IGameCard c in replacedCards_)
			{
				if (GameCardFunctions.IsMB(c))
				{
					GameCard gmbCard_ = (GameCard)c;
					gmbCard_.SetCastShadows(true);
					gmbCard_.BInsideCarousel = false;
				}
			}
			foreach (IGameCard iCard_ in toHandCards_)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(0.02f);

				// Stops sending cards if the match ended during a wait; cards not yet sent stay
				// where they are.
				if (GameManager.IsValid && GameManager.GetRealGameInstance().BGameHasEnded) break;

				GameActions.SetDropZone(null, iCard_, OwnerTools.GetHand(iCard_.Player).ID, false, true, false, true, true, true);
				if (GameCardFunctions.IsMB(iCard_))
				{
					GameCard gmbCard_ = (GameCard)iCard_;
					gmbCard_.BInsideCarousel = false;
					gmbCard_.SetCastShadows(true);
				}
			}
		}

		/// <summary>
		/// Each card is dropped into its owner's deck and then moved to the end of that deck's
		/// list. For example, list A,B,C with B replaced becomes A,C,B.
		/// </summary>
		private static void ReplaceRedrawedCards(List<IGameCard> cards_)
		{
			foreach (IGameCard iCard_ in cards_)
			{
				GameCardFunctions.SetDropZone(
					iCard_, 
					new GameCard.SetDropZoneParams
					{
						dropZoneID = OwnerTools.GetDeck(iCard_.Player).ID,
						bSmoothDestinationGrid = false
					});
				RWUtils.MoveToEndOfList(OwnerTools.GetDeck(iCard_.Player).Cards, iCard_);
			}
		}

		/// <summary>
		/// Debug path. The first starting-hand-count slots go to hand, one every 0.02 s, and the
		/// remaining slots then go to the deck without waits; each handled slot is nulled.
		/// </summary>
		static System.Collections.IEnumerator HandleDebuggingDoneRedraw()
		{
			for (int i = 0; i < SingleplayerGameManager.GetCardsToStartWithInHand(true); i++)
			{
				if (Cards[i] == null) continue;
				yield return CoroutinesYieldsCollection.GetForDuration(0.02f);
				GameActions.SetDropZone(null, Cards[i], OwnerTools.GetHand(Cards[i].Player).ID, false, true, false, true, true, true);
				Cards[i].BInsideCarousel = false;
				((GameCard)Cards[i]).SetCastShadows(true);
				Cards[i] = null;
			}
			for (int i = 0; i < Cards.Length; i++)
			{
				{
					if (Cards[i] == null) continue;
					GameActions.SetDropZone(null, Cards[i], OwnerTools.GetDeck(Cards[i].Player).ID, false, true, false, true, true,
						true);
					Cards[i].BInsideCarousel = false;
					((GameCard) Cards[i]).SetCastShadows(true);
					Cards[i] = null;
				}
			}
		}
		
		/// <summary>
		/// Ends the redraw phase once. It waits for a running redraw, hands the cards off, fades
		/// the backdrop, moves the carousel out of view, and destroys it when its holders are
		/// empty.
		/// </summary>
		System.Collections.IEnumerator DoneRedrawingCoroutine()
		{
			if (_bDoneRedrawingAlreadyCalled)
			{
				RWDebug.Log("Carousel3DGrid.DoneRedrawingCoroutine: bDoneRedrawingAlreadyCalled_ is true!");
				yield break;
			}
			_bDoneRedrawingAlreadyCalled = true;
			
			Destroy(_buttonsGlows);
			
			//Wait untill last redraw card has returned to place IN deck.
			while (_bRedrawingInProgress)
			{
				yield return null;
			}
			
			if (GameManager.BInCampaign)
			{
				// The callback releases the hold set in DoneRedrawing.
				CampaignInGameDialogueManager.ShowDialogueOfAct(true, () => {GameManager.BHoldGame = false;}, true);
			}

			if (GameManager.BDebuggingMode) //Then add all cards immediately
			{
				SoundsManager.Play(_fromCarouselToHandSound);
				StartCoroutine(HandleDebuggingDoneRedraw());
			}
			else
			{
				SoundsManager.Play(_fromCarouselToHandSound);
				// Copies every slot, nulls included, before _cards is replaced further down.
				var cardsToHand_ = RWUtils.ToList(Cards);

				if (GameManager.BOfflineMode)
				{
					// StartCoroutine runs DoneRedrawImplement up to its first yield right here, so
					// it has already used _replacedCards before the Clear below.
					StartCoroutine(DoneRedrawImplement(_replacedCards, cardsToHand_));
				}
				else
				{
					RWNetworkManager.CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(_replacedCards, cardsToHand_);
				}
				_replacedCards.Clear();
			}

			// The buttons are hidden after twice their out duration.
			RWUtils.SetTimer(this, () =>
			{
				RedrawCardButton.Hide();
				DoneRedrawingButton.Hide();
			}, DoneRedrawingButton.OutDuration * 2f);

			BeforeGameBeginsBlackBackground.FadeOff();
			
			yield return CoroutinesYieldsCollection.GetForDuration(1f);
			
			transform.position = Constants.OUT_OF_VIEW;
			// Disabling the component does not stop a running coroutine, so this one continues to
			// the end.
			enabled = false;
			
			RWNetworkManager.Ready();
			
			// Emptying _cards makes Cards return an empty array, so later static calls find no
			// slots.
			_cards = new GameCard[0];

			yield return CoroutinesYieldsCollection.GetForDuration(1f);
			IsOnScreen = false;
			// Pumps CarouselCoroutine by hand instead of starting it, so it runs as part of this
			// coroutine.
			System.Collections.IEnumerator carouselCoroutineInstance_ = this.CarouselCoroutine();
			while (carouselCoroutineInstance_.MoveNext())
			{
				yield return carouselCoroutineInstance_.Current;
			}
			
		}

		/// <summary>
		/// Polls once a second until no holder has a child, then destroys the carousel. Find
		/// returns the first holder that still has children, and a null Transform converts to
		/// false.
		/// </summary>
		System.Collections.IEnumerator CarouselCoroutine()
		{
			WaitForSeconds wait_ = new WaitForSeconds(1f);
			bool bKeepWaiting_ = true;

			while (bKeepWaiting_)
			{
				bKeepWaiting_ = RWUtils.ToList(_cardHolders).Find(
					item_ =>
					{
						return item_.childCount > 0;
					});

				if (bKeepWaiting_)
				{
					yield return wait_;
				}
				else
				{
					break;
				}
			}
			DestroyMe();
		}

		/// <summary>
		/// Swaps the focused card for the first card in the local player's deck that is neither
		/// replaced already nor in the carousel. If the swap is refused or no card is found,
		/// onFinish_ runs at once; otherwise it runs after the grid update, followed by turning the
		/// new card face up. The null checks return without calling onFinish_.
		/// </summary>
		public static void RedrawCard(System.Action onFinish_)
		{
			if (RWUtils.IsNull(Instance, "1")) return;
			if (RWUtils.IsNull(Instance._focusedCard, "2 _focusedCard")) return;

			if (Instance._bRotatingInProgress)
			{
				RWDebug.Log("Carousel rotating in progress!");
				onFinish_?.Invoke();
				return;
			}
			if (RedrawsCounter >= MAX_REDRAWS)
			{
				RWDebug.Log("Max Redraws was reached! ( " + MAX_REDRAWS + " )");
				onFinish_?.Invoke();
				return;
			}

			Instance._bRedrawingInProgress = true;

			RedrawsCounter++;

			// The third redraw disables the button, for example when the counter goes from 2 to 3.
			if (RedrawsCounter == MAX_REDRAWS)
			{
				RedrawCardButton.SetDisabled();
			}

			// Frees the focused slot, so the AddCard call below fills the first empty slot, which
			// is this one when every other slot is filled.
			RemoveCard(Instance._focusedCard);

			List<IGameCard> deckCards_ = OwnerTools.GetDeck(RWUtils.Me).Cards;
			
			IGameCard card_ = deckCards_.Find(
				dCard_ =>
				{
					return !Instance._replacedCards.Contains(dCard_) && !RWUtils.Contains(Cards, dCard_);
				});
			card_ = RWUtils.GetAsMB(card_);
			
			if (GameCardFunctions.IsMB(card_)) 
			{
				GameCard gmbCard_ = (GameCard)card_;
				gmbCard_.ShowCardBack(true);
				
				// The add is deferred 0.1 s and then re-checks that the phase has not ended and
				// both cards still exist; if either check fails, it only clears the in-progress
				// flag.
				RWUtils.SetTimer(Instance, delegate()
				{
					//Extra layer of strength to ensure things are still in order.
					if (Instance._bDoneRedrawingAlreadyCalled || !GameCardFunctions.IsMB(card_) || !GameCardFunctions.IsMB(Instance._focusedCard))
					{
						Instance._bRedrawingInProgress = false;
						return;
					}
					
					onFinish_ += () => { gmbCard_.ShowCardBack(false); };
					
					AddCard(card_, true, onFinish_);
																					
					Instance._focusedCard = card_;
					SetScale((GameCard)Instance._focusedCard, true);

					// The flag clears 0.1 s after the add, so DoneRedrawingCoroutine keeps waiting
					// until then.
					RWUtils.SetTimer(Instance, () => { Instance._bRedrawingInProgress = false; }, 0.1f);
				}, 0.1f);
			}
			else
			{
				Instance._bRedrawingInProgress = false;
				onFinish_?.Invoke();
			}
		}

		/// <summary>
		/// Focused cards tween to scale 0.4 and others to 0.3, over 0.2 s.
		/// </summary>
		private static void SetScale(GameCard card_, bool bFocused_)
		{
			if (RWUtils.IsNull(card_)) return;
			float defaultScale_ = 0.3f;
			float desiredScale_ = bFocused_ ? defaultScale_ + 0.1f : defaultScale_;
			card_.Scale(desiredScale_, 0.2f);

		}

		/// <summary>
		/// Starts a turn toward card_: the old focus shrinks, card_ becomes the focus, and
		/// SetProperRotationDirection sets the first step target. Nothing happens while a turn runs
		/// or when no card is focused yet.
		/// </summary>
		public static void FocusOn(IGameCard card_)
		{
			if (RWUtils.IsNull(Instance, "1")) return;

			if (Instance._focusedCard == card_)
			{
				RWDebug.Log("This card is already focused!");
				return;
			}

			if (Instance._bRotatingInProgress)
			{
				RWDebug.Log("Carousel rotation in progress!");
				return;
			}

			if (GameCardFunctions.IsMB(Instance._focusedCard))
			{
				Instance._bRotatingInProgress = true;

				SetScale((GameCard)Instance._focusedCard, false);
				Instance._focusedCard = card_;
				SetProperRotationDirection();
			}
		}

		/// <summary>
		/// Focuses the neighbouring slot, with wrap-around. Going right from slot 9 gives 10 % 10 =
		/// 0; going left from slot 0 gives -1 % 10, which is -1 in C# and is reset to 9.
		/// </summary>
		private void Rotate(bool b_right_)
		{
			int currentIndex_ = RWUtils.FindIndex(Cards, _focusedCard);
			if (currentIndex_ == -1)
			{
				RWDebug.LogError("Carousel3DGrid.Rotate: Card is not in the array!");
				return;
			}
			currentIndex_ += b_right_ ? 1 : -1;
			currentIndex_ %= Cards.Length;
			if (currentIndex_ < 0) currentIndex_ = Cards.Length - 1;

			IGameCard rotateTo_ = Cards[currentIndex_];

			FocusOn(rotateTo_);
		}

		[ContextMenu("Get Focused Position")]
		void GetFocusedPosition()
		{
			Rotate(true);
		}

		[ContextMenu("Rotate Right")]
		private void RotateRight()
		{
			Rotate(true);
		}

		[ContextMenu("Rotate Left")]
		private void RotateLeft()
		{
			Rotate(false);
		}

		[ContextMenu("Log Index Side")]
		private void LogIndexSide()
		{
			RWDebug.Log(GetCardSide(_cards[_focusOnIndex]));
		}

		/// <summary>
		/// Starts a new step: _currentY jumps to the old destination, and the destination moves 36
		/// degrees, up for Right and down otherwise. For example, 72 becomes 108 when turning
		/// right.
		/// </summary>
		private static void RotateImplement()
		{
			if (_instance == null)
			{
				Debug.LogError("Carousel3DGrid.RotateImplement: instance is null!");
				return;
			}
			_currentY = _instance._rotationYDestination;
			_instance._rotationYDestination += (_instance._rotationDirection == RotationDirection.Right ? 1 : -1) * _instance._snappingYRotationDelta;
		}

		/// <summary>
		/// Compares world x with the focus point: a smaller x is Left and a larger x is Right. Only
		/// a card at exactly the focus x reaches the last check, where the card in the holder
		/// nearest the focus is MIddleFront and any other card is MIddleBack.
		/// </summary>
		static CardSide GetCardSide(GameCard card_) 
		{
			if (RWUtils.IsNull(Instance, "1")) return CardSide.MIddleFront;
			if (RWUtils.IsNull(Instance._focusedPosition, "1")) return CardSide.MIddleFront;

			var closestCardToFocus_ = Instance.GetClosestCardToFocus();

			var cardPos_ = card_.GetTransform().position;
		   
			if (cardPos_.x < Instance._focusedPosition.x) return CardSide.Left;
			if (cardPos_.x > Instance._focusedPosition.x) return CardSide.Right;
			if (closestCardToFocus_ != card_)
			{
				//that means that the card is either further to the front than the frontest card, or further to the back than the backest card
				return CardSide.MIddleBack;
			}
			return CardSide.MIddleFront;
		}

		private void UpdateGrid(System.Action onFinish_ = null)
		{
			StartCoroutine(UpdateGridCoroutine(onFinish_));
		}

		/// <summary>
		/// Tweens each filled slot's card to CARD_POSITION over 0.3 s at unfocused scale. On the
		/// first pass outside the tutorial, each card first jumps to a fixed pose, hops up and
		/// right for 0.1 s, and then rotates to zero, so the cards arrive one after another. In the
		/// tutorial the first pass only zeroes each card's rotation.
		/// </summary>
		System.Collections.IEnumerator UpdateGridCoroutine(System.Action onFinish_)
		{
			foreach (GameCard iCard_ in _cards)
			{
				if (iCard_ == null) continue;

				if (!TutorialManager.InTutorialMode && _bFirstUpdateGrid)
				{
					iCard_.SetLayer("UI");
					if (RWUtils.IsMobile)
					{
						iCard_.transform.position = new Vector3(-9.7f, -5.13f, 41.96f);
					}
					else
					{
						iCard_.transform.position = new Vector3(-7.394275f, -5.384209f, 41.84199f);
					}
					
					iCard_.transform.localRotation = Quaternion.Euler(new Vector3(14.34074f, 194.8178f, 45.58137f));
					iCard_.transform.localScale = new Vector3(0.2756026f, 0.2756026f, 0.2756026f);

					if (SingleplayerGameManager.BDontShowNotifications)
					{
						iCard_.SetCardActive(true);
					}
					
					Vector3 upRight_ = iCard_.transform.localPosition + new Vector3(200f, 200f, -50f);
					float duration__ = 0.1f;
					RWUtils.CustomPlay(iCard_.MyTweenPosition, upRight_, duration__);
					yield return CoroutinesYieldsCollection.GetForDuration(duration__);
				}

				float duration_ = 0.3f;
				iCard_.TweenPositionCustomPlay(CARD_POSITION, duration_, () =>
				{
					// Once slot 9 holds a card, every finished tween re-sorts the panel depths of
					// all cards.
					if (Cards.Length > 9 && Cards[9] != null)
					{
						RefreshDepthForAll();
					}

					// onFinish_ fires only from the tween of the card in the last slot, so it does
					// not fire when that slot is empty.
					int lastCardIndex_ = _cards.Length - 1;
					if (RWUtils.IsIndexValid(_cards, lastCardIndex_) && iCard_ == _cards[lastCardIndex_])
					{
						onFinish_?.Invoke();
					}
				});
				
				if (TutorialManager.InTutorialMode && _bFirstUpdateGrid)
				{
					iCard_.ZeroRotation(false);
				}
				
				SetScale(iCard_, false);

				if (!TutorialManager.InTutorialMode && _bFirstUpdateGrid)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(0.05f);
					RWUtils.TweenRotationTo(iCard_.transform, Vector3.zero, duration_);
				}

				iCard_.SetLayer("EnlargedCard");
			}

			if (SingleplayerGameManager.BDontShowNotifications)
			{
				foreach (GameCard iCard_ in _cards)
				{
					if (iCard_ == null) continue;

					iCard_.SetCardActive(true);
				}
			}

			_bFirstUpdateGrid = false;
		}

		/// <summary>
		/// Lower z gives higher depth: z is scaled by -10, truncated to int, integer-divided by 10
		/// and offset by 100. For example, z = 5.37 gives -53 / 10 = -5, so depth 95, and z = -2
		/// gives 20 / 10 = 2, so depth 102.
		/// </summary>
		static void RefreshDepth(GameCard card_)
		{
			if (card_ == null) return;
			card_.Panel.depth = ((int)(card_.GetTransform().position.z * -10f)) / 10 + 100;
		}

		static void RefreshDepthForAll()
		{
			GameCard gCard_;
			foreach (IGameCard iCard_ in Cards)
			{
				gCard_ = (GameCard)iCard_;
				if (gCard_ != null)
				{
					RefreshDepth(gCard_);
				}
			}
		}

		/// <summary>
		/// Returns the card whose holder, among the first ten, lies nearest the focus point.
		/// Squaring the squared distance again keeps the same order. The search starts from slot 0
		/// with a 100000 threshold, so slot 0's card is returned when no holder beats it.
		/// </summary>
		GameCard GetClosestCardToFocus() 
		{
			if (_cards.Length == 0)
			{
				RWDebug.LogError("No cards in the carousel!");
				return null;
			}
			GameCard output_ = _cards[0];
			float smallest_ = 100000;

			for (int i = 0; i < 10; i++)
			{
				Transform transform_ = _cardHolders[i];
				float distance_ = (transform_.position - _focusedPosition).sqrMagnitude;
				distance_ *= distance_;
				if (distance_ < smallest_)
				{
					output_ = _cards[i];
					smallest_ = distance_;
				}
			}
			return output_;
		}

		/// <summary>
		/// A card counts as focused when its holder's squared distance to the focus point is below
		/// 1. A card not in _cards gets index -1, which fails the index check.
		/// </summary>
		bool GetIsCardFocused(GameCard card_)
		{
			if (RWUtils.IsNull(card_)) return false;
			if (RWUtils.IsNull(_cards)) return false;
			if (RWUtils.IsNull(_cardHolders)) return false; 
			int cardIndex_ = RWUtils.FindIndex(_cards, card_);
			if (!RWUtils.IsIndexValid(_cardHolders, cardIndex_)) return false;
			float distance_ = (_cardHolders[cardIndex_].position - _focusedPosition).sqrMagnitude;
			return distance_ < 1f;
		}

		private void OnDestroy()
		{
			RWUpateFuncitons.RWStopUpdating(this);
			Instance = null;
		}

		/// <summary>
		/// While turning, the pivot moves toward the destination at _speed and is clamped so it
		/// never overshoots: with 4 degrees left and 5 due, only 4 are applied. On arrival, another
		/// step starts if the focused holder is still away from the focus point; otherwise the turn
		/// ends and the card is enlarged.
		/// </summary>
		public void RWUpdate()
		{
			// Unity's overloaded null check catches a destroyed instance that is still registered.
			if (this == null) return;

			if (transform == null) return;
			
			if (Application.isPlaying && BInitiated)
			{
				if (_rotationDirection == RotationDirection.None) return;

				bool bRight_ = _rotationDirection == RotationDirection.Right;
				if ((bRight_ && _currentY < _rotationYDestination) || (!bRight_ && _currentY > _rotationYDestination))
				{
					float diff = Mathf.Abs(_currentY - _rotationYDestination);
					float deltaY = Mathf.Clamp((bRight_ ? 1 : -1) * (_speed * Time.deltaTime), -diff, diff);
					_rotatingPoint.Rotate(Vector3.up, deltaY);
					_currentY += deltaY;
				}
				else
				{
					if (_focusedCard != null)
					{
						bool bIsCardFocused = GetIsCardFocused((GameCard)_focusedCard);
						if (!bIsCardFocused)
						{
							RotateImplement();
						}
						else
						{
							if (RWDebug.IsDebug) RWDebug.Log("Reached destination!");
							SetScale((GameCard)_focusedCard, true);
							RefreshDepthForAll();
							_rotationDirection = RotationDirection.None;
							_bRotatingInProgress = false;
						}
					}
				}
			}
			else
			{
				// Outside play, or before initiation, the destination follows _currentY, so no
				// turn is pending when rotation is enabled.
				_rotationYDestination = _currentY;
			}

			// Holders are reset to identity rotation every frame, so the cards keep facing the
			// same way while the pivot turns beneath them.
			for (int i = 0; i < _cardHolders.Length; i++)
			{
				_cardHolders[i].rotation = Quaternion.identity;
			}
		}

		/// <summary>
		/// Sets the turn direction from the new focus's side; MIddleBack keeps the previous
		/// direction. RotateImplement then sets the first step target.
		/// </summary>
		private static void SetProperRotationDirection()
		{
			if (_instance == null)
			{
				Debug.LogError("Carousel3DGrid.SetProperRotationDirection: instance is null!");
				return;
			}
			switch (GetCardSide(((GameCard)_instance._focusedCard)))
			{
				case CardSide.Left:
					{
						_instance._rotationDirection = RotationDirection.Left;
						RWDebug.Log("Rotating left...");
					}
					break;
				case CardSide.Right:
					{
						_instance._rotationDirection = RotationDirection.Right;
						RWDebug.Log("Rotating right...");
					}
					break;
				case CardSide.MIddleFront:
					{
						_instance._rotationDirection = RotationDirection.None;
						RWDebug.Log("Card is already in the middle");
					}
					break;
				case CardSide.MIddleBack:
					{
						//It has no direction that's why we are still using the same direction as before
						RWDebug.Log("Keeping with the same direction.");
					}
					break;
			}
			RotateImplement();
		}

		[ContextMenu("Focus Now")]
		public void FocusNow()
		{
			if (_cards.Length <= _focusOnIndex)
			{
				RWDebug.LogError("Index not found!");
				return;
			}
			GameCard card_ = _cards[_focusOnIndex];
			if (card_ == null)
			{
				RWDebug.LogError("card_ is null!");
				return;
			}
			Carousel3DGrid.FocusOn(_cards[_focusOnIndex]);
			RWDebug.Log("Focusing on " + card_.name);
		}

		/// <summary>
		/// Spaces the holders evenly on a circle of _radius around the holder parent, in the xz
		/// plane. With 10 holders, holder i sits at i * 36 degrees, so holder 0 is at (+radius, 0,
		/// 0) from the centre.
		/// </summary>
		[ContextMenu("Set Cards Initial Positions")]
		private void SetCardsInitialPositions()
		{
			for (int i = 0; i < _cardHolders.Length; i++)
			{
				float circleSection_ = Mathf.PI * 2f / _cardHolders.Length * i;
				_cardHolders[i].position = new Vector3(Mathf.Cos(circleSection_) * _radius, 0, Mathf.Sin(circleSection_) * _radius) + _cardHoldersHolder.position;
			}
		}
		
		/// <summary>
		/// Counts down from 50 seconds (5 in automatic network debugging) on the local board,
		/// updating the label each second. It ends when the count reaches 0 or no redraws remain;
		/// in the second case it first shows 2 and then 1, a second each. It then calls
		/// DoneRedrawing and clears the server's timer flag.
		/// </summary>
		private static System.Collections.IEnumerator StartTimer()
		{
			if (Instance == null)
			{
				Debug.LogError("Carousel3DGrid.StartTimer(1): instance is null!");
				yield break;
			}
			IUserBoard board_ = OwnerTools.GetBoard(RWNetworkManager.GetMyPlayer());
			if (SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
			{
				board_.CurrentOtherTime = 5;
			}
			else
			{
				board_.CurrentOtherTime = 50;
			}
			Instance.SetTimeLeftDisplay(board_.CurrentOtherTime);
			GameServer.Instance.InOtherTimer = true;
			
			while (true)
			{
				yield return CoroutinesYieldsCollection.GetForDuration(1f);
				
				if (Instance == null)
				{
					Debug.LogError("Carousel3DGrid.StartTimer(2): instance is null!");
					yield break;
				}
				
				board_.CurrentOtherTime--;

				Instance.SetTimeLeftDisplay(board_.CurrentOtherTime);

				bool bCantRedraw_ = !GetCanRedraw();
				
				if (board_.CurrentOtherTime <= 0 || bCantRedraw_)
				{
					if (bCantRedraw_)
					{
						Instance.SetTimeLeftDisplay(2);
						yield return CoroutinesYieldsCollection.GetForDuration(1f);
						Instance.SetTimeLeftDisplay(1);
						yield return CoroutinesYieldsCollection.GetForDuration(1f);
					}
					
					DoneRedrawing();

					if (TutorialManager.InTutorialMode)
					{
						TutorialTip.HideMe();
					}

					GameServer.Instance.InOtherTimer = false;
					yield break;
				}
			}
		}

		/// <summary>
		/// Negative values show as 0. English appends an s, as in 'Confirm (12s)'; other languages
		/// show 'Confirm (12)' with their own text.
		/// </summary>
		private void SetTimeLeftDisplay(int seconds_)
		{
			if (RWUtils.IsNull(_textMesh_timer, "702")) return;
			if (seconds_ < 0)
			{
				seconds_ = 0;
			}
			string confirmButtonText_ = GetConfirmButtonText();
			if (UserProfile.CurrentLanguage == Language.EN)
			{
				RWUtils.RWSetText(_textMesh_timer, confirmButtonText_ + "(" + seconds_ + "s)");
				return;
			}
			RWUtils.RWSetText(_textMesh_timer, confirmButtonText_ + "(" + seconds_ + ")");
		}

		string GetConfirmButtonText()
		{
			string output_ = RWUIMultilanguageManager.GetString("Scenes", "Game", "Redraw", "ConfirmButton");

			// The fallback keeps a trailing space so the bracket that follows is spaced.
			output_ = (RWUtils.GetIsNullOrEmptyForMultilanguage(output_)) ? "Confirm " : output_;
			return output_;
		}

		/// <summary>
		/// Fills up to ten slots, face down with colliders off, from the local deck or the given
		/// list, focuses slot 8 and plays the entry animation. When the animation ends, the cards
		/// become clickable and face up, and BInitiated lets RWUpdate turn the pivot. The countdown
		/// starts at once, or after the redraw message during onboarding.
		/// </summary>
		public static void Initiate(List<IGameCard> overrideCardsToShow_ = null)
		{
			RWDebug.Log("Carousel3DGrid Initiate.");
			if (_instance == null)
			{
				RWDebug.LogError("Carousel3DGrid.Initiate: instance is null!");
				return;
			}
			RedrawsCounter = 0;
			Instance.IsOnScreen = true;

			var cardsToUse_ = (overrideCardsToShow_ == null)
				? OwnerTools.GetDeck(RWNetworkManager.GetMyPlayer()).Cards
				: overrideCardsToShow_;
			
			foreach (IGameCard iCard_ in cardsToUse_)
			{
				GameCard gCard_ = RWUtils.GetAsMB(iCard_);
				if (RWUtils.IsNull(gCard_)) continue;
				// Stops once slot 9 holds a card, so only the first ten usable cards are shown.
				if (Cards.Length > 9 && Cards[9] != null) break;
				gCard_.SetColliderEnabled(false);
				gCard_.ShowCardBack(true);
				Carousel3DGrid.AddCard(gCard_, false, null);
			}
			if (Cards.Length < 8)
			{
				RWDebug.LogError("Carousel3DGrid.Initiate: Not enough cards");
			}
			else
			{
				Instance._focusedCard = Cards[8];
			}

			// The entry sound depends on whether the first listed card starts in hand.
			IGameCard firstCard_ = cardsToUse_[0];

			if (GameCardFunctions.GetInHand(firstCard_))
			{
				SoundsManager.Play(Instance._fromHandToCarousel);
			}
			else
			{
				SoundsManager.Play(Instance._fromDeckToCarouselSound);
			}
			
			Instance.UpdateGrid(() =>
			{
				EscMenu.AllowOpening(); 
				SetScale((GameCard)Instance._focusedCard, true); 
				foreach (IGameCard iCard_ in Cards)
				{
					GameCard gCard_ = (GameCard)iCard_;
					gCard_.SetColliderEnabled(true);
					gCard_.ShowCardBack(false);
				}
				BInitiated = true;

				if (OnBoardingSPGameManager.IsOnboarding)
				{
					OnBoardingSPGameMessage.Show(OnBoardingSPGameMessage.Type.REDRAW, () =>
					{
						Instance.StartCoroutine(StartTimer());
					});
				}
			});
			RWUtils.CustomPlay(Instance._playerUITween, Vector3.zero, 0.3f);
			if (!OnBoardingSPGameManager.IsOnboarding)
			{
				Instance.StartCoroutine(StartTimer());    
			}
		}

		/// <summary>
		/// Unregisters from the enlarged-card camera before destroying the object; OnDestroy then
		/// clears Instance.
		/// </summary>
		public static void DestroyMe()
		{
			if (RWUtils.IsNull(Instance)) return;
			EnlargedCardCamera.RemoveGameObject(Instance.gameObject);
			Destroy(Instance.gameObject);
		}

		/// <summary>
		/// Places card_ in the first empty slot among the first ten and parents it to that slot's
		/// holder, then optionally reanimates the grid. Duplicates and a full carousel are logged
		/// and ignored. onFinish_ is passed on only when the grid is updated.
		/// </summary>
		public static void AddCard(IGameCard card_, bool bUpdateGrid_ = true, System.Action onFinish_ = null)
		{
			if (RWUtils.IsNull(Instance)) return;
			if (RWUtils.Contains(RWUtils.ToList(Cards), card_))
			{
				RWDebug.LogError("card_ ```" + card_.Name + "``` is already in the list!");
				return;
			}
			for (int i = 0; i < 10; i++)
			{
				if (Cards.Length > i && Cards[i] == null)
				{
					GameCard gmbCard_ = (GameCard)card_;
					gmbCard_.transform.SetParent(Instance._cardHolders[i]);
					
					Cards[i] = card_;
					card_.BInsideCarousel = true;

					if (bUpdateGrid_) 
					{
						Instance.UpdateGrid(onFinish_);
					}
					
					gmbCard_.SetState(GameCard.State.Normal);
					gmbCard_.SetCastShadows(false);
					gmbCard_.SetCardActive(true);
					return;
				}
			}
			RWDebug.LogError("No place was found for the card!");
		}

		/// <summary>
		/// Empties the card's slot, records the card as replaced and tweens it out of view over 1
		/// s. When the tween ends, the card is reparented to its current drop zone's grid, refitted
		/// and hidden.
		/// </summary>
		public static void RemoveCard(IGameCard card_)
		{
			if (RWUtils.IsNull(Instance)) return;
			if (!RWUtils.Contains(RWUtils.ToList(Cards), card_))
			{
				RWDebug.LogError("Carousel3DGrid.RemoveCard: card_ is not in the carousel!");
				return;
			}
			int index_ = RWUtils.FindIndex(RWUtils.ToList(Cards), card_);
			if (index_ == -1)
			{
				RWDebug.LogError("Carousel3DGrid.RemoveCard: index_ is -1");
				return;
			}
			Cards[index_] = null;
			card_.BInsideCarousel = false;

			// The slot is already cleared when this check returns, so a card recorded twice still
			// leaves the carousel.
			if (Instance._replacedCards.Contains(card_))
			{
				RWDebug.LogError("Carousel3DGrid.RemoveCard: card is already in the _replacedCards list!");
				return;
			}

			GameCard mbCard_ = (GameCard)card_;

			Instance._replacedCards.Add(card_);
			mbCard_.TweenPositionCustomPlay(Constants.OUT_OF_VIEW, 1f, () => 
			{
				mbCard_.transform.SetParent(((DropZone)card_.CurrentDropZone).GridTransform);
				mbCard_.FitScaleInsideDropZone(false);
				mbCard_.SetCardActive(false);
			}, null, true);
		}

		/// <summary>
		/// Skips the redraw phase and destroys the carousel. In single player outside the tutorial,
		/// the starting hand is drawn from player 1's deck. In multiplayer, the game manager draws
		/// it for the decks and then refreshes card permissions and effects. In the tutorial, only
		/// that refresh happens.
		/// </summary>
		public static void SkipCarousel()
		{
			BeforeGameBeginsBlackBackground.FadeOff();
			BInitiated = true;
			DestroyMe();
			RWNetworkManager.Ready();
			if (GameManager.BSinglePlayerMode)
			{
				if (TutorialManager.InTutorialMode)
				{
					GameCard.RefreshInteractionPermissions();
					GameCard.RefreshVisualEffects(true);
				}
				else
				{
					UserDeckFunctions.DrawCards(OwnerTools.GetDeck(UserObject.Owner.Player1), SingleplayerGameManager.GetCardsToStartWithInHand(true));
				}
			}
			else
			{
				GameManager gameManager_ = GameManager.GetRealGameInstance();
				int cardsToDraw_ = SingleplayerGameManager.GetCardsToStartWithInHand(true);
				GameManagerFunctions.DrawCardsFromDecks(gameManager_, cardsToDraw_, () =>
				{
					GameCard.RefreshInteractionPermissions();
					GameCard.RefreshVisualEffects(true);
				});
			}
		}
		
		
	}

}
