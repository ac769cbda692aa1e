/*
 * Keeps a player's hand, laid out by a UserHandGrid rather than the base grid. Cards is kept
 * sorted by UniqueID, and UpdateGrid writes each card's position in that list as its sibling index
 * before the custom grid lays them out. From Awake until OnDestroy the hand is registered for
 * RWUpdate, which sets the appearance and collider mode of each card that has settled in the hand.
 * On mobile, EnlargeHandForMobile scales and moves the hand relative to a position cached once the
 * game manager finishes its initial positions. For the opponent's hand, AddCard and RemoveCard
 * report the card count to OpponentHandCardsAmount.
 */
using UnityEngine;

using System.Linq;
using System;


namespace ZalteNia
{
    public class UserHand : DropZone, IUserHand, IRWUpdate
    {
        [SerializeField] UserHandGrid _customGrid; 
        Transform _customGridTransform;

        public bool IsEnlargedForMobile { get; private set; } = false;
        Vector3 _originalPositionForMobile;

        protected override void Awake()
        {
            base.Awake();

            // The hand holds at most 10 cards.
            _maxCardsLimit = 10;

            _customGridTransform = _customGrid.transform;

            // Matched by RWStopUpdating in OnDestroy.
            RWUpateFuncitons.RWStartUpdating(this);
        }
        void CacheOriginalHeightForMobile()
        {
            // Base position for EnlargeHandForMobile, captured after the game manager has set its
            // initial positions.
            _originalPositionForMobile = transform.localPosition;
        }
        protected override void Start()
        {
            base.Start();

            if(RWUtils.IsMobile)
            {
                GameManager gameManager = GameManager.GetRealGameInstance();
                gameManager.OnSetInitialPositionsFinished += CacheOriginalHeightForMobile;

            }

            // In spectate mode, the grid's rotation and height setup is skipped.
            if(GameManager.BSpectateMode){ return; }

            if(GameManager.BOnlineMode)
            {
                _customGrid.SetProperRotation();
            }

            _customGrid.SetProperHeigt();
        }
        public void EnlargeHandForMobile(bool bEnlarge_)
        {
            // A repeated call with the same value only logs, so the tweens and blocker toggles
            // never run twice.
            if(IsEnlargedForMobile == bEnlarge_)
            {
                RWDebug.LogWarning("UserHand.EnlargeHandForMobile was called twice with the same value ( " + bEnlarge_ + " )");
                return;
            }

            float tweenDuration = 0.2f;
            // An enlarged hand is scaled 2.3 times and shifted by a constant offset from the
            // cached position. Both tweens take 0.2 s.
            Vector3 targetSize = Vector3.one * (bEnlarge_ ? 2.3f : 1);
            Vector3 targetPosition = bEnlarge_ ? _originalPositionForMobile + Constants.HAND_POSITION_WHEN_ENLARGED_FOR_MOBILE : _originalPositionForMobile;
            RWUtils.TweenScaleTo(this.transform, targetSize, tweenDuration, null, null, false);
            RWUtils.TweenPositionTo(this.transform, targetPosition, tweenDuration, null, null, false);

            IsEnlargedForMobile = bEnlarge_;
         
            if (bEnlarge_)
            {
                // While the hand is enlarged, the Esc menu is blocked and the click blocker is on;
                // shrinking undoes both.
                EscMenuManager.PreventOpening();
                MobileHandClickBlocker.SetEnabled(true);
            }
            else
            {
                EscMenuManager.AllowOpening();

                // Each card that passes IsMB is told the enlarged hand has closed.
                Cards.ForEach(lCard_ =>
                {
                    if (lCard_.IsMB("93"))
                    {
                        GameCard currentCard = (GameCard)lCard_;
                        currentCard.OnEnlargedHandClosedForMobile();
                    }
                });
                MobileHandClickBlocker.SetEnabled(false);
            }
        }
        public override void RemoveCard(IGameCard card_, bool bUpdateGrid_)
        {
            base.RemoveCard(card_, bUpdateGrid_); 

            // Only the opponent's hand reports its count, which is read after the base has removed
            // the card.
            if (!this.IsMine())
            {
                OpponentHandCardsAmount.SetAmount(Cards.Count);
            }
              
        }
        void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);
        }
        public bool IsUpdating { get; set; }
        public void RWUpdate()
        {
            if (OpponentAI.InSimulatingModeOrOtherThread) { return; }

            if (RWUtils.GManagerMB != null && RWUtils.GManagerMB.BGameHasBegan && Cards.Count > 0)
            {
                foreach (GameCard iterCard in Cards)
                {
                    Transform lastTransform = iterCard.GetLastAssignedTransformParent();
                    // Only cards whose last assigned parent is this hand's grid and that are not
                    // tweening or animating are touched, so cards in motion keep their state.
                    if (lastTransform == GridTransform && !iterCard.BTweensInProgress && !iterCard.BAnimationInProgress)
                    {
                        if (this.IsMine())
                        {
                            if (RWUtils.IsMobile)
                            {
                                // With the hand enlarged and a card enlarged, that card gets the
                                // Normal collider and every other card gets MobileEnlargedHand.
                                if (IsEnlargedForMobile && EnlargedCard.CurrentCard != null)
                                {
                                    if (EnlargedCard.CurrentCard == iterCard) { iterCard.SetColliderMode(GameCard.ColliderMode.Normal); }
                                    else { iterCard.SetColliderMode(GameCard.ColliderMode.MobileEnlargedHand); }
                                }
                                else
                                {
                                    iterCard.SetProperAppearanceForHand();
                                    iterCard.SetColliderMode(GameCard.ColliderMode.Normal);
                                }
                            }
                            else if (RWUtils.IsDesktop) { iterCard.SetProperAppearanceForHand(); }
                            // A spectator seeing this player's hand also refreshes each card's
                            // peeked-out state.
                            if (GameManager.BSpectateMode) { iterCard.RefreshPeekedOutViaNetworkStatus(); }
                        }
                        else { iterCard.RefreshPeekedOutViaNetworkStatus(); }
                    }
                }
            }
        }

        public override void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true)
        {
            base.AddCard(card_, bSmooth_, bIncludeZ_, bUpdateGrid_);
            if (!this.IsMine())
            {
                OpponentHandCardsAmount.SetAmount(Cards.Count);
            }

            // Sorting after every add keeps the hand order independent of the order in which cards
            // arrive.
            Cards.Sort((x, y) => x.UniqueID.CompareTo(y.UniqueID));
        }

        public override void UpdateGrid(bool bSmooth_ = true, bool bIncludeZ_ = true)
        {
            if(_customGrid.IsNull("1")) { return; }


            // Sibling indices follow Cards order so the custom grid lays cards out sorted.
            // bSmooth_ and bIncludeZ_ are not used.
            for (int i = 0; i < Cards.Count; i++)
            {
                Cards[i].Cast<GameCard>("173A").SetSiblingIndex(i, "173B");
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
