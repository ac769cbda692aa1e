using System;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The black sprite over the board while the game has not begun: half dark behind the redraw
    /// carousel, fully black for the passage to the end-game results. The static instance is the
    /// one that ran Awake last; without one, FadeOnFull still runs its callback.
    /// </summary>
    public class BeforeGameBeginsBlackBackground : MonoBehaviour
    {
        #region Static
        private static BeforeGameBeginsBlackBackground instance;
        #endregion

        #region Fields
        private SpriteRenderer _sprite;
        private Coroutine _fadeCoroutine;
        #endregion

        #region Unity
        void Awake()
        {
            instance = this;
            _sprite = GetComponent<SpriteRenderer>();
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Darkens the board to half opacity (behind the carousel).
        /// </summary>
        public static void FadeOn()
        {
            if (RWUtils.IsNull(instance, "BeforeGameBeginsBlackBackground.FadeOn"))
            {
                return;
            }

            instance.FadeInternal(Constants.CAROUSEL.BLACK_COVER_SPRITE_OPACITY, null);
        }

        /// <summary>
        /// Fades to full black; onFinish_ runs once it is black, before it fades out again.
        /// </summary>
        public static void FadeOnFull(Action onFinish_)
        {
            if (RWUtils.IsNull(instance, "BeforeGameBeginsBlackBackground.FadeOnFull"))
            {
                RWUtils.Run(onFinish_);
                return;
            }

            instance.FadeInternal(1f, () =>
            {
                RWUtils.Run(onFinish_);
                FadeOff();
            });
        }

        public static void FadeOff()
        {
            if (RWUtils.IsNull(instance, "BeforeGameBeginsBlackBackground.FadeOff"))
            {
                return;
            }

            instance.FadeInternal(0f, null);
        }
        #endregion

        #region Methods
        private void FadeInternal(float alpha_, Action onFinish_)
        {
            if (RWUtils.IsNull(_sprite, "BeforeGameBeginsBlackBackground._sprite"))
            {
                RWUtils.Run(onFinish_);
                return;
            }

            RWUtils.Stop(_fadeCoroutine, this);

            // The sprite is on for the whole fade and switched off only once fully transparent.
            _sprite.enabled = true;

            _fadeCoroutine = _sprite.Fade(this, alpha_, Constants.CAROUSEL.BLACK_COVER_SPRITE_OUT_DURATION, () =>
            {
                _fadeCoroutine = null;

                if (alpha_ <= 0f)
                {
                    _sprite.enabled = false;
                }

                RWUtils.Run(onFinish_);
            });
        }
        #endregion
    }
}
