/*
 * Shows a countdown to the next daily reward while none can be collected, and hides itself
 * otherwise. A static instance lets the collect button call Refresh after a claim. When the
 * countdown ends, the timer refreshes itself and the collect button.
 */
using UnityEngine;

namespace MainMenu
{
    public class DailyRewardTimer : MonoBehaviour
    {
        [SerializeField] private TMPro.TextMeshPro _tmPro = null;

        private Coroutine _timerCoroutine = null;

        private static DailyRewardTimer instance = null;

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            //Must do it or else other objects might not be able to talk to this instance!
            if(instance == this)
            {
                instance = null;
            }
        }

        private void OnEnable()
        {
            RefreshInternal();
        }

        public static void Refresh()
        {
            if(RWUtils.IsNull(instance, "1"))
            {
                return;
            }

            instance.RefreshInternal();
        }

        /// <summary>
        /// Any running countdown is stopped before a new one starts, so repeated refreshes never
        /// leave two coroutines writing the text. With 0 or fewer seconds left, no countdown
        /// starts.
        /// </summary>
        private void RefreshInternal()
        {
            bool bInteractable = !RWPlayer.Me.bCanCollectDailyRewardRewardNow;

            Show(bInteractable);
        
            if(bInteractable)
            {
                double secs = RWPlayer.Me.GetTimeLeftBeforeCanClaimDailyRewardInSecondsLocal();

                RWUtils.Stop(_timerCoroutine, this);

                if(secs > 0d)
                {
                    _timerCoroutine = RWUtils.CountDownFromSeconds(_tmPro, this, secs, OnTimerFinish);
                }
            }
        }

        /// <summary>
        /// Re-reads the player's state once time runs out, then lets the collect button switch its
        /// mode.
        /// </summary>
        private void OnTimerFinish()
        {
            RefreshInternal();

            DailyRewardCollectButton.RefreshMode();
        }

        private void Show(bool bShow_)
        {
            gameObject.SetActive(bShow_);
        }
    }
}
