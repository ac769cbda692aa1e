// Stand-in for the Unity engine: AnimationState, one clip of an Animation with its name, speed, wrap mode and
// play time. The time runs on the game clock from Play; nothing moves.
namespace UnityEngine
{
    public class AnimationState
    {
        #region Fields
        internal Animation _owner;
        private readonly AnimationClip _clip;
        private readonly string _name;
        private float _speed = 1f;
        private WrapMode _wrapMode;
        private bool _bEnabled;
        private float _startTime;
        private float _timeAtStart;
        #endregion

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            _owner = owner;
            _clip = clip;
            _name = name;
            _wrapMode = clip == null ? WrapMode.Default : clip.wrapMode;
        }

        /// <summary>A copy for another Animation (its clone), at the same point.</summary>
        internal AnimationState CopyFor(Animation owner)
        {
            AnimationState copy = new AnimationState(owner, _clip, _name);
            copy._speed = _speed;
            copy._wrapMode = _wrapMode;
            copy._bEnabled = _bEnabled;
            copy._startTime = _startTime;
            copy._timeAtStart = _timeAtStart;
            return copy;
        }

        #region Properties
        public string name
        {
            get { return _name; }
        }

        public AnimationClip clip
        {
            get { return _clip; }
        }

        public float length
        {
            get { return _clip == null ? 0f : _clip.length; }
        }

        public float speed
        {
            get { return _speed; }
            set
            {
                float now = time;
                _speed = value;
                time = now;
            }
        }

        public WrapMode wrapMode
        {
            get { return _wrapMode; }
            set { _wrapMode = value; }
        }

        /// <summary>True while the state is playing.</summary>
        public bool enabled
        {
            get { return _bEnabled; }
            set
            {
                if (value && !_bEnabled)
                {
                    _startTime = Time.time;
                }
                _bEnabled = value;
            }
        }

        /// <summary>Seconds into the clip (past its length for a clip that has ended).</summary>
        public float time
        {
            get { return _bEnabled ? _timeAtStart + (Time.time - _startTime) * _speed : _timeAtStart; }
            set
            {
                _timeAtStart = value;
                _startTime = Time.time;
            }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 1f; }
            set { time = value * length; }
        }
        #endregion

        #region Playback
        /// <summary>Plays from the current time (0 after a stop or an end, the end when playing backwards);
        /// a state that is already playing goes on without rewinding, as in Unity.</summary>
        internal void Start(WrapMode ownerWrapMode)
        {
            if (IsRunning(ownerWrapMode))
            {
                return;
            }
            if (_speed < 0f && _timeAtStart <= 0f)
            {
                _timeAtStart = length;
            }
            _startTime = Time.time;
            _bEnabled = true;
        }

        internal void Stop()
        {
            _bEnabled = false;
            _timeAtStart = 0f;
        }

        /// <summary>Playing, and not past the end of a clip that plays once.</summary>
        internal bool IsRunning(WrapMode ownerWrapMode)
        {
            if (!_bEnabled)
            {
                return false;
            }
            WrapMode mode = _wrapMode != WrapMode.Default ? _wrapMode : ownerWrapMode;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever)
            {
                return true;
            }
            float t = time;
            if (t < 0f || t >= length && _speed >= 0f)
            {
                _bEnabled = false;
                _timeAtStart = 0f;
                return false;
            }
            return true;
        }
        #endregion
    }
}
