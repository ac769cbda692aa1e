/*
 * Shows the pool of cards a player can pick from in the deck builder, one page of eight at a time,
 * on the scene cards held in DeckBuilderManager.MBCards. Initiate builds three data-only pools
 * (heroes, other cards, card backs) and the scene cards, and SetMode copies one pool into Cards.
 * ShowOnlyCards narrows the mode's full set by a filter and by ownership, records what fell out,
 * and puts the first page into _currentVisibleCards. GotoPage and FlipPage pick another eight-card
 * slice of Cards, and RefreshMBCards then copies the visible data cards onto the scene cards slot
 * by slot. The static wrappers for modes, paging, refreshing and lookups return early while
 * Instance is null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class AvailableCardsSection : CardsSection
    {
        #region CONSTANTS

        /// <summary>
        /// Page size used to slice Cards into pages; Initiate also creates this many scene cards
        /// through DeckBuilderCard.CreateMB.
        /// </summary>
        public const int CARDS_PER_PAGE = 8;

        #endregion

        #region VARIABLES

        /// <summary>
        /// Data-only non-hero cards built by Initiate; SetMode and GetAllCards read from these
        /// pools.
        /// </summary>
        public List<IDeckBuilderCard> AllUnitsAndSpells = new List<IDeckBuilderCard>();
        public List<IDeckBuilderCard> AllHeroes = new List<IDeckBuilderCard>();
        /// <summary>
        /// One entry per CardBack.All item, each differing only in MyCardBackType.
        /// </summary>
        public List<IDeckBuilderCard> CardBacks = new List<IDeckBuilderCard>();
        /// <summary>
        /// Starts at Mode.All, the enum default, so the first SetMode with any other mode passes
        /// the same-mode check.
        /// </summary>
        Mode _currentMode;
        /// <summary>
        /// Kept so UpdateForMode can store the page index of the mode just left.
        /// </summary>
        Mode _previousMode;
        int _currentPageIndex = 0;
        /// <summary>
        /// Cards from the mode's full set that the last ShowOnlyCards excluded; GetByID falls back
        /// to this list so hidden cards can still be found by ID.
        /// </summary>
        List<IDeckBuilderCard> _filteredOutCards = new List<IDeckBuilderCard>();
        /// <summary>
        /// Snapshot of each shown page keyed by page index, overwritten by ShowCards.
        /// </summary>
        Dictionary<int, List<IDeckBuilderCard>> _cachedPages = new Dictionary<int, List<IDeckBuilderCard>>();
        /// <summary>
        /// Data cards for the current page, in order; entry i is drawn on scene card i by
        /// RefreshMBCards.
        /// </summary>
        List<IDeckBuilderCard> _currentVisibleCards = new List<IDeckBuilderCard>();
        /// <summary>
        /// Page index last used in each mode, saved and restored by UpdateForMode.
        /// </summary>
        Dictionary<Mode, int> _cahcedPagedIndexes = new Dictionary<Mode, int>();

        #endregion

        #region GETTERS SETTERS

        /// <summary>
        /// Chooses which pool SetMode copies into Cards; All has no case there and leaves Cards as
        /// it is.
        /// </summary>
        public enum Mode
        {
            All,
            UnitsAndSpells,
            Heroes,
            CardBacks
        }

        /// <summary>
        /// These three static checks read Instance without a null check, so they need Awake to have
        /// run.
        /// </summary>
        public static bool InUnitsAndSpellsMode
        {
            get { return Instance._currentMode == Mode.UnitsAndSpells; }
        }

        public static bool InHeroesMode
        {
            get { return Instance._currentMode == Mode.Heroes; }
        }

        public static bool InCardBacks
        {
            get { return Instance._currentMode == Mode.CardBacks; }
        }

        /// <summary>
        /// True only while SetModeInternal loads a pool, reruns the search and redraws, so code
        /// reached from those calls can check it.
        /// </summary>
        public bool BChangingModeInProgress { get; private set; }

        public static AvailableCardsSection Instance { get; private set; }

        #endregion

        void Awake()
        {
            // Every static member routes through this reference; a later Awake replaces it.
            Instance = this;
        }

        protected virtual void Start()
        {
            if (RWUtils.IsValid(Grid))
            {
                // When the grid sorts, it orders scene cards through CompareCardsTransforms, that
                // is by the cards' sort positions.
                Grid.onCustomSort = CompareCardsTransforms;
            }
        }

        #region MODE UI CONTROLL

        public static void SetMode(Mode mode_)
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            Instance.SetModeInternal(mode_);
        }

        void SetModeInternal(Mode mode_)
        {
            // Repeating the current mode neither reloads the pool nor reruns the search.
            if (
                mode_ == _currentMode)
            {
                return;
            }

            BChangingModeInProgress = true;

            _previousMode = _currentMode;

            _currentMode = mode_;

            switch (mode_)
            {
                case Mode.UnitsAndSpells:
                    Cards = RWUtils.GetCopy(AllUnitsAndSpells);
                    break;
                case Mode.Heroes:
                    Cards = RWUtils.GetCopy(AllHeroes);
                    break;
                case Mode.CardBacks:
                    Cards = RWUtils.GetCopy(CardBacks);
                    break;
            }

            // The search is reapplied against the newly loaded Cards before the scene cards are
            // redrawn.
            SearchBar.ApplySearch();

            RefreshMBCards();

            BChangingModeInProgress = false;
        }

        void RefreshMBCardsForCardBacksMode()
        {
            // Card backs are drawn ordered by the integer value of their CardBack.Type, not by
            // CompareCards.
            _currentVisibleCards.RWSort(t => (int)t.MyCardBackType);

            for (int i = 0; i < DeckBuilderManager.MBCards.Count; ++i)
            {
                DeckBuilderCard mbCard_ = DeckBuilderManager.MBCards[i];

                if (RWUtils.IsNull(mbCard_))
                {
                    continue;
                }

                // Slot i is shown only if there is an ith visible card; e.g. 3 visible backs leave
                // slots 3 to 7 hidden.
                bool bCardIsReadyToInstantiate_ = _currentVisibleCards.Count > i;

                mbCard_.Show(bCardIsReadyToInstantiate_);

                if (bCardIsReadyToInstantiate_)
                {
                    IDeckBuilderCard currentCardBackCard_ = _currentVisibleCards.Get(i);

                    CardBack.Type cardBackType_ = currentCardBackCard_.Get(t => t.MyCardBackType);

                    // Each filled slot switches from card face to back mesh, with amount label,
                    // new-card effect and spell frame turned off.
                    mbCard_.ShowNormalCard(false);
                    mbCard_.SetCardBack(cardBackType_);
                    mbCard_.ShowBackMesh(true);
                    mbCard_.ShowAmountLabel(false);
                    mbCard_.ShowNewCardEffect(false);
                    mbCard_.ShowSpellAvatarFrame(false);

                    mbCard_.RefreshMaterialForCraftingMode();
                }
            }
        }

        #endregion

        #region INITIATION

        /// <summary>
        /// Pools are appended to, not cleared, so each call adds every card again. After building
        /// the pools and scene cards, SetMode loads Cards and an always-true ShowOnlyCards shows
        /// the first page of GetAllCards for the current deck builder mode.
        /// </summary>
        public void Initiate()
        {
            //Create the Available cards pool
            foreach (Card.Params pCard_ in Card.CardsParamsCollection.Values)
            {
                int cardID_ = pCard_.id;

                // Cards DeckBuilderManager rules out never enter a pool, so no later filter or
                // mode can show them.
                if (!DeckBuilderManager.GetBShouldCardBeVisibleInAvailableCardsSection(cardID_))
                {
                    continue;
                }

                IDeckBuilderCard card = DeckBuilderCard.CreateNotMB(cardID_);

                // Heroes and everything else go to separate pools so SetMode can switch between
                // them.
                if (card.IsHero())
                {
                    AllHeroes.Add(card);
                }
                else
                {
                    AllUnitsAndSpells.Add(card);
                }
            }

            foreach (CardBack cardBack_ in CardBack.All)
            {
                // Every card-back entry is built from the same card id; only MyCardBackType set
                // below tells them apart.
                IDeckBuilderCard card_ = DeckBuilderCard.CreateNotMB(173);
                card_.MyCardBackType = cardBack_.type;

                CardBacks.Add(card_);
            }

            for (int i = 0; i < CARDS_PER_PAGE; ++i)
            {
                DeckBuilderCard.CreateMB();
            }

            // On the first call _currentMode is still All, so this goes through and fills Cards.
            SetMode(Mode.UnitsAndSpells);

            ShowOnlyCards((IDeckBuilderCard dCard_) => true);
        }

        #endregion

        #region COMPARISON

        public int CompareCardsTransforms(Transform one_, Transform two_)
        {
            // Null transforms on either side compare as equal so the sort can still run.
            if (RWUtils.IsNull(one_))
            {
                return 0;
            }

            if (RWUtils.IsNull(two_))
            {
                return 0;
            }

            return CompareCards(
                one_.GetComponent<IDeckBuilderCard>(), 
                two_.GetComponent<IDeckBuilderCard>());
        }

        /// <summary>
        /// return 1 if cardOne sorting positon is ahead of cardTwo
        /// return -1 if cardTwo sorting positon is ahead of cardOne
        /// </summary>
        public int CompareCards(IDeckBuilderCard cardOne_, IDeckBuilderCard cardTwo_)
        {
            if (RWUtils.IsNull(cardOne_))
            {
                return 0;
            }

            if (RWUtils.IsNull(cardTwo_))
            {
                return 0;
            }

            // A higher sort position returns -1, so List.Sort and the grid put it first: positions
            // 5, 9, 2 sort as 9, 5, 2.
            if (cardOne_.GetSortPosition() > cardTwo_.GetSortPosition())
            {
                return -1;
            }

            if (cardOne_.GetSortPosition() < cardTwo_.GetSortPosition())
            {
                return 1;
            }

            return 0;
        }

        #endregion

        #region ACTIONS

        public static List<int> GetAllChosenCardsIDs()
        {
            if (RWUtils.IsNull(Instance))
            {
                // An empty list, not null, when no Instance exists.
                return new List<int>();
            }

            return Instance.GetAllChosenCardsIDsInternal();
        }

        List<int> GetAllChosenCardsIDsInternal()
        {
            List<int> listOfChosenCards_ = new List<int>();

            // Each card adds its ID once per ChosenCounter, e.g. card 12 chosen twice and card 40
            // once give [12, 12, 40]; the set is GetAllCards, so it follows the deck builder mode
            // rather than the current filter.
            foreach (IDeckBuilderCard card_ in GetAllCards())
            {
                if (RWUtils.IsValid(card_))
                {
                    for (int j = 0; j < card_.ChosenCounter; ++j)
                    {
                        if (RWUtils.IsValid(card_))
                        {
                            listOfChosenCards_.Add(card_.ID);
                        }
                    }
                }
            }

            return listOfChosenCards_;
        }

        public static void ResetChosenCounterOnAllCards()
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            Instance.ResetChosenCounterOnAllCardsInternal();
        }

        void ResetChosenCounterOnAllCardsInternal()
        {
            // Only the current Cards list is reset, so cards outside the current filter keep their
            // counters.
            foreach (IDeckBuilderCard card_ in Cards)
            {
                if (RWUtils.IsValid(card_))
                {
                    card_.ChosenCounter = 0;
                }
            }
        }

        /// <summary>
        /// show only cards defined by condition_
        /// </summary>
        public void ShowOnlyCards(System.Predicate<IDeckBuilderCard> condition_)
        {
            // The filter runs over GetAllCards, not the already filtered Cards, so each call
            // replaces the previous filter instead of stacking on it.
            List<IDeckBuilderCard> filteredOutCards_ = GetAllCards().FindAll(x => { return condition_(x); });

            ShowOnlyCards(filteredOutCards_);
        }

        /// <summary>
        /// show only cards set in param
        /// </summary>
        public static void ShowOnlyCards(List<IDeckBuilderCard> cards_)
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            Instance.ShowOnlyCardsInternal(cards_);
        }

        void ShowOnlyCardsInternal(List<IDeckBuilderCard> cards_)
        {
            List<IDeckBuilderCard> allCards_ = GetAllCards();

            _filteredOutCards.Clear();
            _currentVisibleCards.Clear();

            switch (DeckBuilderManager.CurrentMode)
            {
                case DeckBuilderManager.Mode.Crafting:
                case DeckBuilderManager.Mode.CardBacks:
                    // Crafting and card-back screens keep cards the user does not own, every other
                    // mode keeps only owned ones; here Cards becomes the passed list itself.
                    Cards = cards_;
                    break;
                default:
                    Cards = cards_.FindAll(DeckBuilderCardFuncitons.GetBUserHaveCard);
                    break;
            }

            // Whatever survives into Cards is reachable by paging; the rest is kept for GetByID.
            _filteredOutCards = allCards_.FindAll(x => { return !Cards.Contains(x); });

            // Only the first page is shown and InitiatePageCounter resets the counter to page 0,
            // so every filter change returns to the first page.
            List<IDeckBuilderCard> newVisibleCards_ = GetCardsForPage(Cards);

            List<IDeckBuilderCard> newInvisibleCards_ = new List<IDeckBuilderCard>();

            // Every card of the full set not on the new page is dropped from _currentVisibleCards
            // before the new page is added.
            foreach (IDeckBuilderCard card_ in allCards_)
            {
                if (!newVisibleCards_.Contains(card_))
                {
                    newInvisibleCards_.Add(card_);
                }
            }

            HideCards(newInvisibleCards_);
            ShowCards(newVisibleCards_);
            InitiatePageCounter();

            RefreshMBCards();
        }

        public void ShowOnlyOneRace(Card.Race race_, bool bIncludeMercenaries_)
        {
            // && binds tighter than ||, so a card passes if it is Mercenaries with
            // bIncludeMercenaries_ set, if race_ is None (which shows everything), or if its race
            // matches race_.
            ShowOnlyCards((IDeckBuilderCard dCard_) => { return dCard_.MyRace == Card.Race.Mercenaries && bIncludeMercenaries_ || race_ == Card.Race.None || dCard_.MyRace == race_; });
        }

        /// <summary>
        /// return available new page
        /// </summary>
        public List<IDeckBuilderCard> GetCardsForPage(List<IDeckBuilderCard> cards_)
        {
            // Cards is sorted in place (highest sort position first) before up to CARDS_PER_PAGE
            // entries of cards_ are taken in order; ShowOnlyCardsInternal passes Cards itself, so
            // its page is the top eight, or all of them if there are fewer, e.g. 3.
            Cards.Sort(CompareCards);

            List<IDeckBuilderCard> cardsForCurrentPage_ = new List<IDeckBuilderCard>();

            int currentPageCounter_ = 0;

            foreach (IDeckBuilderCard card_ in cards_)
            {
                cardsForCurrentPage_.Add(card_);

                currentPageCounter_++;

                if (currentPageCounter_ == CARDS_PER_PAGE)
                {
                    break;
                }
            }

            return cardsForCurrentPage_;
        }

        public override IDeckBuilderCard GetByID(int id_)
        {
            // Falls back to filtered-out cards, so a card is found by ID even when the current
            // filter hides it.
            IDeckBuilderCard card_ = base.GetByID(id_);

            if (card_ == null)
            {
                card_ = _filteredOutCards.Find(dCard_ => dCard_.ID == id_);
            }

            return card_;
        }

        #endregion

        #region OVERRIDEN ACTIONS

        /// <summary>
        /// Empty, so base-class bookkeeping never adds to this section's Cards; SetMode and
        /// ShowOnlyCards set the list instead.
        /// </summary>
        public override void Add(IDeckBuilderCard card_, bool bUpdateGrid_ = true)
        {
        }

        #endregion

        #region PAGES CONTROLL

        public static void FlipPage(bool moveForward)
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            Instance.FlipPageInternal(moveForward);
        }

        void FlipPageInternal(bool moveForward)
        {
            // Works on a candidate index so an out-of-range step returns without touching page or
            // counter: with 3 pages, forward from index 2 and backward from index 0 both stop.
            int pageIndexAfterIncrementation_ = _currentPageIndex;

            if (moveForward)
            {
                pageIndexAfterIncrementation_++;

                if (NumberOfAvailablePages <= pageIndexAfterIncrementation_)
                {
                    return;
                }
            }
            else
            {
                pageIndexAfterIncrementation_--;

                if (pageIndexAfterIncrementation_ < 0)
                {
                    return;
                }
            }
            GotoPage(pageIndexAfterIncrementation_);
        }

        public static void GotoPage(int pageIndex)
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            Instance.GotoPageInternal(pageIndex);
        }

        void GotoPageInternal(int pageIndex)
        {
            if (pageIndex < 0)
            {
                return;
            }

            // An empty Cards leaves the page and counter untouched.
            if (Cards.Count == 0)
            {
                return;
            }

            List<IDeckBuilderCard> cardsForNewPage_ = new List<IDeckBuilderCard>();

            List<IDeckBuilderCard> newInvisibleCards_ = new List<IDeckBuilderCard>();

            // Slice bounds in Cards: page 2 gives 16 to 23; with 20 cards the end is cut to 19, so
            // cards 16 to 19 show, and maxPageIndex_ is (20-1)/8 = 2.
            int firstIndexOfNewPage_ = pageIndex * CARDS_PER_PAGE;

            int lastIndexOfNewPage_ = (pageIndex * CARDS_PER_PAGE) + CARDS_PER_PAGE - 1;

            int maxPageIndex_ = (Cards.Count-1) / CARDS_PER_PAGE;

            // The clamp feeds only the counter; the bounds above come from the requested index, so
            // asking for page 5 with 20 cards sets the counter to 3/3, collects no cards and
            // returns at the empty-page check with the visible cards unchanged.
            if(pageIndex > maxPageIndex_)
            {
                pageIndex = maxPageIndex_;
            }

            UpdatePageCounter(pageIndex);

            if (Cards.Count-1 < lastIndexOfNewPage_)
            {
                lastIndexOfNewPage_ = Cards.Count-1;
            }

            for (int i = firstIndexOfNewPage_; i <= lastIndexOfNewPage_; ++i)
            {
                cardsForNewPage_.Add(Cards[i]);
            }

            // Cards in Cards outside the new slice leave _currentVisibleCards before the slice is
            // added.
            foreach (IDeckBuilderCard card_ in Cards)
            {
                if (!cardsForNewPage_.Contains(card_))
                {
                    newInvisibleCards_.Add(card_);
                }
            }
            
            if (cardsForNewPage_.Count == 0)
            {
                return;
            }

            HideCards(newInvisibleCards_);
            ShowCards(cardsForNewPage_);

            RefreshMBCards();
        }

        public void InitiatePageCounter()
        {
            UpdatePageCounter(0);
        }

        public void refreshPageCounter()
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.Log("refreshPageCounter");
            }

            UpdatePageCounter(_currentPageIndex);
        }

        void UpdatePageCounter(int current)
        {
            _currentPageIndex = current;

            // Shown one-based: index 0 with 20 cards reads "1/3".
            string pageCounterText = (current + 1) + "/" + NumberOfAvailablePages;

            CardsChoosingPanel.PageCounter.RWSetText(pageCounterText);
        }

        #endregion

        #region OVERRIDEN

        public override void Remove(IDeckBuilderCard card_)
        {
        }

        #endregion

        #region INTERNAL SHOW HIDE

        public static void RefreshMBCards()
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            Instance.RefreshMBCardsInternal();
        }

        void RefreshMBCardsInternal()
        {
            // Card-back mode draws through its own path and skips the grid update below.
            if (InCardBacks)
            {
                RefreshMBCardsForCardBacksMode();
                return;
            }

            for (int i = 0; i < DeckBuilderManager.MBCards.Count; ++i)
            {
                DeckBuilderCard mbCard_ = DeckBuilderManager.MBCards[i];

                if (RWUtils.IsNull(mbCard_))
                {
                    continue;
                }

                // Every non-null slot is first switched back to card-face display, undoing any
                // card-back setup.
                mbCard_.ShowNormalCard(true);
                mbCard_.ShowAmountLabel(true);
                mbCard_.ShowBackMesh(false);

                // Slot i is filled when there is an ith visible card, so 5 visible cards fill
                // slots 0 to 4.
                bool bCardIsReadyToInstantiate_ = _currentVisibleCards.Count > i;
                // The enlarged card keeps its content and position in both branches, so redrawing
                // does not pull it away or overwrite it.
                bool bCardIsCurrentlyEnlarged_ = mbCard_ == DeckBuilderCard.CurrentlyEnlargedCard;

                if (bCardIsReadyToInstantiate_)
                {
                    if (!bCardIsCurrentlyEnlarged_)
                    {
                        IDeckBuilderCard newCurrentSectionCard_ = _currentVisibleCards.Get(i);

                        if (RWUtils.IsValid(newCurrentSectionCard_))
                        {
                            // The slot takes the data card's params and chosen counter; the data
                            // card is only read.
                            mbCard_.transform.SetParent(Instance.Grid.transform);

                            mbCard_.StopClickTweenScale();

                            mbCard_.InitiateParams(newCurrentSectionCard_.DefaultParams, true);
                            mbCard_.SetCardActive(true);
                            mbCard_.Show(true);

                            mbCard_.ChosenCounter = newCurrentSectionCard_.ChosenCounter;
                        }

                        if (DeckBuilderManager.InFusionMode)
                        {
                            // In fusion mode the locking belt shows on cards that cannot be
                            // transmuted.
                            mbCard_.ShowLockingBelt(!mbCard_.GetCanBeTransmuted(), false);
                        }
                    }

                    // These refreshes run even for the enlarged card, updating its material and
                    // labels.
                    mbCard_.RefreshMaterialForCraftingMode();

                    mbCard_.RefreshTextMeshProNameArc();

                    mbCard_.RefreshLeftLabelAmount();
                }
                else
                {
                    if (!bCardIsCurrentlyEnlarged_)
                    {
                        // Unused slots are detached from the grid, parked at Constants.OUT_OF_VIEW
                        // and deactivated, so the grid lays out filled slots only.
                        mbCard_.transform.SetParent(null);
                        mbCard_.transform.position = Constants.OUT_OF_VIEW;

                        mbCard_.SetCardActive(false);
                    }
                }
            }

            // The grid repositions once all slots have been reparented.
            UpdateGrid();
        }

        public void ShowCards(List<IDeckBuilderCard> cards_)
        {
            foreach (IDeckBuilderCard card_ in cards_)
            {
                ShowCard(card_);

                if (card_.IsMB)
                {
                    card_.MeAsMB.RefreshTextMeshComponents();
                }
            }

            // The snapshot is stored under _currentPageIndex as it is when ShowCards runs:
            // GotoPageInternal updates that index before calling here, while ShowOnlyCardsInternal
            // resets it only afterwards.
            _cachedPages[_currentPageIndex] = new List<IDeckBuilderCard>();

            _cachedPages[_currentPageIndex].AddRange(cards_);
        }

        void HideCards(List<IDeckBuilderCard> cards_)
        {
            foreach (IDeckBuilderCard card_ in cards_)
            {
                HideCard(card_);
            }
        }

        public void ShowCard(IDeckBuilderCard card_)
        {
            // Duplicates are ignored, so a card appears at most once in the visible list.
            if (!_currentVisibleCards.Contains(card_))
            {
                _currentVisibleCards.Add(card_);
            }
        }

        void HideCard(IDeckBuilderCard card_)
        {
            if (_currentVisibleCards.Contains(card_))
            {
                _currentVisibleCards.Remove(card_);
            }
        }

        #endregion

        #region GENERAL CONTROLL

        public void SetActive(bool bActive_)
        {
            Grid.gameObject.SetActive(bActive_);

            if (bActive_)
            {
                Cards.ForEach(dCard_ => { if (dCard_.IsMB) { dCard_.MeAsMB.RefreshTextMeshComponents(); } });
            }
        }

        public void UpdateForMode()
        {
            // Relies on SetMode having already moved the old mode into _previousMode; a mode
            // without a saved index starts at 1.
            _cahcedPagedIndexes[_previousMode] = _currentPageIndex;

            if (_cahcedPagedIndexes.ContainsKey(_currentMode))
            {
                _currentPageIndex = _cahcedPagedIndexes[_currentMode];
            }
            else
            {
                _currentPageIndex = 1;
            }

            Cards.ForEach(dCard_ => { if (dCard_.IsMB) { dCard_.MeAsMB.RefreshTextMeshComponents(); } });

            // Heroes show only the All race button; in deck creation the race filter is set to the
            // deck's race.
            if (InHeroesMode)
            {
                FilterRaceButton.ShowOnlyTheAllButton();
            }
            else if (DeckBuilderManager.InCreateDeckMode)
            {
                FilterRaceButton.SetRace(DeckBuilderManager.CurrentDeckRace);
            }
        }

        #endregion

        #region GETTERS

        public List<IDeckBuilderCard> GetAllCards()
        {
            // The set depends on DeckBuilderManager.CurrentMode: deck creation gives owned units
            // and spells in units-and-spells mode and heroes otherwise, Crafting includes unowned
            // cards, card backs give the back entries, and any other mode gives owned units and
            // spells.
            List<IDeckBuilderCard> allCards_ = null;

            switch (DeckBuilderManager.CurrentMode)
            {
                case DeckBuilderManager.Mode.CreateDeck:

                    if (InUnitsAndSpellsMode)
                    {
                        allCards_ = AllUnitsAndSpells.FindAll(DeckBuilderCardFuncitons.GetBUserHaveCard);
                    }
                    else
                    {
                        allCards_ = RWUtils.GetCopy(AllHeroes);
                    }

                    break;
                case DeckBuilderManager.Mode.Crafting:
                    allCards_ = RWUtils.GetCopy(AllUnitsAndSpells);
                    break;
                case DeckBuilderManager.Mode.CardBacks:
                    allCards_ = RWUtils.GetCopy(CardBacks);
                    break;
                default:
                    allCards_ = AllUnitsAndSpells.FindAll(DeckBuilderCardFuncitons.GetBUserHaveCard);

                    break;
            }

            return allCards_;
        }

        public static List<IDeckBuilderCard> GetAllAvailableCardsForCreatingDeckMode()
        {
            if (RWUtils.IsNull(Instance))
            {
                return new List<IDeckBuilderCard>();
            }

            return Instance.GetAllAvailableCardsForCreatingDeckModeInternal();
        }

        List<IDeckBuilderCard> GetAllAvailableCardsForCreatingDeckModeInternal()
        {
            return GetAllCards().FindAll(dCard_ => 
            {
                if (RWUtils.IsNull(dCard_))
                {
                    return false;
                }

                // Only cards of the deck's race or Mercenaries are eligible; null entries are
                // dropped first.
                return dCard_.MyRace == DeckBuilderManager.CurrentDeckRace || dCard_.MyRace == Card.Race.Mercenaries;
            });
        }

        public int NumberOfAvailablePages
        {
            get
            {
                // Ceiling division: 20 cards give 2 full pages plus a remainder, so 3; 16 give 2;
                // 0 give 0.
                bool bHasRemainder_ = !(Cards.Count % CARDS_PER_PAGE == 0);

                int numberOfPages = Cards.Count / CARDS_PER_PAGE;

                if (bHasRemainder_)
                {
                    numberOfPages++;
                }

                return numberOfPages;
            }
        }

        public int CurrentPageIndex
        {
            get
            {
                // Clamps the stored index to the last page; with no cards this sets it to -1.
                if (_currentPageIndex > NumberOfAvailablePages - 1)
                {
                    _currentPageIndex = NumberOfAvailablePages - 1;
                }

                return _currentPageIndex;
            }
        }

        public static IDeckBuilderCard GetCardByID(int id_)
        {
            if (RWUtils.IsNull(Instance))
            {
                return null;
            }

            IDeckBuilderCard result_ = Instance.GetByID(id_);

            // Any result RWUtils.IsNull rejects comes back as plain null.
            if (RWUtils.IsNull(result_))
            {
                return null;
            }

            return result_;
        }

        #endregion
    }
}
