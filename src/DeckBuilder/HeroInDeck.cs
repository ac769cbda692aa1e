/*
 * Button showing the hero of the deck being built, holding it in the static CurrentHero.
 * SetCurrentHero looks the hero up among the available section's heroes and updates the avatar
 * sprite and localized name. GetDefaultHeroID picks an owned hero of a given race. Clicking
 * switches the available cards section to the current deck race's heroes. During new-hero
 * onboarding, it also shows a slide instruction from the new hero card to this button.
 */
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    public class HeroInDeck : Button3DBase
    {
        #region Properties
        public static IDeckBuilderCard CurrentHero { get; private set; }
        /// <summary>
        /// Exposes the registered instance as a plain MonoBehaviour.
        /// </summary>
        public static MonoBehaviour MB { get { return instance; } }
        #endregion


        #region Members
        //--------------------------------------
        // Serialized
        //--------------------------------------
        [SerializeField]
        private SpriteRenderer spriteRenderer_avatar;
        [SerializeField]
        private TextMeshPro textMesh_name;

        //--------------------------------------
        // Referances
        //--------------------------------------
        private static HeroInDeck instance;
        #endregion



        #region Methods
        //--------------------------------------
        // Static
        //--------------------------------------
        public static void ResetStaticVariables()
        {
            // Clears the chosen hero; the avatar and name on screen are left as they are.
            CurrentHero = null;
        }

        //--------------------------------------
        // MonoBehaviour Methods
        //--------------------------------------
        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }
	
        //--------------------------------------
        // Other Methods
        //--------------------------------------
        public static int GetDefaultHeroID(Card.Race race_)
        {
            var heroesOwned = UserProfile.CurrentData.Heroes;
            // Walks the owned heroes in profile order and returns the first whose race matches. An
            // owned ID missing from AllHeroes stops the search at once with 1, even if a later
            // hero would match; no match at all also gives 1.
            foreach (var heroId in heroesOwned)
            {
                var hero = AvailableCardsSection.Instance.AllHeroes.Find(dCard_ => dCard_.ID == heroId);
                if (hero == null)
                {
                    RWDebug.LogError("HeroInDeck.GetDefaultHeroID: hero is null for heroId_ = " + heroId);
                    return 1;
                }
                if (hero.MyRace == race_)
                    return hero.ID;
            }

            RWDebug.LogError("HeroInDeck.GetDefaultHeroID: No hero were found!");
            return 1;
        }
        private void OnClick()
        {
            if (AvailableCardsSection.Instance.IsNull("1"))
                return;

            // switch av av cards to available heroes
            AvailableCardsSection.SetMode(AvailableCardsSection.Mode.Heroes);
            AvailableCardsSection.Instance.ShowOnlyOneRace(DeckBuilderManager.CurrentDeckRace, false);
            SearchBar.Clear();

            if (DeckBuilderOnBoardingManager.IsOnboardingNewHero)
            {
                var newHeroID = DeckBuilderOnBoardingManager.OnBoardingNewHeroID;
                var heroCardToHighlight = DeckBuilderManager.MBCards.Find(
                    x =>
                    x.IsValid("2") &&
                    x.ID == newHeroID);

                if (heroCardToHighlight.IsNull("3"))
                {
                    UICamera.constraintEventsTo = null;
                    return;
                }

                // The hand slides from the new hero card to this button, and UI events are limited
                // to that card. If the card is missing, the constraint is lifted instead.
                InstructionsHand.ShowSlide(heroCardToHighlight.transform.position, transform.position);
                UICamera.constraintEventsTo = heroCardToHighlight.gameObject;
            }
        }

        public static void SetCurrentHero(int id_)
        {
            // An unknown ID gives null, which SetCurrentHeroImplement ignores, so the previous
            // hero stays current.
            var card = AvailableCardsSection.Instance.AllHeroes.Find(dCard_ => dCard_.ID == id_);
            SetCurrentHero(card);
        }

        private static void SetCurrentHero(IDeckBuilderCard card_)
        {
            if (instance.IsNull("1"))
                return;

            instance.SetCurrentHeroImplement(card_);
        }

        private void SetCurrentHeroImplement(IDeckBuilderCard card_)
        {
            if (card_.IsNull("1"))
                return;

            CurrentHero = card_;

            // The avatar texture is looked up by hero ID, the chosen-hero avatar type and the
            // race.
            var avatarTexture = TexturesStorageManager.GetAvatarTexture(CurrentHero.ID, TexturesStorageManager.AvatarType.DeckBuilderChosenHero, CurrentHero.MyRace);

            // setting Image
            spriteRenderer_avatar.Do("107", x => x.sprite = avatarTexture);

            // setting Name
            textMesh_name.RWSetTextMultilanguage(CurrentHero.Name, "108");
        }
        #endregion

    }
}
