using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// One entry of the match history beside the board: a card that was played, with the card as
    /// it was then and what its ability did to other cards (its influences). Pieces of the current
    /// round are Visibles, the newest last; hovering a piece shows it enlarged with its
    /// influences.
    /// </summary>
    public class MatchHistoryPiece : MonoBehaviour
    {
        #region Influence
        /// <summary>
        /// One change a card's ability made: which card, how (the recorded change of the applied
        /// ability) and the card as it was before.
        /// </summary>
        public class Influence
        {
            /// <summary>
            /// A move of the influenced card between drop zones, shown as two icons and an arrow.
            /// </summary>
            public class DropZoneChange
            {
                public int fromDropZoneID;
                public int toDropZoneID;
                public Sprite fromSprite;
                public Sprite toSprite;
            }

            public AppliedAbility MyAppliedAbility;
            public AppliedAbility.ActiveChange MyChange;
            public Card.Params OnCardParamsBeforeInfluenced;
            public Card.Params ByCardParamsWhileInfluencing;
            public int OnCardUnqiueID = Constants.GAMECARD.NO_CARD;
            public int ByCardUniqueID = Constants.GAMECARD.NO_CARD;
            public bool BFlipped;
            public int PowerPointsAddition;
            public bool BOnCardIsMine;

            /// <summary>
            /// Set on the halves of a before/after pair: the params to show instead of
            /// OnCardParamsBeforeInfluenced.
            /// </summary>
            public Card.Params OverrideCardParam;
            public DropZoneChange MyDroZoneChange;

            public IGameCard ByCard => GameCard.GetByUniqueID(ByCardUniqueID, false);
            public IGameCard OnCard => GameCard.GetByUniqueID(OnCardUnqiueID, false);

            public Influence() { }

            public Influence(AppliedAbility appliedAbility_, AppliedAbility.ActiveChange change_)
            {
                MyAppliedAbility = appliedAbility_;
                MyChange = change_;
                Refresh();
            }

            /// <summary>
            /// Fills everything that follows from the applied ability and the change.
            /// </summary>
            private void Refresh()
            {
                if (MyAppliedAbility == null || MyChange == null)
                {
                    return;
                }

                ByCardUniqueID = MyAppliedAbility.ByCardUnqiueID;
                ByCardParamsWhileInfluencing = MyAppliedAbility.ByCardParamsWhenApplied;
                OnCardUnqiueID = MyChange.onCardUniqueID;

                IGameCard onCard_ = OnCard;
                OnCardParamsBeforeInfluenced = MyChange.fromParams != null
                    ? MyChange.fromParams
                    : RWUtils.Get(onCard_, string.Empty, x => x.GetCurrentParams());
                BOnCardIsMine = onCard_ != null && onCard_.IsMine();
                // The opponent's hidden cards stay face down unless the change was shown to both.
                BFlipped = onCard_ != null && !BOnCardIsMine && !MyChange.bShowToBothPlayerInMatchHistory &&
                    (onCard_.InHand() || onCard_.GetInDeck());

                PowerPointsAddition = MyChange.action == GameActions.Actions.AddPowerPointsToCard ? MyChange.GetDelta() : 0;

                MyDroZoneChange = null;
                if (MyChange.action == GameActions.Actions.SetDropZone)
                {
                    MyDroZoneChange = new DropZoneChange
                    {
                        fromDropZoneID = MyChange.from,
                        toDropZoneID = MyChange.to,
                    };
                }
            }

            public Influence GetCopy()
            {
                return new Influence
                {
                    MyAppliedAbility = MyAppliedAbility,
                    MyChange = MyChange,
                    OnCardParamsBeforeInfluenced = OnCardParamsBeforeInfluenced,
                    ByCardParamsWhileInfluencing = ByCardParamsWhileInfluencing,
                    OnCardUnqiueID = OnCardUnqiueID,
                    ByCardUniqueID = ByCardUniqueID,
                    BFlipped = BFlipped,
                    PowerPointsAddition = PowerPointsAddition,
                    BOnCardIsMine = BOnCardIsMine,
                    OverrideCardParam = OverrideCardParam,
                    MyDroZoneChange = MyDroZoneChange,
                };
            }

            public MatchHistoryPieceImage.InfluenceImage GetImage()
            {
                return new MatchHistoryPieceImage.InfluenceImage
                {
                    ChangeUniqueID = RWUtils.Get(MyChange, "1", x => x.uniqueID),
                    AppliedAbilityUniqueID = RWUtils.Get(MyAppliedAbility, "2", x => x.UniqueID),
                };
            }

            public void ApplyImage(MatchHistoryPieceImage.InfluenceImage image_)
            {
                if (RWUtils.IsNull(image_, "1"))
                {
                    return;
                }
                MyAppliedAbility = AppliedAbility.GetByUniqueID(image_.AppliedAbilityUniqueID);
                MyChange = MyAppliedAbility == null ? null :
                    MyAppliedAbility.ActiveChanges.Find(x => x.uniqueID == image_.ChangeUniqueID);
                Refresh();
            }
        }
        #endregion

        #region FieldsAndProps
        private static List<MatchHistoryPiece> _all = new List<MatchHistoryPiece>();
        private static List<MatchHistoryPiece> _visibles = new List<MatchHistoryPiece>();
        private static MatchHistoryPiece _currentHoveredByUser;

        /// <summary>
        /// The pieces shown now (the current round), oldest first.
        /// </summary>
        public static List<MatchHistoryPiece> Visibles => _visibles;

        public int ByCardUniqueID = Constants.GAMECARD.NO_CARD;
        public Card.Params CardParamsWhenInfluencing;
        public bool IsMine;
        public int MatchHistoryLinkID;
        public int BattleFormationOption;
        public List<Influence> Influences = new List<Influence>();
        #endregion

        #region Creation
        /// <summary>
        /// A new empty piece at the end of the history.
        /// </summary>
        public static MatchHistoryPiece CreateNew()
        {
            UIGrid grid_ = MatchHistoryPiecesPanel.GetGrid();
            GameObject prefab_ = StorageGame.Instance != null ? StorageGame.Instance.prefab_matchHistoryPiece : null;

            GameObject go_;
            if (prefab_ != null && grid_ != null)
            {
                go_ = NGUITools.AddChild(grid_.gameObject, prefab_);
            }
            else
            {
                go_ = new GameObject("MatchHistoryPiece");
                if (grid_ != null)
                {
                    go_.transform.SetParent(grid_.transform);
                }
            }

            MatchHistoryPiece piece_ = go_.GetComponent<MatchHistoryPiece>();
            if (piece_ == null)
            {
                piece_ = go_.AddComponent<MatchHistoryPiece>();
            }

            _all.Add(piece_);
            _visibles.Add(piece_);
            RepositionGrid();
            return piece_;
        }

        /// <summary>
        /// The piece of a card that was just played.
        /// </summary>
        public static MatchHistoryPiece Create(IGameCard card_)
        {
            if (RWUtils.IsNull(card_, "1"))
            {
                return null;
            }
            MatchHistoryPiece piece_ = CreateNew();
            piece_.ByCardUniqueID = card_.GetUniqueID();
            piece_.MatchHistoryLinkID = card_.MatchHistoryLinkID;
            piece_.UpdateInfo();
            return piece_;
        }

        /// <summary>
        /// The piece of this play of the card (same unique id and history link), null when there
        /// is none.
        /// </summary>
        public static MatchHistoryPiece GetPieceForCardIfExisting(IGameCard card_)
        {
            if (card_ == null)
            {
                return null;
            }
            int uniqueID_ = card_.GetUniqueID();
            return _all.Find(x => x != null && x.ByCardUniqueID == uniqueID_ && x.MatchHistoryLinkID == card_.MatchHistoryLinkID);
        }
        #endregion

        #region Info
        /// <summary>
        /// Takes the card as it stands and the changes its ability recorded for this play.
        /// </summary>
        public void UpdateInfo()
        {
            IGameCard card_ = GameCard.GetByUniqueID(ByCardUniqueID, false);
            if (card_ == null)
            {
                return;
            }

            CardParamsWhenInfluencing = card_.GetCurrentParams();
            IsMine = card_.IsMine();
            BattleFormationOption = card_.BattleFormationOptionNumber;

            Influences.Clear();
            foreach (AppliedAbility iApplied_ in AppliedAbility.AllAppliedAbilities)
            {
                if (iApplied_.ByCardUnqiueID != ByCardUniqueID)
                {
                    continue;
                }
                foreach (AppliedAbility.ActiveChange iChange_ in iApplied_.ActiveChanges)
                {
                    if (!iChange_.bAffectMatchHistory || iChange_.matchHistoryLinkID != MatchHistoryLinkID)
                    {
                        continue;
                    }
                    Influences.Add(new Influence(iApplied_, iChange_));
                }
            }

            gameObject.name = "MatchHistoryPiece " + card_.Name;
        }

        public void ApplyImage(MatchHistoryPieceImage image_)
        {
            if (RWUtils.IsNull(image_, "1"))
            {
                return;
            }
            ByCardUniqueID = image_.ByCardUniqueID;
            CardParamsWhenInfluencing = image_.CardParamsWhenInfluencing;
            IsMine = image_.IsMine;
            MatchHistoryLinkID = image_.MatchHistoryLinkID;
            BattleFormationOption = image_.BattleFormationOption;
            Influences = image_.Influences.ToInfluences();
        }

        public MatchHistoryPieceImage GetImage()
        {
            return new MatchHistoryPieceImage
            {
                ByCardUniqueID = ByCardUniqueID,
                CardParamsWhenInfluencing = CardParamsWhenInfluencing,
                IsMine = IsMine,
                MatchHistoryLinkID = MatchHistoryLinkID,
                BattleFormationOption = BattleFormationOption,
                Influences = Influences.ToImages(),
            };
        }

        public static List<MatchHistoryPieceImage> GetImages()
        {
            List<MatchHistoryPieceImage> images_ = new List<MatchHistoryPieceImage>();
            foreach (MatchHistoryPiece iPiece_ in _visibles)
            {
                if (iPiece_ != null)
                {
                    images_.Add(iPiece_.GetImage());
                }
            }
            return images_;
        }

        /// <summary>
        /// On mobile the enlarged view of a piece sits higher the further down the list it is.
        /// </summary>
        public float GetExtraYOffsetForMobile()
        {
            int index_ = _visibles.IndexOf(this);
            if (index_ < 0)
            {
                return 0f;
            }
            return (_visibles.Count - 1 - index_) * Constants.ENLARGED_CARD.MATCH_HISTORY.EXTERA_Y_STEP_FOR_MOBILE;
        }
        #endregion

        #region Hover
        private void OnHover(bool bOver_)
        {
            if (bOver_)
            {
                _currentHoveredByUser = this;
                EnlargedCard.Show(this);
                MatchHistoryInfluenceCard.Create(Influences);
            }
            else if (_currentHoveredByUser == this)
            {
                ClearCurrentHoveredByUser();
            }
        }

        /// <summary>
        /// Closes the enlarged view of the hovered piece and its influence cards.
        /// </summary>
        public static void ClearCurrentHoveredByUser()
        {
            if (_currentHoveredByUser == null)
            {
                return;
            }
            _currentHoveredByUser = null;
            MatchHistoryInfluenceCard.RemoveAll();
            MatchHistoryCardsPanel.Hide();
            if (EnlargedCard.CurrentHistoryPiece != null)
            {
                EnlargedCard.Hide();
            }
        }

        /// <summary>
        /// After a change of language the hovered piece is shown again in the new language.
        /// </summary>
        public static void RefreshToFitCurrentLanguage()
        {
            MatchHistoryInfluenceCard.RefreshCardsTextToFitCurrentLanguage();
            if (_currentHoveredByUser != null)
            {
                EnlargedCard.Show(_currentHoveredByUser);
            }
        }
        #endregion

        #region Resets
        /// <summary>
        /// A new round starts with an empty history beside the board; the pieces of earlier rounds
        /// stay for the match images.
        /// </summary>
        public static void ResetForNewRound()
        {
            ClearCurrentHoveredByUser();
            foreach (MatchHistoryPiece iPiece_ in _visibles)
            {
                if (iPiece_ != null)
                {
                    iPiece_.gameObject.SetActive(false);
                }
            }
            _visibles.Clear();
        }

        public static void DestroyAll()
        {
            ClearCurrentHoveredByUser();
            foreach (MatchHistoryPiece iPiece_ in _all)
            {
                if (iPiece_ != null)
                {
                    Destroy(iPiece_.gameObject);
                }
            }
            _all.Clear();
            _visibles.Clear();
        }

        public static void ResetStaticVariables()
        {
            _all = new List<MatchHistoryPiece>();
            _visibles = new List<MatchHistoryPiece>();
            _currentHoveredByUser = null;
        }

        private static void RepositionGrid()
        {
            UIGrid grid_ = MatchHistoryPiecesPanel.GetGrid();
            if (grid_ != null)
            {
                grid_.repositionNow = true;
            }
        }
        #endregion
    }
}
