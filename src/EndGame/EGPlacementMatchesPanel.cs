namespace EndGame
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The end-game panel during the placement matches: one slot per placement match with the
    /// results so far (the rest in queue), the newest result lit up. When this was the last
    /// placement match the screen moves on to the finished-placement panel; otherwise a click goes
    /// back to the multiplayer scene.
    /// </summary>
    public class EGPlacementMatchesPanel : MonoBehaviour
    {
        [SerializeField] private List<EGPlacementMatchesItem> _items = new List<EGPlacementMatchesItem>();
        private const float TIME_BEFORE_NEWEST_RESULT = 0.5f;
        private const float TIME_BEFORE_FINISHED_PLACEMENT = 2.00f;
        private const float TIME_BEFORE_ENABLE_CLICK = 1.00f;
        private bool _bInProgress;

        private void OnClick()
        {
            // Clicks are ignored until the newest result has been shown, and when the panel moves
            // on by itself.
            if (_bInProgress)
            {
                if (RWDebug.IsDebug) RWDebug.LogWarning("In progress...");
                return;
            }
            RWUtils.LoadSceneWithFade(Constants.GetMultiplayerSceneName());
        }

        public void Show(bool bShow_)
        {
            gameObject.SetActive(bShow_);
            if (!bShow_)
            {
                return;
            }

            _bInProgress = true;

            List<EGPlacementState> results_ = RWPlayer.Me.PlacementMatchesStatus ?? new List<EGPlacementState>();
            int newest_ = results_.Count - 1;

            // Results before the newest are shown as they are; the newest and the later slots
            // start in queue.
            for (int i = 0; i < _items.Count; i++)
            {
                EGPlacementState state_ = i < newest_ ? results_[i] : EGPlacementState.InQueue;
                RWUtils.Do(_items[i], "1", x => x.SetState(state_));
            }

            RWUtils.SetTimer(TIME_BEFORE_NEWEST_RESULT, () =>
            {
                if (newest_ >= 0 && newest_ < _items.Count)
                {
                    EGPlacementState state_ = results_[newest_];
                    RWUtils.Do(_items[newest_], "2", x =>
                    {
                        x.SetState(state_);
                        x.ActiveteVFX(state_);
                        x.PlayAnimation(1);
                    });
                }

                if (RWPlayer.Me.BFinishedPlacementMatches)
                {
                    RWUtils.SetTimer(TIME_BEFORE_FINISHED_PLACEMENT, () => EGManager.SetMode(EGManager.Mode.FinishedPlacement), false);
                }
                else
                {
                    RWUtils.SetTimer(TIME_BEFORE_ENABLE_CLICK, () => { _bInProgress = false; }, false);
                }
            }, false);
        }
    }
}
