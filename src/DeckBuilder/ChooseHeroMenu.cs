/*
 * Menu for picking a hero of a given race. Show fills the serialized option cards with that race's
 * hero params, sets the race frame sprite and headline, and animates the panel in. While the show
 * animation runs, a coroutine redraws each option card's name arc every frame. The finish callback
 * stops it, allows option clicks through ChooseHeroMenuOptionCard.BCanBeClicked, then calls the
 * caller's callback. A static instance set in Awake backs the static Show, Hide and GetCard entry
 * points, which do nothing when no instance exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    public class ChooseHeroMenu : MenuPanel
    {
        #region Members
        //--------------------------------------
        // Serialized
        //--------------------------------------
        [SerializeField]
        private List<ChooseHeroMenuOptionCard> _cards = new List<ChooseHeroMenuOptionCard>();
        [SerializeField]
        private TextMeshPro _headline;
        [SerializeField]
        private SpriteRenderer _spriteRenderer;

        //--------------------------------------
        // Referances
        //--------------------------------------
        private Coroutine _fixNamesArcsCoroutines;

        //--------------------------------------
        // private static
        //--------------------------------------
        private static ChooseHeroMenu instance;
        #endregion


        #region Methods
        //--------------------------------------
        // MonoBehaviour Methods
        //--------------------------------------
        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        //--------------------------------------
        // Public Static Methods
        //--------------------------------------
        public static ChooseHeroMenuOptionCard GetCard(int id_)
        {
            if (instance.IsNull("1"))
                return null;

            // Looks up by hero card ID. On a miss, the log lists the IDs that are present and null
            // is returned.
            var card = instance._cards.Find(x => x.ID == id_);
            if (card.IsNull("2 id[" + id_ + "] available[" + instance._cards.ToPrint((x) => x.ID, gameObjectToIdLegend: false)+ "]"))
                return null;

            return card;
        }

        //--------------------------------------
        // Diable Methods
        //--------------------------------------
        protected override void OnBackClickColliderClick()
        {
            // disabled. game acts this way.
        }

        //--------------------------------------
        // Public Static Methods
        //--------------------------------------
        public static void Show(Card.Race race_, Action onFinish_)
        {
            if (instance.IsNull("1"))
                return;

            instance.ShowInternal(race_, onFinish_);
        }

        public static void Hide()
        {
            if (instance.IsNull("1"))
                return;

            // Hiding leaves BCanBeClicked alone; an option card clears it itself when clicked.
            instance.ShowAnimate(false);
        }

        //--------------------------------------
        // Private Methods
        //--------------------------------------
        private void ShowInternal(Card.Race race_, Action onFinish_)
        {
            // Heroes are filtered by race, by the hero flag and by whether the deck builder would
            // show them in the available section, in collection order.
            var allHeroesByRace = Card.CardsParamsCollection.FindAll(lParams_ => 
            lParams_.race == race_ && lParams_.IsHero && DeckBuilderManager.GetBShouldCardBeVisibleInAvailableCardsSection(lParams_.id));

            // Slot i gets hero i. When there are fewer heroes than slots, the extra slots are
            // skipped and keep whatever params they had before.
            for (int i = 0; i < _cards.Count; i++)
            {
                if (_cards.IsIndexNotValid(i, "1"))
                    continue;

                if (allHeroesByRace.IsIndexNotValid(i, "2"))
                    continue;

                if (_cards[i].IsNull("3"))
                    continue;

                _cards[i].InitiateParams(allHeroesByRace[i]);
            }

            // The frame sprite comes from storage per race.
            _spriteRenderer.Do("61", x => x.sprite = StorageManager.GetChooseHeroFrames(race_));

            ShowAnimate(true, () =>
            {
                ChooseHeroMenuOptionCard.BCanBeClicked = true;
                _fixNamesArcsCoroutines.Stop(this);
                RWUtils.Run(onFinish_);
            });

            // Name arcs are refreshed every frame during the show animation, from when ShowAnimate has
            // made the menu active. The loop has no exit, so it is stopped in the finish callback,
            // which is also where clicks are enabled.
            _fixNamesArcsCoroutines = StartCoroutine(FixNamesArcs());

            // The headline shows the race's localized name.
            _headline.RWSetTextMultilanguage(race_.GetMultilanguageString(), "71");
        }

        private IEnumerator FixNamesArcs()
        {
            while(true)
            {
                foreach (var card in _cards)
                {
                    if (card.IsNull("1"))
                        continue;
                    
                    // Each non-null card recomputes its name arc once per frame until the
                    // coroutine is stopped.
                    card.RefreshTextMeshProNameArc();
                }
                yield return null;
            }
        }

        protected override Vector3 GetShowPosition()
        {
            // Desktop builds use the PC position; all others use the mobile one.
            if (RWUtils.IsDesktop)
                return Constants.DECKBUILDER_CHOOSE_HERO_MENU_POSITION_PC;

                return Constants.DECKBUILDER_CHOOSE_HERO_MENU_POSITION_MOBILE;
            }

            [ContextMenu("Get All Cards")]
            private void Editor_GetAllCards()
            {
                // Context-menu helper that refills _cards from the child components, in hierarchy
                // order.
                _cards = GetComponentsInChildren<ChooseHeroMenuOptionCard>().ToList();
            }
        #endregion
    }
}
