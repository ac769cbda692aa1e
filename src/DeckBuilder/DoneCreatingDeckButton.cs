using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Saves the deck being built, or deletes it when no cards are chosen, and then returns to the
    /// main mode.
    /// </summary>
    public class DoneCreatingDeckButton : Button3DBase, IRWAutoTester
    {
        #region Private Variables
        private bool _bClickable = true;

        /// <summary>
        /// Counts rejected clicks. After one rejection the next click saves whatever is chosen. It
        /// goes back to 0 on every accepted click.
        /// </summary>
        private int _clickCounter = 0;
        #endregion

        #region Static
        public static IRWAutoTester Tester = null;
        #endregion

        #region Events
        protected override void Awake()
        {
            base.Awake();

            Tester = this;
        }

        private void OnDestroy()
        {
            // Clears the static only if it still points here, so a newer instance's Tester
            // survives.
            if (Tester as DoneCreatingDeckButton == this)
                Tester = null;
        }

        private void OnClick()
        {
            // If the user is currently drag and dropping, ignore.
            if (CardDragDropBase.CurrentlyDragged != null)
                return;

            if (RotatingPanelsRotator.GetIsRotating()) return;

            if (!_bClickable) return;
            _bClickable = false;

            // Leave the heroes mode before collecting the chosen cards.
            if (AvailableCardsSection.InHeroesMode)
                AvailableCardsSection.SetMode(AvailableCardsSection.Mode.UnitsAndSpells);

            // An empty list skips both checks below. The coroutine then deletes the deck.
            List<int> cardsIds_ = AvailableCardsSection.GetAllChosenCardsIDs();

            // if the client fails the first time, let him pass to create empty decks
            if (cardsIds_.Count != 0 && _clickCounter == 0)
            {
                // if he has some cards, and not all of the spells, inform him.
                    // note cardsIds_ for the passed ids cannot exceed the maximum amount of deck size.
                    // so if this is not satisfied, we know some units aren't chosen yet.
                // note spells are in units slot by designers because we want this user test to be
                    // focused on deck building and not on spells. so they are on units page.

                if (!Deck.GetIsCardsListHaveEnoughSpellsForPlayableDeck(cardsIds_) && Deck.GetIsCardsListHaveEnoughUnitsForPlayableDeck(cardsIds_))
                {
                    // The spells message shows only when the units are already enough. In every
                    // other case the general validity check below decides.
                    Innkeeper_DeckIsMissingSpellsMessage.Show();
                    JumpToSpellsPage();

                    _clickCounter++;
                    _bClickable = true;
                    return;
                }

                if (!Deck.GetIsCardsListValidForPlayableDeck(cardsIds_))
                {
                    Innkeeper_DeckIsNotFullMessage.Show();
                    JumpToUnitsPage();

                    _clickCounter++;
                    _bClickable = true;
                    return;
                }
            }

            // _bClickable stays false until the coroutine ends, after its 0.2 s wait.
            StartCoroutine(OnClickCoroutine(cardsIds_));
            _clickCounter = 0;
        }

        private IEnumerator OnClickCoroutine(List<int> cardsIds_)
        {
            // The search and the race filter are reset before leaving the mode.
            SearchBar.Clear();
            FilterRaceButton.SetRace(Card.Race.None);
            SearchBar.ApplySearch();

            // needed to wait a frame so the queue process dispells any queued deck request callback that could have
            // been running during the last frame.
            yield return null;

            // Try insert the cards into deck storage before changing scenes
            DeckBuilderDeck currentDeck_ = DeckBuilderDeck.CurrentDeck;

            if (RWUtils.IsValid(currentDeck_, "1"))
            {
                if (cardsIds_.Count != 0)
                {
                    // IsNewDeck and CardsIDs are set before GetDeck, so the stored deck carries
                    // the chosen cards.
                    currentDeck_.IsNewDeck = false;
                    currentDeck_.CardsIDs = cardsIds_;
                    Deck deck_ = currentDeck_.GetDeck();
                    UserProfile.AddDeck(deck_);
                    DecksPanel.UpdateGrid();
                }
                else
                {
                    // An empty new deck is removed only locally. An empty existing deck is also
                    // deleted from storage.
                    bool bDeleteStored_ = !currentDeck_.IsNewDeck;
                    currentDeck_.Delete(bDeleteStored_);
                }
            }

            // Clicks are blocked through the 0.2 s wait, and this method does not unblock them.
            ClickBlocker.Enabled = true;
            
            // i handle this here not at the DeckBuilderDeck
            if (DeckBuilderOnBoardingManager.IsOnboarding1)
                DeckBuilderOnBoardingManager.OnDoneCreatingDoneButtonClickedHandler();

            yield return CoroutinesYieldsCollection.GetForDuration(0.2f);

            DeckBuilderManager.SetMode(DeckBuilderManager.Mode.Main);

            _bClickable = true;
        }

        private void JumpToUnitsPage()
        {
            AvailableCardsSection.SetMode(AvailableCardsSection.Mode.UnitsAndSpells);
            AvailableCardsSection.GotoPage(0);
        }

        private void JumpToSpellsPage()
        {
            AvailableCardsSection.SetMode(AvailableCardsSection.Mode.UnitsAndSpells);

            List<IDeckBuilderCard> deckBuilderCards_ = AvailableCardsSection.GetAllAvailableCardsForCreatingDeckMode();

            // count the spells
            int count_ = deckBuilderCards_.FindAll(dCard_ => dCard_.MyAffiliation == Card.Affiliation.Spell).Count;
            // With 30 cards, 10 of them spells: floor(10/8) = 1, the last page index is 29/8 = 3,
            // so this goes to page 2. That is the first page with spells only if spells come last
            // in the list.
            int unitsPagesCount_ = Mathf.FloorToInt(count_ / 8f);

            // get the total
            int pagesCount_ = (deckBuilderCards_.Count - 1) / 8;

            // get the spells page
            int spellsPage_ = (pagesCount_ - unitsPagesCount_);

            AvailableCardsSection.GotoPage(spellsPage_);
        }
        #endregion
    }
}
