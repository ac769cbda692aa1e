using System;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The banner telling the player whether they won, lost or drew the round that just ended. It
    /// stays for ROUND_CHANGE_DISPLAY_DURATION, hides, and then the caller's action runs.
    /// </summary>
    public class WinLoseDrawRoundNotifierDisplay : TweenNotification
    {
        public enum Type
        {
            Win = 0,
            Lose,
            Draw
        }

        /// <summary>
        /// Set in Awake. Without it Show runs the action at once, so the game goes on.
        /// </summary>
        private static WinLoseDrawRoundNotifierDisplay instance;

        [SerializeField]
        private GameObject _win;

        [SerializeField]
        private GameObject _lose;

        [SerializeField]
        private GameObject _draw;

        [SerializeField]
        private AudioClip _winShowSound;

        [SerializeField]
        private AudioClip _loseShowSound;

        [SerializeField]
        private AudioClip _drawShowSound;

        protected override void Awake()
        {
            base.Awake();

            instance = this;

            // The banners are off until a round ends.
            RWUtils.SetActiveSafe(_win, false);
            RWUtils.SetActiveSafe(_lose, false);
            RWUtils.SetActiveSafe(_draw, false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (instance == this)
            {
                instance = null;
            }
        }

        /// <summary>
        /// onFinish_ runs once the banner has hidden again.
        /// </summary>
        public static void Show(Type type_, Action onFinish_)
        {
            if (RWUtils.IsNull(instance))
            {
                RWUtils.Run(onFinish_);
                return;
            }

            instance.ShowInternal(type_, onFinish_);
        }

        private void ShowInternal(Type type_, Action onFinish_)
        {
            // Only the banner of this result is switched on.
            RWUtils.SetActiveSafe(_win, false);
            RWUtils.SetActiveSafe(_lose, false);
            RWUtils.SetActiveSafe(_draw, false);

            AudioClip showSound_ = null;

            switch (type_)
            {
                case Type.Win:
                    showSound_ = _winShowSound;
                    _theNotifier = _win;
                    break;

                case Type.Lose:
                    showSound_ = _loseShowSound;
                    _theNotifier = _lose;
                    break;

                case Type.Draw:
                    showSound_ = _drawShowSound;
                    _theNotifier = _draw;
                    break;
            }

            Show(Constants.ROUND_CHANGE_DISPLAY_POSITION, false, Constants.ROUND_CHANGE_DISPLAY_DURATION, showSound_, null, onFinish_);
        }
    }
}
