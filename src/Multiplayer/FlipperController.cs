using System;
using UnityEngine;

namespace Multiplayer
{
    /// <summary>
    /// The coin of the searching panel: it keeps flipping while a match is searched and, once
    /// asked to stop, lands after its last flip and tells onStoppedFlipper (which loads the game).
    /// Its text label (a child UILabel) says what happens.
    /// </summary>
    public class FlipperController : MonoBehaviour
    {
        private static FlipperController instance;

        /// <summary>
        /// Seconds of one flip; stopping waits for the flip under way.
        /// </summary>
        [SerializeField]
        private float _flipDuration = 0.5f;

        [SerializeField]
        private UILabel _label;

        public Action onStoppedFlipper;

        private bool _bFlipping;
        private bool _bStopping;
        private float _flipTime;

        public bool BFlipping { get { return _bFlipping; } }

        private void Awake()
        {
            instance = this;
            if (_label == null)
            {
                _label = GetComponentInChildren<UILabel>(true);
            }
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (instance == null)
            {
                return;
            }
            instance.SetSearchingText();
        }

        public void StartFlipping()
        {
            _bFlipping = true;
            _bStopping = false;
            _flipTime = 0f;
            SetSearchingText();
        }

        /// <summary>
        /// The coin lands at the end of the current flip; onStoppedFlipper runs then.
        /// </summary>
        public void StopFlipping()
        {
            if (!_bFlipping)
            {
                Action onStopped_ = onStoppedFlipper;
                RWUtils.Run(onStopped_);
                return;
            }
            _bStopping = true;
        }

        /// <summary>
        /// Stops without telling anyone (the search was cancelled or failed).
        /// </summary>
        public void Cancel()
        {
            _bFlipping = false;
            _bStopping = false;
            transform.localRotation = Quaternion.identity;
        }

        public void SetText(string text_)
        {
            if (_label != null)
            {
                _label.text = text_;
            }
        }

        private void SetSearchingText()
        {
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "Multiplayer", "SearchingForOpponent");
            SetText(RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, "Searching for an opponent...", "FlipperController"));
        }

        private void Update()
        {
            if (!_bFlipping)
            {
                return;
            }
            _flipTime += Time.deltaTime;
            float duration_ = Mathf.Max(0.01f, _flipDuration);
            if (_flipTime >= duration_)
            {
                _flipTime -= duration_;
                if (_bStopping)
                {
                    _bFlipping = false;
                    _bStopping = false;
                    transform.localRotation = Quaternion.identity;
                    Action onStopped_ = onStoppedFlipper;
                    RWUtils.Run(onStopped_);
                    return;
                }
            }
            transform.localRotation = Quaternion.Euler(_flipTime / duration_ * 360f, 0f, 0f);
        }
    }
}
