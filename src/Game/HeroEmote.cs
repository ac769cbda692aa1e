/*
 * Shows a popup emote. Play sets the text and grows the object from scale 0.1 to 1 over 0.3
 * seconds on _showCurve. After duration_ it shrinks back on _hideCurve and deactivates. After
 * another 0.1 seconds it clears IsPlaying and calls onFinish_. IsPlaying stays true through the
 * whole sequence, so callers can wait for it before playing again.
 */
namespace Game
{
    using System;
    using TMPro;
    using UnityEngine;

    /// <summary>
    /// Handles the emote popup display, including the text animation.
    /// </summary>    
    public class HeroEmote : MonoBehaviour
    {
        #region Editor Vars

        /// <summary>
        /// how the emote will show on scene
        /// </summary>
        [SerializeField]
        private AnimationCurve _showCurve;

        /// <summary>
        /// how the emote will hide from the scene
        /// </summary>
        [SerializeField]
        private AnimationCurve _hideCurve;

        [SerializeField]
        private TextMeshPro _tmPro;

        #endregion

        public bool IsPlaying { get; private set; }

        private float _smallScale = .1f;
        private float _bigScale = 1f;
        private float _scaleDuration = .3f;
        

        public void Play(string text_, float duration_, Action onFinish_)
        {
            IsPlaying = true;

            RWUtils.RWSetText(_tmPro, text_);

            this.gameObject.SetActive(true);
            this.transform.localScale = Vector3.one * _smallScale;
            this.transform.TweenScaleTo(Vector3.one * _bigScale, _scaleDuration, null, _showCurve);

            // This timer starts together with the grow tween. Example: with duration 2, shrinking
            // starts at 2s, the object hides near 2.3s, and IsPlaying clears near 2.4s.
            RWUtils.SetTimer(duration_, () =>
            {
                this.transform.TweenScaleTo(Vector3.one * _smallScale, _scaleDuration, () =>
                {
                    this.gameObject.SetActive(false);
                    RWUtils.SetTimer(.1f, () =>
                    {
                        IsPlaying = false;

                        if (onFinish_ != null)
                        {
                            onFinish_();
                        }
                    });
                }, _hideCurve);
            });
        }
    }
}
