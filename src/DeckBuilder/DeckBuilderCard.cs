using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// A card shown in the deck builder: one of the scene cards of the available cards page (made by
    /// CreateMB and filled by AvailableCardsSection with a data card's params), and the base of the
    /// deck rows (ChosenCard). Clicking a page card adds it to the deck being built, or enlarges it
    /// for its details and for crafting. The data cards behind the pages are made by CreateNotMB.
    /// </summary>
    public class DeckBuilderCard : Card, IDeckBuilderCard, IRWAutoTester
    {
        #region Types

        /// <summary>
        /// How a card looks in the crafting and card backs pages.
        /// </summary>
        public enum CardMode
        {
            None,
            Normal,
            Craftable,
            Uncraftable,
        }

        /// <summary>
        /// The data card of one card of the collection (or of one card back), kept for the whole
        /// deck builder session.
        /// </summary>
        class NotMB : IDeckBuilderCard
        {
            readonly Card.Params _params;

            public NotMB(int id_)
            {
                // A card back's carrier card may be missing from the collection: it keeps its ID and
                // an empty name, so the search can still read it.
                _params = Card.Params.GetCopyByID(id_, true) ?? new Card.Params { id = id_, name = string.Empty };
            }

            public int ID { get { return _params.id; } }
            public string Name { get { return _params.name; } }
            public int PowerPoints { get { return _params.powerPoints; } }
            public Card.Race MyRace { get { return _params.race; } }
            public Card.Rarity MyRarity { get { return _params.rarity; } }
            public Card.Affiliation MyAffiliation { get { return _params.affiliation; } }
            public Card.Params DefaultParams { get { return _params; } }
            public int ChosenCounter { get; set; }
            public CardBack.Type MyCardBackType { get; set; }
            public CardsSection CurrentSection { get; set; }
            public bool IsMB { get { return false; } }
            /// <summary>
            /// The page card that shows this card at the moment, if any.
            /// </summary>
            public DeckBuilderCard MeAsMB { get { return RWUtils.FindWithID(DeckBuilderManager.MBCards, ID); } }

            public int GetSortPosition()
            {
                return ComputeSortPosition(MyRarity, PowerPoints, ID);
            }

            public override string ToString()
            {
                return "DeckBuilderCard.NotMB[" + ID + " " + Name + "]";
            }
        }

        #endregion


        #region Static

        const float ENLARGE_DURATION = 0.25f;
        const float ENLARGED_SCALE = 2f;
        static readonly Vector3 ENLARGED_POSITION = new Vector3(0f, 1f, -5f);

        static DeckBuilderCard _clone;

        /// <summary>
        /// The page card shown enlarged with its details, if any.
        /// </summary>
        public static DeckBuilderCard CurrentlyEnlargedCard { get; private set; }

        public static bool IsEnlargeAnimationInProgress { get; private set; }

        /// <summary>
        /// A data card for a card of the collection. It joins DeckBuilderManager.AllCards.
        /// </summary>
        public static IDeckBuilderCard CreateNotMB(int id_)
        {
            IDeckBuilderCard card_ = new NotMB(id_);
            DeckBuilderManager.AllCards.Add(card_);
            return card_;
        }

        /// <summary>
        /// A scene card of the available cards page, made from the deck builder card prefab and
        /// parked out of view until a page fills it. It joins DeckBuilderManager.MBCards.
        /// </summary>
        public static DeckBuilderCard CreateMB()
        {
            GameObject prefab_ = StorageDeckBuilder.Instance != null ? StorageDeckBuilder.Instance.prefab_deckBuilderCard : null;
            if (RWUtils.IsNull(prefab_, "2 prefab_deckBuilderCard"))
            {
                return null;
            }

            GameObject object_ = RWUtils.Spawn(prefab_, DeckBuilderManager.GetTransform());
            DeckBuilderCard card_ = RWUtils.GetComponentSafe<DeckBuilderCard>(object_, "3");
            if (card_ == null)
            {
                return null;
            }

            card_.transform.position = Constants.OUT_OF_VIEW;
            card_.SetCardActive(false);
            DeckBuilderManager.MBCards.Add(card_);
            return card_;
        }

        /// <summary>
        /// Orders deck cards by power (highest first), then by rarity (rarest first), then by id.
        /// </summary>
        public static int CompareCardByPowerAndRarity(IDeckBuilderCard a_, IDeckBuilderCard b_)
        {
            if (a_ == null && b_ == null) return 0;
            if (a_ == null) return 1;
            if (b_ == null) return -1;

            int result_ = b_.PowerPoints.CompareTo(a_.PowerPoints);
            if (result_ != 0) return result_;

            result_ = ((int)a_.MyRarity).CompareTo((int)b_.MyRarity);
            if (result_ != 0) return result_;

            return a_.ID.CompareTo(b_.ID);
        }

        /// <summary>
        /// Rarer cards first, then stronger ones, then lower ids.
        /// </summary>
        static int ComputeSortPosition(Card.Rarity rarity_, int powerPoints_, int id_)
        {
            return (10 - (int)rarity_) * 100000 + Mathf.Clamp(powerPoints_, 0, 99) * 1000 + (999 - Mathf.Abs(id_) % 1000);
        }

        /// <summary>
        /// Shrinks the enlarged card back into its page and hides its panels.
        /// </summary>
        public static void ClearEnlargedCard()
        {
            DeckBuilderCard card_ = CurrentlyEnlargedCard;
            if (card_ == null)
            {
                return;
            }

            CurrentlyEnlargedCard = null;
            EnlargedCardDetails.Hide();
            EnlargedCardCraftingPanel.Hide();

            card_.RestoreFromEnlarged();
        }

        /// <summary>
        /// Removes the copy of a card that follows the pointer while it is dragged.
        /// </summary>
        public static void RemoveClone()
        {
            if (_clone != null)
            {
                Destroy(_clone.gameObject);
                _clone = null;
            }
        }

        #endregion


        #region Properties

        [SerializeField] TMPro.TextMeshPro _textMesh_amountLeft = null;
        [SerializeField] GameObject _newCardEffect = null;
        [SerializeField] GameObject _lockingBelt = null;

        Transform _parentBeforeEnlarge;
        Vector3 _localPositionBeforeEnlarge;
        Vector3 _localScaleBeforeEnlarge = Vector3.one;

        public int ChosenCounter { get; set; }

        public CardsSection CurrentSection { get; set; }

        public bool IsMB { get { return true; } }

        public DeckBuilderCard MeAsMB { get { return this; } }

        /// <summary>
        /// The look of the card in the crafting and card backs pages.
        /// </summary>
        public CardMode MyCardMode { get; private set; }

        #endregion


        #region Methods

        public int GetSortPosition()
        {
            return ComputeSortPosition(MyRarity, PowerPoints, ID);
        }

        /// <summary>
        /// Shows or hides the page card (a hidden slot of the page shows nothing); the chosen cards
        /// override it to keep their object active.
        /// </summary>
        public virtual void Show(bool show_)
        {
            SetCardActive(show_);
        }

        public void SetCardActive(bool bActive_)
        {
            RWUtils.SetActiveSafe(gameObject, bActive_);
        }

        /// <summary>
        /// Moves the card into a section (which takes it out of its previous one).
        /// </summary>
        public virtual void SetSection(CardsSection section_, bool bUpdateGrid_ = true)
        {
            if (RWUtils.IsNull(section_, "1"))
            {
                return;
            }
            section_.Add(this, bUpdateGrid_);
        }

        #endregion


        #region Labels and effects

        public void ShowAmountLabel(bool bShow_)
        {
            RWUtils.SetEnabled(_textMesh_amountLeft, bShow_, string.Empty);
        }

        /// <summary>
        /// The copies the player owns, less those already put in the deck being built.
        /// </summary>
        public void RefreshLeftLabelAmount()
        {
            if (_textMesh_amountLeft == null)
            {
                return;
            }

            int owned_ = DeckBuilderCardFuncitons.GetAmountForUser(this);
            int left_ = DeckBuilderManager.InCreateDeckMode ? owned_ - ChosenCounter : owned_;
            _textMesh_amountLeft.text = "x" + Mathf.Max(0, left_);
        }

        /// <summary>
        /// Marks a card the player got since last looking at the collection.
        /// </summary>
        public void ShowNewCardEffect(bool bShow_)
        {
            RWUtils.SetActiveSafe(_newCardEffect, bShow_ && RWPlayer.Me != null && RWPlayer.Me.NewCards.Contains(ID));
        }

        /// <summary>
        /// The belt marks a card that cannot go into a fusion. With bAnimate_ the belt's own scale
        /// tween plays from its start.
        /// </summary>
        public void ShowLockingBelt(bool bShow_, bool bAnimate_ = false)
        {
            RWUtils.SetActiveSafe(_lockingBelt, bShow_);
            if (bShow_ && bAnimate_ && _lockingBelt != null)
            {
                TweenScale tween_ = _lockingBelt.GetComponent<TweenScale>();
                if (tween_ != null)
                {
                    tween_.ResetToBeginning();
                    tween_.PlayForward();
                }
            }
        }

        /// <summary>
        /// In the crafting and card backs pages a card looks craftable, uncraftable (not owned and
        /// not craftable) or normal; elsewhere it looks normal.
        /// </summary>
        public void RefreshMaterialForCraftingMode()
        {
            CardMode mode_ = CardMode.Normal;

            if (DeckBuilderManager.InCraftingMode || DeckBuilderManager.InCardBacksMode)
            {
                if (DeckBuilderCardFuncitons.GetCanBeCrafted(this))
                {
                    mode_ = CardMode.Craftable;
                }
                else if (!DeckBuilderCardFuncitons.GetBUserHaveCard(this))
                {
                    mode_ = CardMode.Uncraftable;
                }
            }

            MyCardMode = mode_;

            if (DeckBuilderManager.InCardBacksMode)
            {
                if (_backMesh != null)
                {
                    _backMesh.sharedMaterial = StorageManager.GetCardBackMaterial(MyCardBackType, mode_);
                }
            }
            else if (_cardMesh != null)
            {
                _cardMesh.sharedMaterial = StorageManager.GetCardMaterial(mode_);
            }
        }

        public void ActivateCraftEffect()
        {
            PlayCraftingVFX(DeckBuilderVFXStorageManager.EffectType.CardCrafted);
        }

        public void ActivateSalvageEffect()
        {
            PlayCraftingVFX(DeckBuilderVFXStorageManager.EffectType.CardSalvaged);
        }

        /// <summary>
        /// After crafting or salvaging, the card's look follows its new state once the effect has
        /// played for the given time.
        /// </summary>
        public void OnPostCraftingEffect(float delay_)
        {
            RWUtils.SetTimer(this, () =>
            {
                RefreshMaterialForCraftingMode();
                RefreshLeftLabelAmount();
            }, delay_);
        }

        void PlayCraftingVFX(DeckBuilderVFXStorageManager.EffectType type_)
        {
            GameObject prefab_ = DeckBuilderVFXStorageManager.GetVFX(type_);
            if (prefab_ == null)
            {
                return;
            }
            RWUtils.Spawn(prefab_, transform, 3f);
        }

        #endregion


        #region Crafting

        public bool GetCanBeCrafted()
        {
            return DeckBuilderCardFuncitons.GetCanBeCrafted(this);
        }

        public bool GetCanBeSalvaged()
        {
            return DeckBuilderCardFuncitons.GetCanBeSalvaged(this);
        }

        public int GetCraftingPrice()
        {
            if (DeckBuilderManager.InCardBacksMode)
            {
                CardBack cardBack_ = CardBack.Get(MyCardBackType);
                return cardBack_ != null ? cardBack_.buyPrice : 0;
            }
            return Constants.DECKBUILDER.CRAFTING.GetPrice(MyRarity, true);
        }

        public int GetSalvagePrice()
        {
            if (DeckBuilderManager.InCardBacksMode)
            {
                CardBack cardBack_ = CardBack.Get(MyCardBackType);
                return cardBack_ != null ? cardBack_.sellPrice : 0;
            }
            return Constants.DECKBUILDER.CRAFTING.GetPrice(MyRarity, false);
        }

        /// <summary>
        /// A card can go into a fusion while the player has a copy of it that is not already
        /// chosen for one; heroes never can.
        /// </summary>
        public bool GetCanBeTransmuted()
        {
            if (IsHero)
            {
                return false;
            }
            return DeckBuilderCardFuncitons.GetAmountForUser(this) - ChosenCounter > 0;
        }

        #endregion


        #region Enlarge and drag

        /// <summary>
        /// Left click on a page card: while building a deck it adds a copy to the deck (or tells
        /// why it cannot), or makes an owned hero of the deck's race the deck's hero; in fusion it
        /// puts a copy into the fusion list; otherwise, and with the right button, it shows the
        /// card enlarged.
        /// </summary>
        void OnClick()
        {
            if (IsEnlargeAnimationInProgress)
            {
                return;
            }

            bool bRightClick_ = UICamera.currentTouchID == -2;

            if (DeckBuilderManager.InCreateDeckMode && !bRightClick_ && IsHero)
            {
                // A hero of the deck's race that the player owns becomes the deck's hero.
                if (MyRace == DeckBuilderManager.CurrentDeckRace && DeckBuilderCardFuncitons.GetBUserHaveCard(this))
                {
                    DeckBuilderDeck.CurrentDeck.SetHeroID(ID);
                    return;
                }
            }
            else if (DeckBuilderManager.InCreateDeckMode && !bRightClick_)
            {
                if (DeckBuilderCardFuncitons.GetCanCardBeAddedToDeck(this))
                {
                    IDeckBuilderCard dataCard_ = RWUtils.FindWithID(AvailableCardsSection.Instance.AllUnitsAndSpells, ID);
                    DeckBuilderCardFuncitons.AddUnitOrSpellToCurrentDeck(dataCard_ ?? this, this, true);
                }
                else
                {
                    CardsInDeckSection.GetCanCardBeChosen(this, true);
                }
                return;
            }
            else if (DeckBuilderManager.InFusionMode && !bRightClick_)
            {
                // A copy that is not yet chosen goes into the fusion list.
                if (GetCanBeTransmuted())
                {
                    IDeckBuilderCard dataCard_ = RWUtils.FindWithID(AvailableCardsSection.Instance.AllUnitsAndSpells, ID);
                    ChosenCounter += 1;
                    if (dataCard_ != null && !ReferenceEquals(dataCard_, this))
                    {
                        dataCard_.ChosenCounter = ChosenCounter;
                    }
                    CardToTransmute.Create(ID);
                    ChosenCardsRaritiesCounter.Add(MyRarity);
                    CardsToTransmuteSection.RefreshFusionPanel();
                    AvailableCardsSection.RefreshMBCards();
                }
                return;
            }

            if (CurrentlyEnlargedCard == this)
            {
                ClearEnlargedCard();
            }
            else
            {
                Enlarge();
            }
        }

        /// <summary>
        /// Brings the card to the front at double size and opens its details (and the crafting
        /// panel in the crafting and card backs pages).
        /// </summary>
        public void Enlarge()
        {
            ClearEnlargedCard();

            CurrentlyEnlargedCard = this;
            IsEnlargeAnimationInProgress = true;

            _parentBeforeEnlarge = transform.parent;
            _localPositionBeforeEnlarge = transform.localPosition;
            _localScaleBeforeEnlarge = transform.localScale;

            TweenPositionCustomPlay(ENLARGED_POSITION, ENLARGE_DURATION);
            TweenScaleCustomPlay(_localScaleBeforeEnlarge * ENLARGED_SCALE, ENLARGE_DURATION, () =>
            {
                IsEnlargeAnimationInProgress = false;
            });

            EnlargedCardDetails.Show(this);
            if (DeckBuilderManager.InCraftingMode || DeckBuilderManager.InCardBacksMode)
            {
                EnlargedCardCraftingPanel.Show(this);
            }
        }

        void RestoreFromEnlarged()
        {
            IsEnlargeAnimationInProgress = false;
            StopClickTweenScale();
            if (_parentBeforeEnlarge != null)
            {
                transform.SetParent(_parentBeforeEnlarge);
            }
            transform.localPosition = _localPositionBeforeEnlarge;
            transform.localScale = _localScaleBeforeEnlarge;
            AvailableCardsSection.RefreshMBCards();
        }

        /// <summary>
        /// Stops a running scale tween (the click bounce or the enlarge).
        /// </summary>
        public void StopClickTweenScale()
        {
            RWUtils.Stop(MyTweenScale);
        }

        /// <summary>
        /// Makes the copy that follows the pointer while the card is dragged towards the deck.
        /// </summary>
        public DeckBuilderCard CreateClone(bool bFollowPointer_)
        {
            RemoveClone();

            GameObject object_ = Instantiate(gameObject, transform.parent);
            _clone = object_.GetComponent<DeckBuilderCard>();
            if (_clone == null)
            {
                Destroy(object_);
                return null;
            }

            _clone.transform.position = transform.position;
            _clone.transform.localScale = transform.localScale;
            _clone.InitiateParams(DefaultParams, true);
            _clone.SetColliderEnabled(!bFollowPointer_);
            return _clone;
        }

        public override void DragStart()
        {
            base.DragStart();
            CreateClone(true);
        }

        public override void DragEnd()
        {
            base.DragEnd();
            RemoveClone();
        }

        #endregion
    }
}
