// Stand-in for the Unity engine: ParticleSystem, emits nothing. Keeps the main module's settings (duration,
// loop, start delay, start lifetime) and counts as playing from Play until Stop or, when not looping, until
// duration plus the longest start lifetime has passed on the game clock.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>A value that may be a constant or lie between two constants.</summary>
        public struct MinMaxCurve
        {
            #region Fields
            private float _constantMin;
            private float _constantMax;
            #endregion

            public MinMaxCurve(float constant)
            {
                _constantMin = constant;
                _constantMax = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                _constantMin = min;
                _constantMax = max;
            }

            #region Properties
            public float constant
            {
                get { return _constantMax; }
                set
                {
                    _constantMin = value;
                    _constantMax = value;
                }
            }

            public float constantMin
            {
                get { return _constantMin; }
                set { _constantMin = value; }
            }

            public float constantMax
            {
                get { return _constantMax; }
                set { _constantMax = value; }
            }
            #endregion

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        /// <summary>The main settings; a view of its ParticleSystem, so setting through a copy changes the system.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            #region Properties
            public float duration
            {
                get { return _system._duration; }
                set { _system._duration = value; }
            }

            public bool loop
            {
                get { return _system._bLoop; }
                set { _system._bLoop = value; }
            }

            public MinMaxCurve startDelay
            {
                get { return _system._startDelay; }
                set { _system._startDelay = value; }
            }

            public MinMaxCurve startLifetime
            {
                get { return _system._startLifetime; }
                set { _system._startLifetime = value; }
            }

            public float simulationSpeed
            {
                get { return _system._simulationSpeed; }
                set { _system._simulationSpeed = value; }
            }
            #endregion
        }

        #region Fields
        internal float _duration = 5f;
        internal bool _bLoop = true;
        internal MinMaxCurve _startDelay = new MinMaxCurve(0f);
        internal MinMaxCurve _startLifetime = new MinMaxCurve(5f);
        internal float _simulationSpeed = 1f;
        private bool _bPlaying;
        private bool _bPaused;
        private float _startTime;
        #endregion

        #region Properties
        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool isPlaying
        {
            get
            {
                if (!_bPlaying || _bPaused)
                {
                    return false;
                }
                if (_bLoop)
                {
                    return true;
                }
                float end = _startDelay.constantMax + _duration + _startLifetime.constantMax;
                if ((Time.time - _startTime) * _simulationSpeed >= end)
                {
                    _bPlaying = false;
                    return false;
                }
                return true;
            }
        }

        public bool isPaused
        {
            get { return _bPaused; }
        }

        public bool isStopped
        {
            get { return !isPlaying && !_bPaused; }
        }

        public int particleCount
        {
            get { return 0; }
        }
        #endregion

        #region Playback
        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            if (!_bPaused)
            {
                _startTime = Time.time;
            }
            _bPlaying = true;
            _bPaused = false;
            if (withChildren)
            {
                ForChildren(p => p.Play(false));
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            _bPlaying = false;
            _bPaused = false;
            if (withChildren)
            {
                ForChildren(p => p.Stop(false));
            }
        }

        public void Pause()
        {
            _bPaused = true;
        }

        public void Clear()
        {
        }

        public void Emit(int count)
        {
        }

        private void ForChildren(System.Action<ParticleSystem> action)
        {
            if (gameObject == null)
            {
                return;
            }
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true))
            {
                if (p != this)
                {
                    action(p);
                }
            }
        }
        #endregion
    }
}
