using System.Collections.Generic;

namespace DeckBuilder
{
    /// <summary>
    /// The rules of deck building over deck builder cards: what the player owns, what can be
    /// crafted or salvaged, what may still go into the deck being built (copies owned, the card's
    /// copy limit, the deck's race and the deck limits of Constants.DECKBUILDER.DECK_CONTENT), and
    /// adding a copy to that deck.
    /// </summary>
    public static class DeckBuilderCardFuncitons
    {
        #region Card kinds

        public static bool IsUnit(this IDeckBuilderCard card_)
        {
            return card_ != null && card_.DefaultParams != null && card_.DefaultParams.IsUnit;
        }

        public static bool IsSpell(this IDeckBuilderCard card_)
        {
            return card_ != null && card_.DefaultParams != null && card_.DefaultParams.IsSpell;
        }

        public static bool IsHero(this IDeckBuilderCard card_)
        {
            return card_ != null && card_.DefaultParams != null && card_.DefaultParams.IsHero;
        }

        #endregion


        #region Ownership and crafting

        /// <summary>
        /// The copies of the card that the player owns (for a card back: 1 when owned).
        /// </summary>
        public static int GetAmountForUser(this IDeckBuilderCard card_)
        {
            if (card_ == null || UserProfile.CurrentData == null)
            {
                return 0;
            }
            if (DeckBuilderManager.InCardBacksMode)
            {
                return UserProfile.CurrentData.CardBacks.Contains(card_.MyCardBackType) ? 1 : 0;
            }
            int id_ = card_.ID;
            return UserProfile.CurrentData.CardsIDs.FindAll(x => x == id_).Count;
        }

        public static bool GetBUserHaveCard(this IDeckBuilderCard card_)
        {
            return GetAmountForUser(card_) > 0;
        }

        /// <summary>
        /// A card can be crafted when it is craftable, the player owns fewer copies than its copy
        /// limit and has the runes for its rarity. A card back: when it is craftable, not owned yet
        /// and affordable.
        /// </summary>
        public static bool GetCanBeCrafted(this IDeckBuilderCard card_)
        {
            if (card_ == null || RWPlayer.Me == null)
            {
                return false;
            }

            if (DeckBuilderManager.InCardBacksMode)
            {
                CardBack cardBack_ = CardBack.Get(card_.MyCardBackType);
                return cardBack_ != null && cardBack_.bCraftable && !GetBUserHaveCard(card_) && RWPlayer.Me.Runes >= cardBack_.buyPrice;
            }

            Card.Params params_ = card_.DefaultParams;
            if (params_ == null || params_.IsHero || params_.craftable != Card.Params.CAN_BE_FULLY_SALVAGED)
            {
                return false;
            }

            int price_ = Constants.DECKBUILDER.CRAFTING.GetPrice(params_.rarity, true);
            return price_ >= 0 && GetAmountForUser(card_) < params_.amount && RWPlayer.Me.Runes >= price_;
        }

        /// <summary>
        /// A card can be salvaged while the player owns a copy and it is not a hero or an
        /// uncraftable card. A card back: while it is owned and salvageable.
        /// </summary>
        public static bool GetCanBeSalvaged(this IDeckBuilderCard card_)
        {
            if (card_ == null)
            {
                return false;
            }

            if (DeckBuilderManager.InCardBacksMode)
            {
                CardBack cardBack_ = CardBack.Get(card_.MyCardBackType);
                return cardBack_ != null && cardBack_.bSalvageable && GetBUserHaveCard(card_);
            }

            Card.Params params_ = card_.DefaultParams;
            if (params_ == null || params_.IsHero || params_.craftable != Card.Params.CAN_BE_FULLY_SALVAGED)
            {
                return false;
            }
            return GetBUserHaveCard(card_);
        }

        #endregion


        #region Deck building

        /// <summary>
        /// Cards of the deck's own race count before Mercenaries when the deck is filled.
        /// </summary>
        public static int GetFillDeckSortRaceValue(this IDeckBuilderCard card_)
        {
            if (card_ == null)
            {
                return 0;
            }
            return card_.MyRace == DeckBuilderManager.CurrentDeckRace ? 1 : 0;
        }

        /// <summary>
        /// True when one more copy of the card may go into the deck being built.
        /// </summary>
        public static bool GetCanCardBeAddedToDeck(this IDeckBuilderCard card_)
        {
            if (card_ == null || card_.DefaultParams == null || IsHero(card_))
            {
                return false;
            }

            if (card_.MyRace != DeckBuilderManager.CurrentDeckRace && card_.MyRace != Card.Race.Mercenaries)
            {
                return false;
            }

            int chosen_ = GetDataCard(card_).ChosenCounter;
            if (chosen_ >= GetAmountForUser(card_) || chosen_ >= card_.DefaultParams.amount)
            {
                return false;
            }

            int units_ = 0, spells_ = 0, mythicals_ = 0, uniques_ = 0;
            foreach (IDeckBuilderCard iCard_ in GetAllDataCards())
            {
                if (iCard_ == null || iCard_.ChosenCounter <= 0)
                {
                    continue;
                }
                if (IsUnit(iCard_)) units_ += iCard_.ChosenCounter;
                else if (IsSpell(iCard_)) spells_ += iCard_.ChosenCounter;
                if (iCard_.MyRarity == Card.Rarity.Mythical) mythicals_ += iCard_.ChosenCounter;
                else if (iCard_.MyRarity == Card.Rarity.Unique) uniques_ += iCard_.ChosenCounter;
            }

            if (card_.MyRarity == Card.Rarity.Mythical && mythicals_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS) return false;
            if (card_.MyRarity == Card.Rarity.Unique && uniques_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES) return false;
            if (IsUnit(card_) && units_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_UNITS) return false;
            if (IsSpell(card_) && spells_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS) return false;

            return true;
        }

        /// <summary>
        /// Puts one more copy of the card into the deck being built: the data card and the page
        /// card count it, its deck row is made or its amount raised, and the unit, spell and rarity
        /// counters follow. bRefresh_ refreshes the page cards at once (a caller adding many cards
        /// refreshes once at the end).
        /// </summary>
        public static void AddUnitOrSpellToCurrentDeck(this IDeckBuilderCard card_, DeckBuilderCard clickedMBCard_ = null, bool bRefresh_ = true)
        {
            if (RWUtils.IsNull(card_, "1"))
            {
                return;
            }

            int id_ = card_.ID;

            IDeckBuilderCard dataCard_ = GetDataCard(card_);
            dataCard_.ChosenCounter += 1;

            DeckBuilderCard mbCard_ = clickedMBCard_ ?? RWUtils.FindWithID(DeckBuilderManager.MBCards, id_);
            if (mbCard_ != null && !ReferenceEquals(mbCard_, dataCard_))
            {
                mbCard_.ChosenCounter = dataCard_.ChosenCounter;
            }

            CardInDeck row_ = CardsInDeckSection.GetCardByID(id_, false);
            if (row_ != null)
            {
                row_.SetAmount(row_.CurrentAmount + 1);
                row_.ActivateCardAddedToSectionEffect(false);
            }
            else
            {
                row_ = CardInDeck.Create(id_);
                RWUtils.Do(row_, "2", x => x.ActivateCardAddedToSectionEffect(true));
            }

            if (IsUnit(card_))
            {
                ChosenCardsCounter.Units++;
            }
            else if (IsSpell(card_))
            {
                ChosenCardsCounter.Spells++;
            }
            ChosenCardsRaritiesCounter.Add(card_.MyRarity);

            if (ChosenCardsCounter.Units >= Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS &&
                ChosenCardsCounter.Spells >= Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS)
            {
                FillDeckButton.SetButtonState(Button3DBase.State.Active);
            }

            if (bRefresh_)
            {
                AvailableCardsSection.RefreshMBCards();
            }
        }

        #endregion


        #region Lists

        /// <summary>
        /// The data cards behind a list of cards (deck rows, scene cards), in the same order; a card
        /// without a data card stands for itself.
        /// </summary>
        public static List<IDeckBuilderCard> GetLogicCards(this List<IDeckBuilderCard> cards_)
        {
            List<IDeckBuilderCard> result_ = new List<IDeckBuilderCard>();
            if (cards_ == null)
            {
                return result_;
            }
            foreach (IDeckBuilderCard card_ in cards_)
            {
                if (card_ != null)
                {
                    result_.Add(GetDataCard(card_));
                }
            }
            return result_;
        }

        /// <summary>
        /// The deck's card ids, each repeated once per chosen copy: rows of cards 5 (2 copies) and 7
        /// give [5, 5, 7].
        /// </summary>
        public static List<int> GetIDs_CountChosenCounter(this List<IDeckBuilderCard> cards_)
        {
            List<int> ids_ = new List<int>();
            foreach (IDeckBuilderCard card_ in GetLogicCards(cards_))
            {
                for (int i = 0; i < card_.ChosenCounter; i++)
                {
                    ids_.Add(card_.ID);
                }
            }
            return ids_;
        }

        public static int GetAmountOfCardsWithID(this List<IDeckBuilderCard> cards_, int id_)
        {
            return cards_ == null ? 0 : cards_.FindAll(x => x != null && x.ID == id_).Count;
        }

        #endregion


        #region Helpers

        /// <summary>
        /// The data card that keeps the count for the card (the card itself when it is one).
        /// </summary>
        static IDeckBuilderCard GetDataCard(IDeckBuilderCard card_)
        {
            if (!card_.IsMB)
            {
                return card_;
            }
            IDeckBuilderCard dataCard_ = RWUtils.FindWithID(GetAllDataCards(), card_.ID);
            return dataCard_ ?? card_;
        }

        static List<IDeckBuilderCard> GetAllDataCards()
        {
            if (AvailableCardsSection.Instance == null)
            {
                return new List<IDeckBuilderCard>();
            }
            return AvailableCardsSection.Instance.AllUnitsAndSpells;
        }

        #endregion
    }
}
