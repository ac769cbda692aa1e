/*
 * Holds the cards currently in the deck, as a scrollable section with a static Instance set in
 * Awake. GetCanCardBeChosen checks a card against the deck's mythical, unique, unit and spell
 * limits by summing CurrentAmount over the deck entries, and can show an innkeeper message for the
 * limit reached. Add runs the first-card onboarding step before the base bookkeeping, and the
 * static helpers look up or remove entries through Instance.
 */
using System.Collections.Generic;

namespace DeckBuilder
{
    public class CardsInDeckSection : CardsSectionScrollable
    {
        #region VARIABLES

        #endregion

        #region GETTERS SETTERS

        public static CardsInDeckSection Instance { get; private set; }

        #endregion

        protected override void Awake()
        {
            base.Awake();

            Instance = this;

            // These scroll layout fields come from CardsSectionScrollable and are set after
            // base.Awake has run.
            _topGridPosition = -19;

            _centeredCardIndex = 4;

            _fullVisibleListCardsAmount = 8;
        }

        #region STATIC METHODS

        public static bool GetCanCardBeChosen(Card card_, bool bActivateInnkeeperMessageIfCant_)
        {
            if (RWUtils.IsNull(Instance))
            {
                return false;
            }

            if (RWUtils.IsNull(card_))
            {
                return false;
            }

            // The message may show only while TweenWindow.Current does not report itself visible;
            // otherwise the checks still run, silently.
            bool bIsInnkeepersWindowVisible_ = !TweenWindow.Current.Get(t => t.IsVisible);

            bActivateInnkeeperMessageIfCant_ = bActivateInnkeeperMessageIfCant_ && bIsInnkeepersWindowVisible_;

            //Mythicals
            if (card_.MyRarity == Card.Rarity.Mythical)
            {
                // Limits count copies, not entries: an entry with CurrentAmount 2 counts as 2.
                // Each check stands alone, so a card must pass both its rarity limit and its unit
                // or spell limit, and the first one reached decides the message.
                int myths_ = Instance.GetCardsAmount(x => x.MyRarity == Card.Rarity.Mythical);

                if (myths_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS)
                {
                    if (bActivateInnkeeperMessageIfCant_)
                    {
                        Innkeeper_DeckReachedMaximumMythicals.Show();
                    }

                    return false;
                }
            }

            //Uniques
            if (card_.MyRarity == Card.Rarity.Unique)
            {
                int uniques_ = Instance.GetCardsAmount(x => x.MyRarity == Card.Rarity.Unique);

                if (uniques_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES)
                {
                    if (bActivateInnkeeperMessageIfCant_)
                    {
                        Innkeeper_DeckReachedMaximumUniques.Show();
                    }

                    return false;
                }
            }

            //Units
            if (card_.IsUnit)
            {
                int units_ = Instance.GetCardsAmount(DeckBuilderCardFuncitons.IsUnit);

                if (units_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_UNITS)
                {
                    if (bActivateInnkeeperMessageIfCant_)
                    {
                        Innkeeper_DeckReachedMaximumUnits.Show();
                    }

                    return false;
                }
            }
            
            //Spells
            if (card_.IsSpell)
            {
                int spells_ = Instance.GetCardsAmount(DeckBuilderCardFuncitons.IsSpell);

                if (spells_ >= Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS)
                {
                    if (bActivateInnkeeperMessageIfCant_)
                    {
                        Innkeeper_DeckReachedMaximumSpells.Show();
                    }
                        
                    return false;
                }
            }

            return true;
        }

        public override void Add(IDeckBuilderCard card_, bool bUpdateGrid_ = true)
        {
            // Fires only while onboarding is unfinished and the deck was empty before this add,
            // and it runs before the card is in Cards.
            if (!UserProfile.BFinishedFirstOnBoarding && Cards.Count == 0)
            {
                DeckBuilderOnBoardingManager.OnAddedFirstCardToDeckHandler();
            }

            base.Add(card_, bUpdateGrid_);
        }

        int GetCardsAmount(System.Predicate<IDeckBuilderCard> predicate_)
        {
            int cardAmount_ = 0;

            // The foreach casts each entry to CardInDeck, so every item in Cards must be one or
            // the loop throws.
            foreach (CardInDeck cInD_ in Cards)
            {
                if (predicate_(cInD_))
                {
                    cardAmount_ += cInD_.CurrentAmount;
                }
            }

            return cardAmount_;
        }

        public static void RemoveCards()
        {
            if (RWUtils.IsNull(Instance))
            {
                return;
            }

            // The count is read once and each pass takes index 0, so the list empties front to
            // back only if RemoveMe takes the card out of Cards; a missing or non-CardInDeck first
            // entry just uses up a pass.
            for (int i = Instance.Cards.Count, j = 0; j < i; ++j)
            {
                if (RWUtils.IsIndexNotValid(Instance.Cards, 0))
                {
                    continue;
                }

                CardInDeck card_ = Instance.Cards[0] as CardInDeck;

                if (RWUtils.IsNull(card_))
                {
                    continue;
                }

                card_.RemoveMe();
            }
        }

        public static CardInDeck GetCardByID(int id_, bool withLogs = true)
        {
            if (RWUtils.IsNull(Instance))
            {
                return null;
            }

            IDeckBuilderCard card_ = Instance.GetByID(id_);

            if (card_ == null)
            {
                // A missing card logs only with withLogs set, but a wrong type always logs; the
                // test is on the exact type, so a subclass of CardInDeck is refused too.
                if (withLogs)
                {
                    RWDebug.LogError("CardsInDeckSection.GetCardByID: card_ is null!");
                }

                return null;
            }

            if (card_.GetType() != typeof(CardInDeck))
            {
                RWDebug.LogError("CardsInDeckSection.GetCardByID: card_ is not CardInDeck type!");

                return null;
            }

            return (CardInDeck)(object)card_;
        }

        public static List<CardInDeck> GetCardsByID(int id_)
        {
            if (RWUtils.IsNull(Instance))
            {
                return null;
            }

            // Returns every entry with this ID, and null rather than an empty list when Instance
            // is missing.
            return Instance.Cards.FindAll(x => x.ID == id_).GetMBList().ToCardsInDeck();
        }

        #endregion
    }
}
