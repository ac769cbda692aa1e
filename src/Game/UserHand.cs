/*
 * Holds a player's hand of at most ten cards, laid out by a dedicated UserHandGrid instead of the
 * base drop-zone grid. It registers for per-frame updates in Awake and unregisters in OnDestroy.
 * Each update refreshes the appearance of settled cards for the local player on desktop, or their
 * peek status for the opponent. On mobile the hand can be enlarged by tweening its scale and
 * height, and its resting height is cached once the game has placed its zones.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Timers;
using DG.Tweening;
using System;
using GameSparks.Core;
using System.Runtime.CompilerServices;
using System.Linq;
using RW.MessageGames;
using RW.MessagingStructs;
using RW.Extentions;
#pragma warning disable 0169

namespace Game
{
	public class UserHand : DropZone, IUserHand, IRWUpdate
	{
		[UnityEngine.SerializeField]
		private UserHandGrid _customGrid = null;
		private Transform _customGridTransform = null;
		public Boolean IsEnlargedForMobile { get; private set; }

		protected override void Awake()
		{
			base.Awake();
			_maxCardsLimit = 10;
			_customGridTransform = _customGrid.transform;
			RWUpateFuncitons.RWStartUpdating(this);
		}

		private Single _originalHeightForMobile = 0;
		private void CacheOriginalHeightForMobile()
		{
			_originalHeightForMobile = transform.localPosition.y;
		}

		protected override void Start()
		{
			base.Start();
			if (RWUtils.IsMobile)
			{
				GameManager gInstance = GameManager.GetRealGameInstance();
				// The resting height is read only after the initial positions are set, because
				// EnlargeHandForMobile returns the hand to it.
				gInstance.OnSetInitialPositionsFinished += CacheOriginalHeightForMobile;
			}
			if (GameManager.BOnlineMode && !this.GetIsMine())
			{
				HandGrid.Rotate();
			}
			HandGrid.SetProperHeigt();
		}

		public void EnlargeHandForMobile(Boolean bEnlarge_)
		{
			if (IsEnlargedForMobile == bEnlarge_)
			{
				RWDebug.LogWarning("UserHand.EnlargeHandForMobile was called twice with the same value ( " + bEnlarge_ + " )");
				return;
			}
			Single num = 0.2f;
			// Enlarging tweens the scale to 2.3 and raises the hand by 100 over 0.2 seconds;
			// shrinking returns it to scale 1 and the cached height.
			Vector3 b = Vector3.one * ((!bEnlarge_) ? 1f : 2.3f);
			Vector3 b2 = Vector3.up * ((!bEnlarge_) ? _originalHeightForMobile : (_originalHeightForMobile + 100f));
			transform.TweenScaleTo(b, num, null, null, false);
			transform.TweenPositionTo(b2, num, null, null, false);
			IsEnlargedForMobile = bEnlarge_;
			if (bEnlarge_)
			{
				EscMenu.PreventOpening();
				MobileHandClickBlocker.SetEnabled(true);
			}
			else
			{
				EscMenu.AllowOpening();
				Cards.ForEach(delegate (IGameCard lCard_)
				{
					if (lCard_.IsValid("91"))
					{
						if (lCard_.IsMB("93"))
						{
							(lCard_ as GameCard).OnEnlargedHandClosedForMobile();
						}
					}
				});
				MobileHandClickBlocker.SetEnabled(false);
			}
		}

		public override void RemoveCard(IGameCard card_, Boolean bUpdateGrid_)
		{
			base.RemoveCard(card_, bUpdateGrid_);
			if (!this.GetIsMine())
			{
				// The opponent's visible card count follows every add and remove.
				OpponentHandCardsAmount.SetAmount(Cards.Count);
			}
		}

		private void OnDestroy()
		{
			RWUpateFuncitons.RWStopUpdating(this);
		}

		public Boolean IsUpdating { get; set; }
		public void RWUpdate()
		{
			if (GameManager.GetRealGameInstance() != null && GameManager.GetRealGameInstance().BGameHasBegan )
			{
				if (Cards.Count > 0)
				{
					foreach (GameCard gameCard in Cards)
					{
						// Only cards resting in the hand grid and not tweening or animating are
						// refreshed, so cards in motion keep their appearance.
						if (gameCard.GetLastAssignedTransformParent() == GridTransform)
						{
							if (!gameCard.BTweensInProgress
							    && !gameCard.BAnimationInProgress)
							{
								if (this.GetIsMine())
								{
									if (RWUtils.IsDesktop)
									{
										gameCard.SetProperAppearanceForHand();
									}
								}
								else
								{
									gameCard.RefreshPeekedOutViaNetworkStatus();
								}
							}
						}
					}
				}
			}
		}

		public override void AddCard(IGameCard card_, Boolean bSmooth_ = true, Boolean bIncludeZ_ = true, Boolean bUpdateGrid_ = true)
		{
			base.AddCard(card_, bSmooth_, bIncludeZ_, bUpdateGrid_);
			if (!this.GetIsMine())
			{
				OpponentHandCardsAmount.SetAmount(Cards.Count);
			}
		}

		public override void UpdateGrid(Boolean bSmooth_ = true, Boolean bIncludeZ_ = true)
		{
			// The smooth and Z arguments are ignored; layout is left entirely to the custom grid.
			if (_customGrid.IsNull("1"))
			{
				return;
			}
			_customGrid.UpdateGrid();
		}

		public override Transform GridTransform
		{
			get
			{
				return _customGridTransform;
			}
		}

		public UserHandGrid HandGrid
		{
			get
			{
				return _customGrid;
			}
		}
	}
}
