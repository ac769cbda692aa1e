using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {
    /// <summary>
    /// Holds one zone's cards and keeps its grid layout in step with them. Each zone is registered
    /// under its ID so it can be looked up by number.
    /// </summary>
    public class DropZone : UserSceneObject, IDropZone {
        private const int NO_ID = -1;

        /// <summary>
        /// Destination ids that stand for a place rather than for a zone of the table. NO_DROP_ZONE
        /// is the card's own lane; BIsInDeck is where a new card starts (the deck, or the hero zone
        /// for a hero); BIsMidSpell is no zone at all, for a card an ability holds in the middle.
        /// All are -1 or lower, so a stored id of -1 or lower never names a zone.
        /// </summary>
        public const int NO_DROP_ZONE = -1;

        /// <summary>
        /// FITTING is the card's own lane, like NO_DROP_ZONE. GRAVEYARD_FIXED and BEAUTIFY_FIXED
        /// mark destinations that GameActions never redirects when they are full.
        /// </summary>
        public const int FITTING = NO_DROP_ZONE;
        public const int GRAVEYARD_FIXED = -7;
        public const int BEAUTIFY_FIXED = -8;
        public static readonly PlaceID BIsMidSpell = new PlaceID(-2);
        public static readonly PlaceID BIsInDeck = new PlaceID(-3);

        public class PlaceID {
            public PlaceID(int id_) { ID = id_; }
            public int ID { get; private set; }
        }
        [SerializeField] private UIGrid _grid;
        [SerializeField] private Transform _gridTransform;

        private List<IGameCard> _cards = new List<IGameCard>();

        protected int _maxCardsLimit = NO_ID;
        private int _id = NO_ID;

        public List<IGameCard> Cards { get => _cards; set => _cards = value; }

        public int MaxCardsLimit { get => _maxCardsLimit; set => _maxCardsLimit = value; }
        public virtual Transform GridTransform => _gridTransform;
        public UIGrid Grid => _grid;
        public int ID { get => _id; set => _id = value; }

        protected override void Awake() {
            base.Awake();
            // IDs are assigned in Awake so they exist before Start uses ID as the key in the
            // shared zone table.
            DropZoneFunctions.AssignIDs(this);
        }

        protected virtual void Start() {
            // The indexer overwrites, so a second zone with the same ID replaces the first in the
            // table.
            GameManager.GetInterfaceInstance().AllDropZonesInGame[ID] = this;
        }

        public virtual void UpdateGrid(bool bSmooth_ = true, bool bIncludeZ_ = true) {
            // Graveyard, deck and active-hero zones skip centering and let the grid reposition
            // itself. Before the game has begun, those moves are never animated.
            if (!DropZoneFunctions.IsGraveyard(this) && !DropZoneFunctions.IsDeck(this) && !DropZoneFunctions.IsActiveHero(this)) {
                RWUtils.Center(_grid, bSmooth_, bIncludeZ_, bSmooth_, null);
            }
            else {
                Grid.animateSmoothly = GameManager.GetInterfaceInstance() != null && !GameManager.GetInterfaceInstance().BGameHasBegan ? false : bSmooth_;
                Grid.BIncludeZ = bIncludeZ_;
                // A non-smooth update snaps the cards into place at once. repositionNow is still
                // set in both cases.
                if (!bSmooth_) {
                    Grid.Reposition();
                }
                Grid.repositionNow = true;
            }
        }

        public virtual void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true) {
            // Duplicates are logged and ignored, so a card is never held twice by one zone.
            if (_cards.Contains(card_)) {
                RWDebug.LogError("DropZone.AddCard: card_ Name " + card_.Name + " UniqueID " + card_.GetUniqueID() + " is already exist in this DropZone! Type: " + GetType() + " Owner: " + Player);
                return;
            }
            _cards.Add(card_);
            // The card is always added to the list, but the layout only changes when IsMB holds
            // for it.
            if (card_.IsMB()) {
                if (bUpdateGrid_) {
                    UpdateGrid(bSmooth_, bIncludeZ_);
                }
            }
        }

        public virtual void RemoveCard(IGameCard card_, bool bUpdateGrid_) {
            // Removing a card this zone doesn't hold only logs and changes nothing.
            if (!_cards.Contains(card_)) {
                RWDebug.LogError("DropZone.RemoveCard: card_  Name " + card_.Name + " UniqueID " + card_.GetUniqueID() + " dosen't exist in this DropZone! Type: " + GetType() + " Owner: " + Player);
                return;
            }
            _cards.Remove(card_);
            if (card_.IsMB()) {
                ((GameCard)card_).OnRemovedFromDropZone(this);
                if (bUpdateGrid_) {
                    // Removal always re-lays out smoothly with Z, whatever the caller passed to
                    // AddCard.
                    UpdateGrid(true, true);
                }
            }
        }

        /// <summary>
        /// An unknown ID returns null instead of throwing. The log can be muted for lookups that
        /// are expected to miss.
        /// </summary>
        public static IDropZone GetByID(int id_, bool bLogIfError_ = true) {
            if (!GameManager.Me.AllDropZonesInGame.ContainsKey(id_)) {
                if (bLogIfError_) {
                    RWDebug.LogError("DropZone.GetByID: " + id_ + " is not in the dictionary!");
                }
                return null;
            }
            return GameManager.Me.AllDropZonesInGame[id_];
        }

        public static DropZone GetByIDMB(int id_, bool bLogIfError_ = true) {
            if (!GameManager.MeMB.AllDropZonesInGame.ContainsKey(id_)) {
                if (bLogIfError_) {
                    RWDebug.LogError("DropZone.GetByIDMB: " + id_ + " is not in the dictionary!");
                }
                return null;
            }
            // The as-cast gives null when the registered zone isn't a DropZone, and the IsNull
            // check then returns null.
            DropZone result = GameManager.MeMB.AllDropZonesInGame[id_] as DropZone;
            if (result.IsNull("id " + id_)) {
                return null;
            }
            return result;
        }

        public Vector3 GetWorldPositiaon() {
            return transform.position;
        }
    }
}
