/*
 * Pops up an emote bubble. Play sets its text and scales it from 0.1 up to 1 over 0.3 seconds;
 * after duration_ seconds it scales back down, deactivates, and 0.1 seconds later clears IsPlaying
 * and invokes onFinish_. With duration_ 2, IsPlaying is cleared about 2.4 seconds after Play. Stop
 * cuts this short only while the duration timer is still pending.
 */
using System;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
    public class HeroEmote : MonoBehaviour
    {
        [SerializeField]
        private AnimationCurve _showCurve;

        [SerializeField]
        private AnimationCurve _hideCurve;

        [SerializeField]
        private TextMeshPro _tmPro;

        public bool IsPlaying { get; private set; }

        private TweenScale _tweenScale;
        private RWUtils.TimerHandler _timerHandler;

        float _smallScale = 0.1f;
        float _bigScale = 1.0f;
        float _scaleDuration = 0.3f;
        public void Stop()
        {
            // The handler is nulled when the duration timer fires, so from then on Stop does
            // nothing and the shrink and onFinish_ still run; a stopped emote never calls
            // onFinish_.
            if (_timerHandler == null)
                return;

            _timerHandler.Stop();
            _timerHandler = null;

            // Only the grow tween is kept and stopped here; the shrink tween is never stored.
            RWUtils.Do(
                _tweenScale,
                (TweenScale x) =>
                {
                    RWUtils.Stop(x);
                }
            );

            gameObject.SetActive(false);
            IsPlaying = false;
        }

        public void Play(string text_, float duration_, System.Action onFinish_)
        {
            IsPlaying = true;

            RWUtils.RWSetTextMultilanguage(_tmPro, text_, "12");

            gameObject.SetActive(true);
            // Set to the small scale first so the grow tween starts from 0.1 on every call, even
            // after a Stop that left the bubble larger.
            transform.localScale = Vector3.one * _smallScale;
            _tweenScale = RWUtils.TweenScaleTo(
                transform,
                Vector3.one * _bigScale,
                _scaleDuration,
                null,
                _showCurve
            );

            _timerHandler = RWUtils.SetTimer(
                duration_,
                () =>
                {
                    _timerHandler = null;

                    RWUtils.TweenScaleTo(
                        transform,
                        Vector3.one * _smallScale,
                        _scaleDuration,
                        () =>
                        {
                            gameObject.SetActive(false);
                            RWUtils.SetTimer(
                                0.1f,
                                () =>
                                {
                                    IsPlaying = false;
                                    RWUtils.Run(onFinish_);
                                },
                                false,
                                false
                            );
                        },
                        _hideCurve
                    );
                },
                true,
                false
            );
        }
    }
}
