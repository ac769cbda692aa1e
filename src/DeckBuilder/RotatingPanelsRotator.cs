using System;
using System.Collections;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// Turns the deck builder's panel holder half a turn to bring the next panel (decks, create
    /// deck, crafting, fusion, card backs) to the front. Callers queue what must happen once the
    /// panel is in front with AddOnFinishForNextRotation, then call Rotate; the queue runs once,
    /// at the end of that rotation. Without a rotator in the scene the queue runs at once.
    /// </summary>
    public class RotatingPanelsRotator : MonoBehaviour
    {
        #region Static
        /// <summary>
        /// Degrees per rotation, around the holder's y axis.
        /// </summary>
        private const float ANGLE = 180f;
        private const float DURATION = 0.5f;

        private static RotatingPanelsRotator instance;

        /// <summary>
        /// Static, so callbacks can be queued before the rotator has woken.
        /// </summary>
        private static Action _onNextRotationFinish;
        #endregion

        #region Fields
        private Coroutine _rotationCoroutine;
        private Action _onCurrentRotationFinish;
        private int _rotationStartFrame = -1;
        private Quaternion _targetRotation;
        #endregion

        #region Unity
        void Awake()
        {
            instance = this;
            _targetRotation = transform.localRotation;
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
                _onNextRotationFinish = null;
            }
        }
        #endregion

        #region Static methods
        public static void AddOnFinishForNextRotation(Action action_)
        {
            // Queued by another handler of the same click after the rotation already started this
            // frame: it belongs to that rotation.
            if (instance != null && instance._rotationCoroutine != null && instance._rotationStartFrame == Time.frameCount)
            {
                instance._onCurrentRotationFinish += action_;
                return;
            }
            _onNextRotationFinish += action_;
        }

        public static bool GetIsRotating()
        {
            return instance != null && instance._rotationCoroutine != null;
        }

        /// <summary>
        /// Starts the rotation; the callbacks queued so far run when it ends.
        /// </summary>
        public static void Rotate()
        {
            Action onFinish_ = _onNextRotationFinish;
            _onNextRotationFinish = null;

            if (instance == null || !instance.gameObject.activeInHierarchy)
            {
                RWUtils.Run(onFinish_);
                return;
            }

            instance.RotateInternal(onFinish_);
        }
        #endregion

        #region Methods
        private void RotateInternal(Action onFinish_)
        {
            // A rotation still running is finished at once, with its callbacks, before the next.
            if (_rotationCoroutine != null)
            {
                StopCoroutine(_rotationCoroutine);
                _rotationCoroutine = null;
                transform.localRotation = _targetRotation;

                Action previous_ = _onCurrentRotationFinish;
                _onCurrentRotationFinish = null;
                RWUtils.Run(previous_);
            }

            _onCurrentRotationFinish = onFinish_;
            _rotationStartFrame = Time.frameCount;
            _rotationCoroutine = StartCoroutine(RotateCoroutine());
        }

        private IEnumerator RotateCoroutine()
        {
            Quaternion from_ = transform.localRotation;
            _targetRotation = from_ * Quaternion.Euler(0f, ANGLE, 0f);

            float time_ = 0f;
            while (time_ < DURATION)
            {
                time_ += Time.deltaTime;
                transform.localRotation = Quaternion.Slerp(from_, _targetRotation, Mathf.SmoothStep(0f, 1f, time_ / DURATION));
                yield return null;
            }

            transform.localRotation = _targetRotation;
            _rotationCoroutine = null;

            Action onFinish_ = _onCurrentRotationFinish;
            _onCurrentRotationFinish = null;
            RWUtils.Run(onFinish_);
        }
        #endregion
    }
}
