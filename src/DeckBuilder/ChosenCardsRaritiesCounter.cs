/*
 * Shows per-rarity card counts in the deck builder through one static instance, which Awake sets
 * and OnDestroy clears, so every static entry point does nothing while no counter exists.
 * Transmute (fusion) mode counts each card in the transmute section once. Create-deck mode counts
 * each deck card ChosenCounter times. Both refreshes rebuild _amounts from zero and then redraw
 * every main rarity, while Add and Remove change one rarity at a time. Hover or press opens the
 * deck details viewer only in create-deck mode.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    public class ChosenCardsRaritiesCounter : MonoBehaviour
    {
        //serialized
        [SerializeField] private TextMeshPro _mythicalsCounter;
        [SerializeField] private TextMeshPro _uniquesCounter;
        [SerializeField] private TextMeshPro _raresCounter;
        [SerializeField] private TextMeshPro _basicsCounter;
        /// <summary>
        /// Read once in Awake from the uniques label, then written to every label before each
        /// bounce so each bounce starts from the same scale.
        /// </summary>
        Vector3 _startingScaleForBounce;


        //private vars
        Dictionary<Card.Rarity, TextMeshPro> _texts = new Dictionary<Card.Rarity, TextMeshPro>();
        /// <summary>
        /// Seeded to zero for the main rarities in Awake, but AddAmount can add keys for other
        /// rarities when asked.
        /// </summary>
        Dictionary<Card.Rarity, int> _amounts = new Dictionary<Card.Rarity, int>();


        //unity's methods
        void Awake()
        {

            instance = this;

            // Read before any bounce has run, so it holds the scale the label was placed with.
            _startingScaleForBounce = _uniquesCounter.GetScale("1");

            _texts[Card.Rarity.Mythical] = _mythicalsCounter;
            _texts[Card.Rarity.Unique] = _uniquesCounter;
            _texts[Card.Rarity.Rare] = _raresCounter;
            _texts[Card.Rarity.Basic] = _basicsCounter;

            foreach (Card.Rarity rarity in Constants.GetMainRarities())
            {
                _amounts[rarity] = 0;
            }

            // The counter starts hidden and appears only through ShowForFusionMode or
            // ShowForCreateDeckMode.
            Hide();
        }

        //public methods
        public static void ShowForFusionMode()
        {
            if (instance.IsNull()) { return; }
            instance.gameObject.SetActive(true);
            instance.RefreshForTransmuteMode();
        }

        public static void ShowForCreateDeckMode()
        {
            if (instance.IsNull()) { return; }
            instance.gameObject.SetActive(true);
            instance.RefreshForCreateDeckMode();
        }
        void OnHover(bool isOver)
        {
            // Hover is used only off mobile, and press (below) only off desktop, so each platform
            // reaches SetHover through a single event.
            if (RWUtils.IsMobile) { return; }
            SetHover(isOver);
        }

        void OnPress(bool isPress)
        {
            if (RWUtils.IsDesktop) { return; }
            SetHover(isPress);
        }

        void SetHover(bool bHover_)
        {
            // Outside create-deck mode, hover and press have no effect.
            if (DeckBuilderManager.InCreateDeckMode)
            {
                if (bHover_)
                {
                    List<int> ids = CardsInDeckSection.Instance.Cards.GetIDs_CountChosenCounter();
                    DeckDetailsViewer.ShowDeckBuilder(ids);
                }
                else
                {
                    DeckDetailsViewer.Hide();
                }
            }
        }

        void RefreshForTransmuteMode()
        {
            // With no transmute section, the counts and labels are left unchanged.
            if (CardsToTransmuteSection.Instance.IsNull()) { return; }

            ZeroAmounts();

            foreach (IDeckBuilderCard card in CardsToTransmuteSection.Instance.Cards)
            {
                // Adds one to the card's rarity. The key must already exist, which ZeroAmounts
                // ensures for the main rarities.
                _amounts[card.MyRarity] = ++_amounts[card.MyRarity];
            }

            RefreshVisuals();
        }

        public static void RefreshForCreateDeckMode_Static()
        {
            if (instance.IsNull()) { return; }
            instance.RefreshForCreateDeckMode();
        }

        void RefreshForCreateDeckMode()
        {
            if (CardsInDeckSection.Instance.IsNull()) { return; }
            ZeroAmounts();
            List<IDeckBuilderCard> cards = CardsInDeckSection.Instance.Cards.GetLogicCards();
            foreach (IDeckBuilderCard card in cards)
            {
                // A card chosen several times adds that many. For example, Rare cards with
                // ChosenCounter 3 and 1 give Rare = 4.
                for (int i = 0; i < card.ChosenCounter; i++)
                {
                    _amounts[card.MyRarity] = ++_amounts[card.MyRarity];
                }
            }

            RefreshVisuals();
        }
        /// <summary>
        /// Redraws and bounces every main-rarity label, even when its count did not change.
        /// </summary>
        void RefreshVisuals()
        {
            foreach (Card.Rarity rarity in Constants.GetMainRarities())
            {
                OnAmountChanged(rarity);
            }
        }

        public static void Hide()
        {
            if (instance.IsNull()) { return; }
            instance.gameObject.SetActive(false);
        }

        //private methods

        static ChosenCardsRaritiesCounter instance;

        void OnDestroy()
        {
            instance = null;
        }
        void ZeroAmounts()
        {
            foreach (Card.Rarity rarity in Constants.GetMainRarities())
            {
                _amounts[rarity] = 0;
            }
        }

        public static void Add(Card.Rarity rarity_)
        {
            if (instance.IsNull()) { return; }
            instance.AddAmount(rarity_, 1);
        }

        public static void Remove(Card.Rarity rarity_)
        {
            if (instance.IsNull()) { return; }
            instance.AddAmount(rarity_, -1);
        }
        void AddAmount(Card.Rarity rarity_, int amount_)
        {
            // Seeds a missing rarity so the += below cannot throw. Remove on a count of 0 yields
            // -1, because there is no lower bound.
            if (_amounts.IsKeyNotValid(rarity_))
            {
                _amounts[rarity_] = 0;
            }
            _amounts[rarity_] += amount_;

            OnAmountChanged(rarity_);
        }

        void OnAmountChanged(Card.Rarity rarity_)
        {
            int amount = _amounts.Get(rarity_, "3");
            TextMeshPro textMesh = _texts.Get(rarity_, "2");
            // With limits on, Mythical and Unique read "count/max" (2 against a max of 3 reads
            // "2/3"), while Rare and Basic show the plain count. Any other rarity writes nothing
            // in this branch.
            if (Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT)
            {
                switch (rarity_)
                {
                    case (Card.Rarity.Mythical):
                        OnAmountChanged_Helper(textMesh,
                            amount + "/" + Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS);
                        break;
                    case (Card.Rarity.Unique):
                        OnAmountChanged_Helper(textMesh,
                            amount + "/" + Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES);
                        break;
                    case (Card.Rarity.Rare):
                    case (Card.Rarity.Basic):
                        OnAmountChanged_Helper(textMesh, amount.ToString());
                        break;
                }
            }
            else
            {
                OnAmountChanged_Helper(textMesh, amount.ToString());
            }
        }

        void OnAmountChanged_Helper(TextMeshPro tmPro_, string text_)
        {
            // A rarity with no assigned label is skipped without a bounce.
            if (tmPro_.IsNull()) { return; }
            BounceText(tmPro_);
            tmPro_.text = text_;
        }
        void BounceText(TextMeshPro tmPro_)
        {
            if (tmPro_.IsNull()) { return; }
            tmPro_.transform.localScale = _startingScaleForBounce;
            tmPro_.transform.Bounce(1.2f, null, 0.05f, 0.3f, false, 1f, false);
        }
    }
}
