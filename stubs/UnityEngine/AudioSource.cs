// Stand-in for the Unity engine: AudioSource, plays no sound. It keeps clip, volume, pitch and loop, and
// counts as playing from Play until Stop or, for a clip that does not loop, until the clip's length has passed
// on the game clock (a blank clip has length 0, so it stops at once).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        #region Fields
        private AudioClip _clip;
        private float _volume = 1f;
        private float _pitch = 1f;
        private bool _bLoop;
        private bool _bPlayOnAwake = true;
        private bool _bPlaying;
        private float _startTime;
        #endregion

        #region Properties
        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public float volume
        {
            get { return _volume; }
            set { _volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }

        public bool loop
        {
            get { return _bLoop; }
            set { _bLoop = value; }
        }

        public bool playOnAwake
        {
            get { return _bPlayOnAwake; }
            set { _bPlayOnAwake = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!_bPlaying || _clip == null || !isActiveAndEnabled)
                {
                    return false;
                }
                if (_bLoop)
                {
                    return true;
                }
                return (Time.time - _startTime) * Mathf.Abs(_pitch) < _clip.length;
            }
        }
        #endregion

        #region Playback
        public void Play()
        {
            _bPlaying = true;
            _startTime = Time.time;
        }

        public void Stop()
        {
            _bPlaying = false;
        }
        #endregion
    }
}
