/*
 * Fades an "opponent passed" text and its background sprite in and out through a static instance
 * that Awake sets. Both parts use the same one-second duration.
 */
using UnityEngine;

namespace ZalteNia
{
    public class OpponentPassLabel : MonoBehaviour
    {
        private float _fadeDuration = 1f;

        [SerializeField] private TMPro.TextMeshPro _tmPro_text;
        [SerializeField] private SpriteRenderer _background;

        private static OpponentPassLabel instance;

        private void Awake()
        {
            instance = this;
        }

        public static void FadeIn()
        {
            if (RWUtils.IsNull(instance, "25"))
            {
                return;
            }
            instance.FadeInInternal();
        }

        /// <summary>
        /// Each part is checked separately, so a missing text does not stop the background. A part
        /// is activated before its fade so the fade can be seen.
        /// </summary>
        private void FadeInInternal()
        {
            if (RWUtils.IsValid(_tmPro_text, "31"))
            {
                _tmPro_text.gameObject.SetActive(true);
                RWUtils.FadeIn(_tmPro_text, _fadeDuration);
            }

            if (RWUtils.IsValid(_background, "37"))
            {
                _background.gameObject.SetActive(true);
                RWUtils.FadeIn(_background, this, _fadeDuration);
            }
        }

        public static void FadeOut()
        {
            if (RWUtils.IsNull(instance, "46"))
            {
                return;
            }
            instance.FadeOutInteral();
        }

        /// <summary>
        /// Only parts that are currently active are faded. Each part is deactivated in its
        /// completion callback. A second FadeOut after both are hidden does nothing.
        /// </summary>
        private void FadeOutInteral()
        {
            if (RWUtils.IsValid(_tmPro_text, "52") && _tmPro_text.gameObject.activeSelf)
            {
                RWUtils.FadeOut(_tmPro_text, _fadeDuration,
                    () =>
                    {
                        _tmPro_text.gameObject.SetActive(false);
                    });
            }

            if (RWUtils.IsValid(_background, "57") && _background.gameObject.activeSelf)
            {
                RWUtils.FadeOut(_background, this, _fadeDuration, 
                    () =>
                    {
                        _background.gameObject.SetActive(false);
                    });
            }
        }
    }
}
