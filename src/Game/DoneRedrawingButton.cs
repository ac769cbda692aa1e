/*
 * Keeps a static reference to the last awakened button so static callers can read its out duration
 * or move it off view, and a click finishes redrawing only once the carousel grid is initiated.
 */
namespace Game
{
    using UnityEngine;

    // 3D button that lets players finish the card redraw step
    public class DoneRedrawingButton : Button3DBase
    {
        /// <summary>
        /// Set in Awake; until then the static members log an error instead of acting.
        /// </summary>
        static DoneRedrawingButton instance = null;

        public static float OutDuration
        {
            get
            {
                if (null == instance)
                {
                    RWDebug.LogError(
                        "Instance is null!");
                    // Callers get a zero duration before any Awake.
                    return 0;
                }
                return instance._out_duration;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            instance = this;            
        }

        public static void Hide()
        {
            if (null == instance)
            {
                RWDebug.LogError("DoneRedrawingButton.Hide: instance is null!");
                return;
            }
            // Hides by moving the button to a fixed off-view position; it stays active.
            instance.transform.position = Constants.OUT_OF_VIEW;
        }

        void OnClick()
        {
            // Clicks before the grid is initiated are ignored.
            if(false == Carousel3DGrid.BInitiated)
            {
                return;
            }
            Carousel3DGrid.DoneRedrawing();
        }

    }
}
