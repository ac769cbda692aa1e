/*
 * Lays out a hand's cards from tables of preset transforms indexed by how many cards the hand
 * holds. _positions, _rotations and _scales each hold one Pair per card count, and each Pair lists
 * one vector per card slot. Editor context-menu actions capture the current children's transforms
 * into the entry for their count and copy all tables to every other UserHandGrid. At run time
 * UpdateGrid waits a frame, then springs, rotates and scales each child card toward its slot. It
 * snaps the cards instead when the game is not playing or BFoceSnap is set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

namespace Game
{
	public class UserHandGrid : UserObject // Start of UserHandGrid
    {
        /// <summary>
        /// The index is the card count; e.g. _positions[3].list holds the three local positions
        /// used when the grid has three children.
        /// </summary>
        [SerializeField]
        private List<Pair> _positions = new List<Pair>();
        public List<Pair> Positions { get { return _positions; } }


        [SerializeField]
        private List<Pair> _rotations = new List<Pair>();
        public List<Pair> Rotations { get { return _rotations; } }

        [SerializeField]
        private List<Pair> _scales = new List<Pair>();
        public List<Pair> Scales { get { return _scales; } }

        /// <summary>
        /// Each card's latest spring target, written only on the animated path.
        /// </summary>
        public Dictionary<Card, Vector3> LastCardsPositions = new Dictionary<Card, Vector3>();
        public bool BFoceSnap { get; set; }

        /// <summary>
        /// Cards whose spring toward their slot hasn't finished; each is removed in its finish
        /// callback.
        /// </summary>
        private List<GameCard> _springingCards = new List<GameCard>();
        public List<GameCard> SpringingCards { get { return _springingCards; } }

        public void CopyTransforms(UserHandGrid grid_)
        {
            grid_.Positions.Clear();
            foreach(Pair pair in _positions)
            {
                int index_ = _positions.IndexOf(pair);
                // Each Pair is copied into a fresh Pair, so the target grid doesn't share lists
                // with this one.
                Pair copyPair_ = new Pair();
                pair.MakeCopy(copyPair_);
                grid_.Positions.SetElement(index_, copyPair_);
            }

            grid_.Rotations.Clear();
            foreach(Pair pair in _rotations)
            {
                int index_ = _rotations.IndexOf(pair);
                Pair copyPair_ = new Pair();
                pair.MakeCopy(copyPair_);
                grid_.Rotations.SetElement(index_, copyPair_);
            }

            grid_.Scales.Clear();
            foreach(Pair pair in _scales)
            {
                int index_ = _scales.IndexOf(pair);
                Pair copyPair_ = new Pair();
                pair.MakeCopy(copyPair_);
                grid_.Scales.SetElement(index_, copyPair_);
            }
        }

        [ContextMenu("SetTransformsForCurrentCardsAmount")]
        private void SetTransformsForCurrentCardsAmount()  
        {
            // Captures the layout for exactly this many children; where the table has no entry at
            // this count, SetElement is asked to place a new Pair there.
            int cardsAmount_ = transform.childCount;

            if (_positions.Count <= cardsAmount_)
            { 
                _positions.SetElement(cardsAmount_, new Pair());
            }
            if (_rotations.Count <= cardsAmount_)
            { 
                _rotations.SetElement(cardsAmount_, new Pair());
            }
            if (_scales.Count <= cardsAmount_)
            { 
                _scales.SetElement(cardsAmount_, new Pair());
            }

            for(int cardPositionID_ = 0; cardPositionID_ < cardsAmount_; cardPositionID_++)
            {
                // Slot i takes child i's local position, Euler rotation and local scale.
                _positions[cardsAmount_].list.SetElement(cardPositionID_, transform.GetChild(cardPositionID_).localPosition);
                _rotations[cardsAmount_].list.SetElement(cardPositionID_, transform.GetChild(cardPositionID_).localRotation.eulerAngles);
                _scales[cardsAmount_].list.SetElement(cardPositionID_, transform.GetChild(cardPositionID_).localScale);
            }

            // Each capture is pushed to all other hand grids in the scene.
            CopyToOpponent();
        }

        [ContextMenu("CopyToOpponent")]
        private void CopyToOpponent()
        {
            UserHandGrid[] allUserHandGrids_ = GameObject.FindObjectsOfType<UserHandGrid>();
            foreach(UserHandGrid grid_ in allUserHandGrids_) 
            {
                if(grid_ != this) { CopyTransforms(grid_); }
            }
        }

        public void Rotate()
        {
            transform.Rotate(new Vector3(0.0f, 0.0f, 180.0f));
        }

        public void SetProperHeigt()
        {
            // The local player's hand sits at z = -45, the opponent's at 0.
            transform.localPosition = new Vector3(0.0f, 0.0f, this.GetIsMine() ? -45 : 0);
        }

        public void UpdateGrid()
        {
            StartCoroutine(UpdateGridCoroutine());
        }

        private IEnumerator UpdateGridCoroutine()
        {
            // The layout is read one frame after the request.
            yield return null;
            LoadProperTransforms();
        }

        [ContextMenu("LoadProperTransforms")]
        private void LoadProperTransforms()
        {
            int cardsAmount_ = transform.childCount;
            // No table entry for this many cards means nothing moves; e.g. with Count 11 (entries
            // 0 to 10), a grid with 11 children is left as it is.
            if(_positions.Count <= cardsAmount_)
            {
                return;
            }

            List<Vector3> pos_ = _positions[cardsAmount_].list;
            List<Vector3> rot_ = _rotations[cardsAmount_].list;
            List<Vector3> scales_ = _scales[cardsAmount_].list;

            // Loops over the slots stored for this count; child i takes slot i.
            for(int i_ = 0; i_ < pos_.Count; i_++)
            {
                GameCard card_ = transform.GetChild(i_).GetComponent<GameCard>();
                if(card_.IsNull("207")) { continue; }
                card_.SetLayer("UI");

                // Each later card is shifted by i times the per-card Y and Z offsets, e.g. the
                // third card (i = 2) by twice each.
                Vector3 safetyZPosShift_ = new Vector3(0.0f, i_ * Constants.CARD_IN_HAND_Y_OFFSET_BETWEEN_CARDS, i_ * Constants.CARD_IN_HAND_Z_OFFSET_BETWEEN_CARDS);
                // Sets the slot's Z scale equal to its X scale; this writes back into the stored
                // table.
                scales_[i_] = new Vector3(scales_[i_].x, scales_[i_].y, scales_[i_].x);

                if(Application.isPlaying && !BFoceSnap)
                {
                    float duration_ = 0.0f;
                    // duration_ is 10 before the game begins, 7 for a card returning to hand, and
                    // 5 in every other case, deck-to-hand and middle-to-hand included.
                    if (!GameManager.GetRealGameInstance().BGameHasBegan)
                    {
                        duration_ = 10.0f;
                    }
                    else if (card_.BReturningToHandInProgress)
                    {
                        duration_ = 7.0f;
                    }
                    else if(card_.BDeckToHandInProgress)
                    {
                        duration_ = 5.0f;
                    }
                    else if (card_.BMiddleToHandInProgress)
                    {
                        duration_ = 5.0f;
                    }
                    else
                    {
                        duration_ = 5.0f;
                    }

                    Vector3 endPosition_ = pos_[i_] + safetyZPosShift_;
                    LastCardsPositions[card_] = endPosition_;
                    SpringPosition sp_ = SpringPosition.Begin(card_.gameObject, endPosition_, duration_);
                    if(!_springingCards.Contains(card_)) { _springingCards.Add(card_); }
                    // When the spring finishes, the card leaves _springingCards, its returning
                    // flag and network hover are cleared, the local player's card stops showing
                    // its back unless it is the enlarged card, and OnHandGridUpdateFinish runs.
                    RWUtils.CallOnNextOnFinish(sp_, () =>
                        {
                            _springingCards.Remove(card_);

                            card_.BReturningToHandInProgress = false;
                            card_.HoverViaNetwork(false);

                            if(card_.GetIsMine() && EnlargedCard.CurrentCard != card_)
                            {
                                card_.ShowCardBack(false);
                            }

                            if(card_.OnHandGridUpdateFinish != null) { card_.OnHandGridUpdateFinish(); }
                        }, -1.0f, "NOTHING"
                    );

                    card_.MyCustomTweenRotation = CustomTweenRotation.Begin(card_.GetTransform(), Quaternion.Euler(rot_[i_]), duration_);

                    card_.Scale(scales_[i_].x, Constants.CARD_IN_HAND_SCALE);
                }
                else
                {
                    // The snap path sets the transform directly; in play mode the opponent's cards
                    // also turn 180° about Z, which the animated path doesn't do.
                    card_.GetTransform().localPosition = pos_[i_] + safetyZPosShift_;
                    card_.GetTransform().localRotation = Quaternion.Euler(rot_[i_]);
                    card_.GetTransform().localScale = scales_[i_];

                    if(Application.isPlaying && !card_.GetIsMine())
                    {
                        card_.GetTransform().Rotate(Vector3.forward, 180.0f);
                    }
                }

                // z axis depth sorting
                {
                    // Sorting order and panel depth both start at 10 and rise with slot index, so
                    // later cards draw above earlier ones.
                    int sortingOrder_ = 10 + i_;
                    card_.SetSortingOrderAndLayer(sortingOrder_: sortingOrder_, sortingLayer_: "Default");
                    card_.Panel.depth = sortingOrder_;
                }
            }
        }
    } // End of UserHandGrid
} // End of namespace
