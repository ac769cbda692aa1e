using UnityEngine;
using System.Collections.Generic;
using DeckBuilder;

namespace DeckBuilder
{
    /// <summary>
    /// One deck row showing a card and its copy count. Removed rows move off-screen into a pool,
    /// and Create reuses them.
    /// </summary>
    public class CardInDeck : ChosenCardScrollable, IRWAutoTester
    {
        public static List<CardInDeck> CurrentCards { get { return _currentCards; } }

        // should be here so  _pooledCards and currentCards are reset properly
        public static void ResetStaticVariables()
        {
            _pooledCards = new List<CardInDeck>();
            _currentCards = new List<CardInDeck>();
        }

        [SerializeField] TMPro.TextMeshPro _textMesh_amount;

        private static List<CardInDeck> _pooledCards = new List<CardInDeck>();
        private static List<CardInDeck> _currentCards = new List<CardInDeck>();
        private int _currentAmount;

        void OnDestroy()
        {
            _currentCards.Remove(this);
        }

        public static CardInDeck Create(int id_)
        {
            CardInDeck cardInDeck = GetCardFromPool();

            if (cardInDeck != null)
            {
                cardInDeck.Initiate(id_, CardsInDeckSection.Instance);
            }
            else
            {
                // A new row is parented under the manager and placed off-screen before Initiate.
                cardInDeck = NGUITools.AddChild(DeckBuilderManager.Instance.gameObject, StorageDeckBuilder.Instance.prefab_deckBuilder_cardInDeck)
                    .GetComponent<CardInDeck>();
                cardInDeck.transform.position = Constants.OUT_OF_VIEW;
                cardInDeck.Initiate(id_, CardsInDeckSection.Instance);
            }

            // Both reused and new rows join _currentCards.
            _currentCards.Add(cardInDeck);
            return cardInDeck;
        }

        public override void Show(bool show_)
        {
            base.Show(show_);
            _textMesh_amount.enabled = show_;
        }

        public override void Initiate(int id_, CardsSection section_)
        {
            base.Initiate(id_, section_);
            // Every new or reused row starts at one copy.
            SetAmount(1);
        }

        //move this card from current card into a pool

        public void RemoveMe()
        {
            // remove it from the section it was currently in, to update the positions
            RWUtils.Do(CurrentSection, "1", x => x.Remove(this));

            transform.SetParent(DeckBuilderManager.Instance.transform); // add yourself to a permanent parent
            transform.position = Constants.OUT_OF_VIEW; // move yourself to a far away position
            _pooledCards.Add(this); // add yourself to the cardsInDeck pool
            _currentCards.Remove(this); // remove yourself from the currentCards list (which represents all current cards in deck)

            SetCardActive(false);

            AvailableCardsSection.RefreshMBCards();
        }

        //get a card from the card pool
        public static CardInDeck GetCardFromPool()
        {
            // A destroyed first entry compares equal to null, so Create then makes a new row.
            if (_pooledCards.Count > 0 && _pooledCards[0] != null)
            {
                CardInDeck card = _pooledCards[0];
                _pooledCards.Remove(card);
                card.SetCardActive(true);
                return card;
            }
            return null;
        }

        public void SetAmount(int amount_)
        {
            _textMesh_amount.text = amount_.ToString();
            _currentAmount = amount_;
            // The count label is hidden for a single copy and shown from 2 upward.
            _textMesh_amount.alpha = amount_ < 2 ? 0 : 1;
        }


        void OnClick()
        {
            if (RWUtils.IsDesktop && UICamera.currentTouchID != -1) return; // on DESKTOP, only mouse allowed

            ClickChosenCard();
        }

        public override void ClickChosenCard()
        {
            base.ClickChosenCard();

            // Each click removes one copy and updates every counter that tracks it: row, available
            // card, MB card, units or spells, and rarity.
            SetAmount(_currentAmount - 1);

            LowerChosenCounter();

            if (IsUnit)
            {
                ChosenCardsCounter.Units--;
                // Falling below a minimum returns the fill button to Normal.
                if (ChosenCardsCounter.Units < Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS)
                    FillDeckButton.SetButtonState(Button3DBase.State.Normal);
            }
            else
            {
                ChosenCardsCounter.Spells--;
                if (ChosenCardsCounter.Spells < Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS)
                    FillDeckButton.SetButtonState(Button3DBase.State.Normal);
            }

            ChosenCardsRaritiesCounter.Remove(MyRarity);

            ActivateCardRemovedFromSectionEffect();

            // The row goes back to the pool only when its last copy is removed.
            if (_currentAmount == 0)
            {
                RemoveMe();
                // moving will always happen when card is removed from section, so we do not need it here
                CardsInDeckSection.Instance.UpdateGrid();
            }
        }

        public int CurrentAmount { get { return _currentAmount; } }
    }

}
