using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Shows a side's power points with a colour, playing a burst and a delta indicator when an
    /// animated update changes the value.
    /// </summary>
    public class UserPowerPointsDisplay : UserSceneObject
    {
        #region FieldsAndProps
        [SerializeField] private TMPro.TextMeshPro _label;
        [SerializeField] private GameObject _burstEffect;
        [SerializeField] private PowerPointsChangeAnimator _powerPointsPlusIndicator;

        /// <summary>
        /// Baseline for the animated delta; it changes only on animated updates and on Reset.
        /// </summary>
        private int _lastPowerPointsValue;
        #endregion

        #region Methods
        public void SetPowerPoints(int points_, Color color_, bool bAnimate_)
        {
            // Example: a baseline of 3 and an animated update to 5 animate +2 and make 5 the new
            // baseline.
            if(bAnimate_ && _lastPowerPointsValue != points_)
            {
                AnimateChange(points_ - _lastPowerPointsValue);
                _lastPowerPointsValue = points_;
            }

            if(RWUtils.IsValid(_label, "25 _label"))
            {
                _label.color   = color_;
                // A minimum of 0 shows negative totals as 0; for example -3 displays "0" and 5
                // stays 5.
                points_        = Mathf.Clamp(points_, 0, points_);
                _label.text = points_.ToString();
            }
        }
        private void AnimateChange(int amount_)
        {
            if(RWUtils.IsValid(_burstEffect, "33 _burstEffect"))
            {
                _burstEffect.SetActive(true);
                // The burst is switched off again after 1 second.
                GameManager.GMSetTimer(delegate
                {
                    _burstEffect.SetActive(false);
                }, 1f);
            }

            if(RWUtils.IsValid(_powerPointsPlusIndicator, "39 _powerPointsPlusIndicator"))
            {
                _powerPointsPlusIndicator.AnimateChange(amount_);
            }
        }

        public void Reset()
        {
            _lastPowerPointsValue = 0;
        }

        /// <summary>
        /// Reads the total and its colour from this player's board and passes both to
        /// SetPowerPoints.
        /// </summary>
        public void RefreshBoardDisplayPowerPoints(bool bAnimate_)
        {
            int displayPoints = OwnerTools.GetBoard(Player).GetTotalPowerPoints();
            Color displayColor = OwnerTools.GetBoardMB(Player).GetColorForPowerPoints();

            SetPowerPoints(displayPoints, displayColor, bAnimate_ : bAnimate_);
        }
        #endregion
    }
}
