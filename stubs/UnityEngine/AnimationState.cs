// Stand-in for the Unity engine: AnimationState, one clip of an Animation with its name and play time. The
// time runs on the game clock from Play; nothing moves.
namespace UnityEngine
{
    public class AnimationState
    {
        #region Fields
        internal Animation _owner;
        private readonly AnimationClip _clip;
        private readonly string _name;
        private bool _bPlaying;
        private float _startTime;
        private float _timeAtStart;
        #endregion

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            _owner = owner;
            _clip = clip;
            _name = name;
        }

        /// <summary>A copy for another Animation (its clone), at the same point.</summary>
        internal AnimationState CopyFor(Animation owner)
        {
            AnimationState copy = new AnimationState(owner, _clip, _name);
            copy._bPlaying = _bPlaying;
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

        /// <summary>How far into the clip, 1 at its end; setting it moves the play time there.</summary>
        public float normalizedTime
        {
            get { return length > 0f ? Time() / length : 1f; }
            set
            {
                _timeAtStart = value * length;
                _startTime = UnityEngine.Time.time;
            }
        }
        #endregion

        #region Playback
        private float Time()
        {
            return _bPlaying ? _timeAtStart + (UnityEngine.Time.time - _startTime) : _timeAtStart;
        }

        /// <summary>Plays from the current time (0 after a stop or an end); a state that is already playing
        /// goes on without rewinding, as in Unity.</summary>
        internal void Start(WrapMode wrapMode)
        {
            if (IsRunning(wrapMode))
            {
                return;
            }
            _startTime = UnityEngine.Time.time;
            _bPlaying = true;
        }

        internal void Stop()
        {
            _bPlaying = false;
            _timeAtStart = 0f;
        }

        /// <summary>Playing, and (unless the wrap mode repeats or holds) not past the end of the clip.</summary>
        internal bool IsRunning(WrapMode wrapMode)
        {
            if (!_bPlaying)
            {
                return false;
            }
            if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever)
            {
                return true;
            }
            if (Time() >= length)
            {
                Stop();
                return false;
            }
            return true;
        }
        #endregion
    }
}
