/*
 * Button that asks RedrawCardsCarousel to redraw a card, with static SetDisabled and SetEnabled
 * for outside control. A click is ignored in spectate mode, while the button is disabled, before
 * the carousel is initiated, while a redraw is running, or when the deck of RWUtils.Me is empty.
 */
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Represents the redraw cards button and the code behind it.
    /// </summary>
    public class RedrawCardButton : Button3DBase
    {
        #region Fields
        /// <summary>
        /// Set before RedrawCard starts and cleared by its completion callback or by SetEnabled,
        /// which blocks overlapping redraws.
        /// </summary>
        private bool _bRedrawingInProgress = false;
        #endregion
        
        #region Components
        private static RedrawCardButton instance;
        #endregion

        #region Methods from MonoBehavior
        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        #endregion

        #region Methods

        public static void SetDisabled()
        {
            if (RWUtils.IsNull(instance, "20"))
                return;

            instance.SetState(State.Disabled);
        }

        public static void SetEnabled()
        {
            if (RWUtils.IsNull(instance, "20"))
                return;

            instance.SetState(State.Normal);

            // Clearing the flag here lets a click through even if the previous redraw's callback
            // has not run.
            instance._bRedrawingInProgress = false;
        }
        #endregion

        private void OnClick()
        {
            if (GameManager.BSpectateMode)
                return;

            if (CurrentState == State.Disabled)
                return;

            if (RedrawCardsCarousel.BInitiated == false)
                return;

            if (_bRedrawingInProgress)
            {
                RWDebug.Log("Redrawing in progress!");
                return;
            }

            if (OwnerTools.GetDeck(RWUtils.Me).Cards.Count == 0)
                return;

            _bRedrawingInProgress = true;
            
            RedrawCardsCarousel.RedrawCard(
                () => { _bRedrawingInProgress = false; } );
        }
    }
}
