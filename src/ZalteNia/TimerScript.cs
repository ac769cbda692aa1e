using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The visual turn timer beside the board: a bar that empties over the turn time, on the side
    /// of the player whose turn it is. GameTurnTimer starts it each turn and forces it to the
    /// elapsed time when the count it keeps jumps (after a resync). Static access goes to the last
    /// instance that ran Awake; without one the calls do nothing.
    /// </summary>
    public class TimerScript : MonoBehaviour, IRWUpdate
    {
        #region Static
        private static TimerScript instance;
        #endregion

        #region Fields
        /// <summary>
        /// Scaled along x from full (turn start) to nothing (time up).
        /// </summary>
        [SerializeField] private Transform _fill = null;
        [SerializeField] private GameObject _myTimer = null;
        [SerializeField] private GameObject _opponentTimer = null;

        private Vector3 _fillDefaultScale = Vector3.one;
        private float _turnTime;
        private float _elapsed;
        private bool _bRunning;
        #endregion

        #region Unity
        void Awake()
        {
            instance = this;

            if (_fill != null)
            {
                _fillDefaultScale = _fill.localScale;
            }
        }

        void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);

            if (instance == this)
            {
                instance = null;
            }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Starts a full bar of turnTime_ seconds on player_'s side.
        /// </summary>
        public static void StartTimer(UserObject.Owner player_, int turnTime_)
        {
            if (instance == null)
            {
                return;
            }

            instance.StartTimerInternal(player_, turnTime_);
        }

        /// <summary>
        /// Sets the seconds already gone in the current turn; the bar goes on from there.
        /// </summary>
        public static void ForceTime(int elapsedSeconds_)
        {
            if (instance == null)
            {
                return;
            }

            instance._elapsed = Mathf.Clamp(elapsedSeconds_, 0f, instance._turnTime);
            instance.Refresh();
        }
        #endregion

        #region Methods
        private void StartTimerInternal(UserObject.Owner player_, int turnTime_)
        {
            _turnTime = Mathf.Max(turnTime_, 0);
            _elapsed = 0f;
            _bRunning = _turnTime > 0f;

            bool bMine_ = player_ == RWUtils.Me;
            RWUtils.SetActiveSafe(_myTimer, bMine_);
            RWUtils.SetActiveSafe(_opponentTimer, !bMine_);

            Refresh();

            if (_bRunning)
            {
                RWUpateFuncitons.RWStartUpdating(this);
            }
        }

        public bool IsUpdating { get; set; }

        public void RWUpdate()
        {
            if (!_bRunning)
            {
                RWUpateFuncitons.RWStopUpdating(this);
                return;
            }

            _elapsed += Time.deltaTime;
            if (_elapsed >= _turnTime)
            {
                _elapsed = _turnTime;
                _bRunning = false;
            }

            Refresh();
        }

        /// <summary>
        /// The fraction of the turn left, 0 to 1.
        /// </summary>
        private float GetFractionLeft()
        {
            return _turnTime > 0f ? 1f - _elapsed / _turnTime : 0f;
        }

        private void Refresh()
        {
            if (_fill == null)
            {
                return;
            }

            Vector3 scale_ = _fillDefaultScale;
            scale_.x *= GetFractionLeft();
            _fill.localScale = scale_;
        }
        #endregion
    }
}
