/*
 * Hero choice shown in the choose-hero menu. InitiateParams marks it available only if the profile
 * owns that hero and grays it out otherwise; hover glow and clicks respond only when it is
 * available. A click creates a new, unsaved empty deck for the hero's race and hides the menu.
 * After a short timer and any onboarding step, it switches the deck builder into deck creation
 * mode. The static BCanBeClicked flag is shared by every option card, so after one click goes
 * through the others are ignored until the menu enables clicks again. All tracks live instances
 * between Awake and OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class ChooseHeroMenuOptionCard : Card
    {
        #region Properties
        public static bool BCanBeClicked = false;
        #endregion


        #region All
        public static List<ChooseHeroMenuOptionCard> All = new List<ChooseHeroMenuOptionCard>();
        #endregion


        #region Members
        //--------------------------------------
        // Serialized
        //--------------------------------------
        [SerializeField]
        private GameObject _clickEffect;

        //--------------------------------------
        // Privates
        //--------------------------------------
        private bool _bAvailable;
        #endregion


        #region Methods
        //--------------------------------------
        // MonoBehaviour Methods
        //--------------------------------------
        protected override void Awake()
        {
            base.Awake();

            // Restricts this card to hero params.
            _bCanOnlyBeHero = true;
            All.Add(this);
        }

        void OnDestroy()
        {
            All.Remove(this);
        }

        //--------------------------------------
        // Public Methods
        //--------------------------------------
        public override bool Hover(bool isOver)
        {
            // Refuses the hover when the base refuses it or the hero is not owned; in those cases
            // the glow is left as it was.
            if (!base.Hover(isOver))
                return false;

            if (!_bAvailable)
                return false;

            _glow.SetActiveWithLog(isOver, "1");

            return true;
        }
        
        private void OnClick()
        {
            if (!_bAvailable)
                return;

            if (!BCanBeClicked)
                return;

            // Cleared before anything else, so further clicks on any option card return early.
            BCanBeClicked = false;
            _clickEffect.SetActiveWithLog(true, "44");
            CreateNewEmptyDeck();
            DecksPanel.UpdateGrid();
            DeckBuilderManager.SetRaceForCreatingDeckMode(MyRace);

            // Input is blocked from here on. The mode change happens 0.4 seconds later, after any
            // onboarding step.
            ClickBlocker.Enabled = true;
            ChooseHeroMenu.Hide();
            RWUtils.SetTimer(0.4f, () =>
                {
                    HandleOnBoardingStatusIfNeeded(() =>
                    {
                        DeckBuilderManager.SetMode(DeckBuilderManager.Mode.CreateDeck);
                    });
                });
        }
        #endregion

        #region Logic
        //--------------------------------------
        // onBoarding
        //--------------------------------------
        private void HandleOnBoardingStatusIfNeeded(Action onFinish_)
        {
            // During new-hero onboarding, the instruction hand is hidden and the input constraint
            // is lifted before continuing.
            if (DeckBuilderOnBoardingManager.IsOnboardingNewHero)
            {
                InstructionsHand.Hide();
                UICamera.constraintEventsTo = null;
                RWUtils.Run(onFinish_);
                return;
            }

            if (!UserProfile.BFinishedFirstOnBoarding)
            {
                // Before the first onboarding is finished, a player with no decks sees the
                // innkeeper message, which receives the continuation. In every other case it
                // continues at once.
                if (UserProfile.CurrentData.Decks.Count == 0)
                    Innkeeper_ChooseARaceMessage.Show(onFinish_);
                else
                    RWUtils.Run(onFinish_);
            }
            else
            {
                RWUtils.Run(onFinish_);
            }
        }
        #endregion

        #region Inner Functionality
        //--------------------------------------
        // Public Methods
        //--------------------------------------
        public override void InitiateParams(Card.Params params_, bool bSetAsDefault = true, bool bReset_ = false
                                          , bool bResetMatchHistory_ = false)
        {
            if (params_.IsNull("1"))
                return;

            base.InitiateParams(params_, bSetAsDefault, bReset_, bResetMatchHistory_);

            // Available means the profile's hero list contains this ID.
            _bAvailable = UserProfile.CurrentData.Heroes.Contains(params_.id);
            SetGrayedOut(!_bAvailable);
            ShowAvatar(true);

            // Turns off the click effect a previous click left on, since the menu reinitiates the
            // same cards each time it opens.
            _clickEffect.SetActiveWithLog(false, "44");
        }

        //--------------------------------------
        // Private Methods
        //--------------------------------------
        private void CreateNewEmptyDeck()
        {
            Guid newDeckGuid = Guid.NewGuid();

            var deck = new Deck();
            // The new deck gets a fresh GUID string as its ID, the hero's race, an empty card
            // list, the race's localized name and this hero's ID.
            deck.ID = newDeckGuid.ToString();
            deck.Race = MyRace;
            deck.CardsIDs = new List<int>();
            deck.Name = MyRace.GetMultilanguageString();
            deck.HeroID = ID;

            var deckBuilderDeck = DeckBuilderDeck.Create(deck);

            if (deckBuilderDeck.IsNull("1"))
                return;

            deckBuilderDeck.IsNewDeck = true;

            // setting it as current but not saving it so it wont be in player's profile yet.
            DeckBuilderDeck.SetCurrentDeck(deckBuilderDeck);
        }
        #endregion
    }
}
