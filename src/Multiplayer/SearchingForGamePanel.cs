using System;
using UnityEngine;

namespace Multiplayer
{
    /// <summary>
    /// Shown while a multiplayer match is searched: the flipping coin (flipper) and the cancel
    /// button. When a match (or a ranked bot) is found the coin stops and the game loads; when
    /// none is found the panel says so and closes.
    /// </summary>
    public class SearchingForGamePanel : MenuPanelSingleton<SearchingForGamePanel>
    {
        /// <summary>
        /// Seconds the "no opponent found" text stays before the panel closes.
        /// </summary>
        private const float FAILED_MESSAGE_DURATION = 2f;

        public FlipperController flipper;

        #region static

        public static void Show()
        {
            ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
            {
                if (x != null && x.flipper != null)
                {
                    x.flipper.StartFlipping();
                }
            });
        }

        /// <summary>
        /// A match is found: the coin stops, and its listeners start the game.
        /// </summary>
        public static void StartMatch()
        {
            if (_instance == null || _instance.flipper == null)
            {
                RWDebug.LogWarning("SearchingForGamePanel.StartMatch: no flipper");
                return;
            }
            _instance.flipper.StopFlipping();
        }

        /// <summary>
        /// No opponent was found: the panel says so and closes.
        /// </summary>
        public static void FailedToFindMatch()
        {
            if (_instance == null)
            {
                return;
            }
            if (_instance.flipper != null)
            {
                _instance.flipper.Cancel();
                string text_ = RWUIMultilanguageManager.GetString("Scenes", "Multiplayer", "NoOpponentFound");
                _instance.flipper.SetText(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "No opponent found.", "SearchingForGamePanel"));
            }
            _instance.SetTimer(FAILED_MESSAGE_DURATION, () => Hide());
        }

        /// <summary>
        /// Hides the panel (at once when bImmediately_); onFinish_ runs when it is hidden.
        /// </summary>
        public static void Hide(Action onFinish_ = null, bool bImmediately_ = false)
        {
            if (_instance == null)
            {
                RWUtils.Run(onFinish_);
                return;
            }
            if (_instance.flipper != null && _instance.flipper.BFlipping)
            {
                _instance.flipper.Cancel();
            }
            if (bImmediately_)
            {
                _instance.ShowImplement(false);
                RWUtils.Run(onFinish_);
                return;
            }
            _instance.ShowAnimate(false, onFinish_);
        }

        #endregion

        protected override void Awake()
        {
            if (flipper == null)
            {
                flipper = GetComponentInChildren<FlipperController>(true);
            }
            base.Awake();
        }

        /// <summary>
        /// The search is left with the cancel button only.
        /// </summary>
        protected override void OnBackClickColliderClick()
        {
        }

        protected override Vector3 GetShowPosition()
        {
            return Vector3.zero;
        }
    }
}
