// Stand-in for the Unity engine: ParticleSystem, emits nothing. Keeps the main module's duration and start
// lifetime, and whether Play or Stop came last (both reach the systems below it too, as in Unity).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>A value that may lie between two constants.</summary>
        public struct MinMaxCurve
        {
            private float _constantMax;

            public MinMaxCurve(float constant)
            {
                _constantMax = constant;
            }

            public float constantMax
            {
                get { return _constantMax; }
                set { _constantMax = value; }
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

            public MinMaxCurve startLifetime
            {
                get { return _system._startLifetime; }
                set { _system._startLifetime = value; }
            }
            #endregion
        }

        #region Fields
        internal float _duration = 5f;
        internal MinMaxCurve _startLifetime = new MinMaxCurve(5f);
        private bool _bPlaying;
        #endregion

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        #region Playback
        public void Play()
        {
            foreach (ParticleSystem p in Tree())
            {
                p._bPlaying = true;
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem p in Tree())
            {
                p._bPlaying = false;
            }
        }

        /// <summary>This system and those on the objects below it.</summary>
        private ParticleSystem[] Tree()
        {
            return gameObject == null ? new[] { this } : gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }
        #endregion
    }
}
