/*
 * Shows one player's active hero card on the board and routes input on it to that card. Each
 * instance registers itself in a static map by owner on Awake. The first card added through
 * AddCard initiates it, setting the avatar sprite and running callbacks queued with
 * AddOnNextInitiated. At game start PlayMovingToSocketAnimations animates every registered hero
 * into its player's socket. After that, input handlers hover, click-play or drag the hero card,
 * and SetUsed and RefreshAvatarAppearance darken the avatar once its ability is spent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RW.Extentions;
using RW.MessagingStructs;
using UnityEngine;

namespace Game
{
	public class UserActiveHero : DropZone, IUserActiveHero
	{
		[SerializeField]
		private SpriteRenderer _spriteRenderer_avatar;
		[SerializeField]
		private MeshRenderer mesh_frame;
		[SerializeField]
		private GameObject _glowGameObject;
		[SerializeField]
		private GameObject _blackCover;
		[SerializeField]
		private GameObject _hoverViaNetworkGlowGameObject;

		/// <summary>
		/// Holds one entry per owner; a later hero with the same owner replaces the earlier one.
		/// </summary>
		private static Dictionary<Owner, UserActiveHero> _dictionary = new Dictionary<Owner, UserActiveHero>();
		private Coroutine _waitForLongPressCoroutineCache = null;
		private Action _onNextInitiated;
		/// <summary>
		/// Set by Initiate; after that AddCard no longer initiates and AddOnNextInitiated runs
		/// callbacks at once.
		/// </summary>
		private bool _bInitiated;
		private Animation _animation;

		public IGameCard HeroCard { get; set; }
		public bool BUsedAbility { get; set; }

		protected override void Awake()
		{
			base.Awake();
			_animation = GetComponent<Animation>();
			_dictionary[Player] = this;
		}

		protected override void Start()
		{
			base.Start();
			EnlargedCardCamera.AddGameObject(gameObject);
		}

		public void HoverViaNetwork(bool bHover_)
		{
			_hoverViaNetworkGlowGameObject.SetActiveSafe(bHover_);
		}

		public void AddOnNextInitiated(Action action_)
		{
			// Once initiated, a callback runs now (a null one is ignored) instead of being queued.
			if (_bInitiated)
			{
				if (action_ != null)
				{
					action_();
				}
				return;
			}
			_onNextInitiated += action_;
		}

		public override void AddCard(IGameCard card_, Boolean bSmooth_ = true, Boolean bIncludeZ_ = true, Boolean bUpdateGrid_ = true)
		{
			// Always adds without smoothing, whatever the caller passed for bSmooth_.
			base.AddCard(card_, false, true, true);
			if (!_bInitiated)
				Initiate(card_);
		}

		public static void PlayMovingToSocketAnimations(Action onFinish_)
		{
			if (!TutorialManager.InTutorialMode)
			{
				SoundsManager.PlayMovingToSocketAnimationSound();
			}
			foreach (UserActiveHero activeHero_ in _dictionary.Values)
			{
				if (activeHero_.IsValid("74 activeHero_"))
				{
					Action heroOnFinish_ = onFinish_;
					if (activeHero_.Player != Owner.Player2)
					{ heroOnFinish_ = null; } //Make sure Player-2's onFinish is called once.
					// Every hero, whichever player it belongs to, leaves the enlarged-card camera
					// when its own animation ends.
					heroOnFinish_ += () =>
					{EnlargedCardCamera.RemoveGameObject(activeHero_.gameObject);};
					if (activeHero_.isActiveAndEnabled)
					{
						activeHero_.StartCoroutine(activeHero_.PlayMovingToSocketAnimation(heroOnFinish_));
					}
				}
				else if (activeHero_.Player == Owner.Player2 && onFinish_ != null)
				{
					onFinish_();
				}
			}
		}

		private IEnumerator PlayMovingToSocketAnimation(Action onFinish_)
		{
			ActiveHeroSocket activeHeroSocket_ = ActiveHeroSocket.Get(Player);

			// Fallback that puts the hero straight onto its socket, or at a fixed side position
			// when there is no socket (y -4.5 for the local player, 4.5 for the opponent), then
			// finishes as the full animation would.
			Action safeRoutine_ = () =>
			{
				if (activeHeroSocket_.IsValid("110 activeHeroSocket_"))
				{
					transform.parent = activeHeroSocket_.transform.parent;
					transform.localPosition = Vector3.zero;
				}
				else
				{
					transform.position = new Vector3(6.952001f, this.GetIsMine() ? -4.5f : 4.5f);
				}
				gameObject.SetLayer("UI", true);
				if (onFinish_ != null)
				{
					onFinish_();
				}
			};

			if (_animation.IsNull("106 _animation"))
			{
				safeRoutine_();
				yield break;
			}

			AnimationState animationState_ = null;
			// If several states match, the last one whose name contains Self or Opponent wins;
			// which word is used depends on whether this hero is the local player's.
			string searchFor_ = this.GetIsMine() ? "Self" : "Opponent";
			foreach (AnimationState state in _animation)
			{
				if (state.name.Contains(searchFor_ ))
				{
					animationState_ = state;
				}
			}
			if (animationState_.IsNull("131 animationState_"))
			{
				safeRoutine_();
				yield break;
			}

			if (TutorialManager.InTutorialMode)
			{
				// In tutorial mode the clip jumps to its end, so the move is instant.
				animationState_.SnapToEnd();
			}

			_animation.clip = animationState_.clip;
			_animation.Play();

			float safeTimer_ = 0.0f;
			while (_animation.IsPlaying(animationState_.name))
			{
				// Caps the wait at about ten seconds of frame time, so a clip that keeps playing
				// cannot hang the coroutine.
				if (safeTimer_ > 10.0f)
				{
					RWDebug.LogError("115 safeTimer_ was used!");
					break;
				}
				safeTimer_ += Time.deltaTime;
				yield return null;
			}
			if (activeHeroSocket_.IsNull("125 activeHeroSocket_"))
			{
				safeRoutine_();
				yield break;
			}

			onFinish_ += () =>
			{
				gameObject.SetLayer("UI", true);
			};

			// The socket's screwing animation then calls onFinish_, which by now also moves the
			// hero to the UI layer.
			transform.parent = activeHeroSocket_.transform.parent;
			activeHeroSocket_.PlayScrewingAnimation(onFinish_);
		}

		public void Initiate(IGameCard card_)
		{
			if (card_.IsNull("130 card_"))
			{
				return;
			}
			HeroCard = card_;
			if (HeroCard.IsMB("135 HeroCard"))
			{
				_spriteRenderer_avatar.sprite = (HeroCard as GameCard).GetProperAvatarSprite();
			}
			// Cards with these two IDs start with their ability already marked used.
			if (card_.ID == 4 || card_.ID == 215)
			{
				BUsedAbility = true;
			}
			if (_onNextInitiated != null)
			{
				_onNextInitiated();
				_onNextInitiated = null;
			}
			_bInitiated = true;
		}

		private void OnDragOut(GameObject draggedObject_)
		{
			if (RWUtils.IsMobile)
			{
				if (!BCanBeHoveredInMobile)
					return;
				// On mobile, dragging out acts like releasing the press, which cancels a pending
				// long press.
				OnPress(false);
				return;
			}
			Hover(false);
		}

		/// <summary>
		/// On mobile, hover and drag are blocked while the local hand is enlarged.
		/// </summary>
		private bool BCanBeHoveredInMobile { get { return !RWNetworkManager.GetMyPlayer().GetHandMB().IsEnlargedForMobile; } }

		private void OnPress(bool isPressed)
		{
			if (RWUtils.IsDesktop)
				return;
			if (!BCanBeHoveredInMobile)
				return;
			// If the press is held for 0.1 seconds, the hover shows; an earlier release stops the
			// coroutine, and any release clears the hover.
			if (isPressed)
				_waitForLongPressCoroutineCache = StartCoroutine(WaitForLongPress());
			else
			{
				RWUtils.Stop(_waitForLongPressCoroutineCache, this);
				Hover(false);
			}
		}

		private IEnumerator WaitForLongPress()
		{
			yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
			Hover(true);
		}

		private void OnHover(Boolean isOver)
		{
			if (RWUtils.IsMobile)
				return;
			Hover(isOver);
		}

		private void Hover(Boolean isOver)
		{
			// Hover does nothing before the game begins or while a card is dragged; the socket is
			// skipped if the card's own Hover returns false.
			if (!GameManager.GetInterfaceInstance().BGameHasBegan)
			{
				return;
			}
			if (CardDragDropBase.CurrentlyDragged != null)
			{
				return;
			}
			if (HeroCard.IsValid("215 HeroCard"))
			{
				if (HeroCard.IsMB("217 HeroCard"))
				{
					if (!(HeroCard as GameCard).Hover(isOver))
					{
						return;
					}
				}
			}
			ActiveHeroSocket activeHeroSocket_ = ActiveHeroSocket.Get(Player);
			if (activeHeroSocket_.IsValid("226 activeHeroSocket_"))
			{
				activeHeroSocket_.SetHovered(isOver);
			}
		}

		public void OnClick()
		{
			if (!GameManager.IsValid)
			{
				return;
			}
			if (!GameManager.GetInterfaceInstance().BGameHasBegan)
			{
				return;
			}
			if (HeroCard.IsNull("227 HeroCard"))
			{
				return;
			}
			// On mobile a tap only collapses an enlarged hand and never plays the hero.
			if (RWUtils.IsMobile)
			{
				if (RWNetworkManager.GetMyPlayer().GetHandMB().IsEnlargedForMobile)
				{
					RWNetworkManager.GetMyPlayer().GetHandMB().EnlargeHandForMobile(false);
				}
				return;
			}
			if (BUsedAbility)
			{
				RWDebug.Log("ActiveHero.OnClick: Hero was already used!");
				return;
			}
			// On desktop, a click plays the hero card on both sides, but only if the card reports
			// it can be dragged.
			if (HeroCard.IsMB("242 HeroCard"))
			{
				GameCard gameCard = HeroCard as GameCard;
				if (!gameCard.GetCanBeDragged())
				{
					return;
				}
				PassButton.DisableForCardDragging(true);
				GameCardFunctions.PlayCardOnBothSides(HeroCard, false, -4);
			}
		}

		private void OnDragStart()
		{
			if (HeroCard.IsNull("246 HeroCard"))
			{
				return;
			}
			// Only the local player's hero can be dragged.
			if (!this.GetIsMine())
			{
				return;
			}
			if (BUsedAbility)
			{
				RWDebug.Log("ActiveHero.OnDragStart: Hero was already used!");
				return;
			}
			if (RWUtils.IsMobile)
			{
				if (!BCanBeHoveredInMobile)
				{
					return;
				}
			}
			if (HeroCard.IsMB("258 HeroCard"))
			{
				(HeroCard as GameCard).SimulateDrag(false);
			}
		}

		public void SetGlowActive(Boolean bActive_)
		{
			_glowGameObject.SetActiveSafe(bActive_);
		}

		public void SetUsed()
		{
			BUsedAbility = true;
			RefreshAvatarAppearance();
		}

		public void RefreshAvatarAppearance()
		{
			if (HeroCard.IsValid("277 HeroCard"))
			{
				// A permanent passive hero keeps its current cover, ID 4 is never covered, and any
				// other hero is covered exactly when BUsedAbility is set.
				if (HeroCard.MyAbility != null && HeroCard.MyAbility.IsPermanentPassive)
				{
					return;
				}
				if (HeroCard.ID == 4)
				{
					_blackCover.SetActive(false);
					return;
				}
				_blackCover.SetActive(BUsedAbility);
			}
		}
	}
}
