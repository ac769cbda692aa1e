/*
 * Implements a singleton 3D button that starts a card redraw on Carousel3DGrid and ignores further
 * clicks until that redraw reports it has finished. Static helpers let other code disable the
 * button or move it out of view.
 */
using UnityEngine;

namespace Game
{
    public class RedrawCardButton : Button3DBase
    {
        private bool _bRedrawingInProgress;

        private static RedrawCardButton instance; //singleton

        public RedrawCardButton()
        {

        }

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }
        //-----------------------------------------------------
        public static void SetDisabled()
        {
            if (RWUtils.IsNull(instance, "20")) return;

            instance.SetState(State.Disabled);
        }

        //-----------------------------------------------------
        public static void Hide()
        {
            if (RWUtils.IsNull(instance, "26")) return;

            // The button is moved away rather than deactivated, so it stays active and keeps its
            // current state.
            instance.transform.position = Constants.OUT_OF_VIEW;
        }

        //-----------------------------------------------------
        private void OnClick()
        {
            // Clicks are ignored until the carousel reports it has been set up.
            if (!Carousel3DGrid.BInitiated) return;

            if (_bRedrawingInProgress)
            {
                RWDebug.Log("Redrawing in progress!");
                return;
            }

            // Only the RedrawCard callback clears this flag, so if that callback never runs, every
            // later click is ignored.
            _bRedrawingInProgress = true;

            Carousel3DGrid.RedrawCard(delegate
            {
                _bRedrawingInProgress = false;
            });
        }
    }
}
