/*
 * Starts new-deck creation in the deck builder. A click runs guards first. Then it opens the race
 * menu and seeds the deck name, unless the button is disabled or nine decks already exist. The
 * static Enabled setter switches both the logical flag and the box collider. StartBouncing runs
 * only during first onboarding, and the first click ends the bounce.
 */
using System.Collections;
using UnityEngine;
using ZalteNia.DeckBuilder;

namespace DeckBuilder
{
    public class CreateDeckButton : Button3DBase, IRWAutoTester
    {
        #region Editor variables
        [SerializeField] private BoxCollider _boxCollider_button;
        [SerializeField] private float waitSecondsBetweenBounces = 3;
        [SerializeField] private float bounceScaleUp = 1.3f;
        /// <summary>
        /// Built in Awake from the serialized interval and reused by every bounce wait.
        /// </summary>
        private WaitForSeconds waitSecondsBetweenBouncesWait;
        #endregion

        #region Private Variables
        /// <summary>
        /// Changed only through the static Enabled setter.
        /// </summary>
        private bool _enabled = true;
        /// <summary>
        /// Re-entry guard for one click. Every exit restores it; with nine decks it stays false
        /// until the message's callback runs.
        /// </summary>
        private bool _bClickable = true;

        /// <summary>
        /// Set on the first click and never reset in this class, which ends the bounce loop for
        /// good.
        /// </summary>
        private bool clicked;
        private Coroutine _coroutineBounceUntilClickCache;
        #endregion

        #region Static
        private static CreateDeckButton instance;
        public static MonoBehaviour MB { get { return instance; } }
        public static IRWAutoTester Tester { get { return instance; } }
        #endregion

        #region Events
        protected override void Awake()
        {
            base.Awake();

            instance = this;
            _click_depth = 7;
            waitSecondsBetweenBouncesWait = new WaitForSeconds(waitSecondsBetweenBounces);
        }

        private void OnClick()
        {
            if (!_bClickable) return;
            // Cleared at once so that clicks arriving during this handler are dropped.
            _bClickable = false;
            
            // Stops the bouncing.
            clicked = true;

            // The onboarding clean-up runs even when the button is disabled, because _enabled is
            // checked afterwards. If the status, compared as an int, is below
            // DeckBuilder_JustCreatingANewDeck, it is set to DeckBuilder_ChosedADeckRace with no
            // callback.
            if (!UserProfile.BFinishedFirstOnBoarding)
            {
                _coroutineBounceUntilClickCache.Stop(this);

                if (OnBoardingDeckBuilderHand.IsVisible)
                    OnBoardingDeckBuilderHand.Hide();

                if (OnBoardingDeckBuilderSmallMessage.IsVisible)
                    OnBoardingDeckBuilderSmallMessage.Hide();

                if (OnBoardingDeckBuilderPartialClickBlocker.IsVisible)
                    OnBoardingDeckBuilderPartialClickBlocker.Hide();

                // make sure we are done with his race.
                if ((int) UserProfile.OnBoardingStatus < (int) Constants.UserOnBoardingStatus.DeckBuilder_JustCreatingANewDeck)
                    UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.DeckBuilder_ChosedADeckRace, null);
            }

            if (!_enabled)
            {
                _bClickable = true;
                return;
            }

            // Block if current deck count is 9.
            if (UserProfile.CurrentData.Decks.Count == 9)
            {
                // The check is an exact equality, so only a count of exactly 9 shows this message.
                Innkeeper_MaximumAmountsOfDecksMessage.Show(()=>
                {
                    _bClickable = true;
                });
                return;
            }

            DeckBuilderCard.ClearEnlargedCard();

            ChooseRaceMenu.Show();
            DeckNameInputField.SetInitialEnterNameValue();

            _bClickable = true;
        }

        public static void StartBouncing()
        {
            // Does nothing when there is no instance or first onboarding is already finished.
            if (instance != null && !UserProfile.BFinishedFirstOnBoarding)
            {
                // make sure the onboarding hand is hidden.
                OnBoardingDeckBuilderHand.Hide();
                instance._coroutineBounceUntilClickCache = instance.StartCoroutine(instance.bounceUntilClick());
            }
        }

        private IEnumerator bounceUntilClick()
        {
            while (!clicked)
            {
                RWUtils.Bounce(transform, bounceScaleUp);
                yield return waitSecondsBetweenBouncesWait;
            }
        }
        #endregion

        #region Public Methods
        public static bool Enabled
        {
            set
            {
                if (RWUtils.IsNull(instance, "88")) return;

                instance._enabled = value;
                // _boxCollider_button must be assigned in the inspector for this setter to work.
                instance._boxCollider_button.enabled = value;
            }
        }
        #endregion
    }
}
