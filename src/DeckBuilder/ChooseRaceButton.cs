/*
 * A race-choice button in the deck builder. Each instance adds itself to the static All list in
 * Awake and removes itself on destroy. It disables itself at start when the local player can't
 * pick its race. Clicking a locked race shows a level message. Otherwise the shared BCanBeClicked
 * flag lets one click through, which hides the race menu and opens the hero menu for that race.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class ChooseRaceButton : SpriteRendererButtonBase, IRWAutoTester
    {
        #region Editor variables
        [SerializeField] private Card.Race _race;
        #endregion

        #region Private Variables
        /// <summary>
        /// Shared by every race button. It starts false, and this class only ever clears it.
        /// </summary>
        public static bool BCanBeClicked = false;

        // Cache components
        private AudioSource _onClickAudioSource;

        // Static
        public static List<ChooseRaceButton> All = new List<ChooseRaceButton>();
        #endregion

        #region Interface

        public Card.Race MyRace { get { return _race; } } 

        #endregion

        #region Events
        protected override void Awake()
        {
            base.Awake();

            _onClickAudioSource = GetComponent<AudioSource>();
            All.Add(this);

            RefreshStatus();
        }

        private void RefreshStatus()
        {
            // Only Nature and Monsters can be locked; other races stay enabled.
            switch (_race)
            {
                case Card.Race.Nature:
                    if (!RWPlayer.Me.GetBCanChooseRace_Nature())
                        SetEnabled(false);
                    break;

                case Card.Race.Monsters:
                    if (!RWPlayer.Me.GetBCanChooseRace_Monsters())
                        SetEnabled(false);
                    break;
            }
        }

        private void OnDestroy()
        {
            All.Remove(this);
        }

        private void OnClick()
        {
            // A disabled button still gets OnClick, so a locked race can show why. A disabled
            // button whose race is now allowed falls through to the normal path.
            if (!IsEnabled)
            {
                switch (_race)
                {
                    case Card.Race.Nature:
                        if (!RWPlayer.Me.GetBCanChooseRace_Nature())
                        {
                            ChooseNatureRequiresHigherLevelMessage.Show();
                            return;
                        }
                        break;

                    case Card.Race.Monsters:
                        if (!RWPlayer.Me.GetBCanChooseRace_Monsters())
                        {
                            ChooseMonstersRequiresHigherLevelMessage.Show();
                            return;
                        }
                        break;
                }
            }

            if (!BCanBeClicked) return;

            // Cleared before the menus animate, so a second click on any race button is ignored.
            BCanBeClicked = false;

            if (_onClickAudioSource != null)
                _onClickAudioSource.Play();

            ChooseRaceMenu.Hide(() =>
            {
                Card.Race race_ = _race;

                ChooseHeroMenu.Show(race_, () =>
                {
                    // During new-hero onboarding, the hand points at that hero's card and UI
                    // events are restricted to it. If the card is not valid, the restriction is
                    // cleared.
                    if (DeckBuilderOnBoardingManager.IsOnboardingNewHero)
                    {
                        ChooseHeroMenuOptionCard newHeroCard_ = ChooseHeroMenu.GetCard(DeckBuilderOnBoardingManager.OnBoardingNewHeroID);

                        if (RWUtils.IsValid(newHeroCard_, "45"))
                        {
                            InstructionsHand.ShowTap(newHeroCard_.GetPosition("1"), -0.5f, 0, string.Empty);
                            UICamera.constraintEventsTo = newHeroCard_.GetGameObject("53");
                        }
                        else
                            UICamera.constraintEventsTo = null;
                    }
                });
            });
        }
        #endregion
    }
}
