// Stand-in for the Unity engine: AudioSource, plays no sound. It keeps clip, volume, pitch, loop and mute, and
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
        private bool _bMute;
        private bool _bPlayOnAwake = true;
        private bool _bPlaying;
        private bool _bPaused;
        private float _startTime;
        private float _pausedAt;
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

        public bool mute
        {
            get { return _bMute; }
            set { _bMute = value; }
        }

        public bool playOnAwake
        {
            get { return _bPlayOnAwake; }
            set { _bPlayOnAwake = value; }
        }

        /// <summary>Seconds into the clip.</summary>
        public float time
        {
            get
            {
                if (!_bPlaying)
                {
                    return 0f;
                }
                float elapsed = ((_bPaused ? _pausedAt : Time.time) - _startTime) * Mathf.Abs(_pitch);
                float length = _clip == null ? 0f : _clip.length;
                return _bLoop && length > 0f ? elapsed % length : Mathf.Min(elapsed, length);
            }
        }

        public bool isPlaying
        {
            get
            {
                if (!_bPlaying || _bPaused || _clip == null || !isActiveAndEnabled)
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
            _bPaused = false;
            _startTime = Time.time;
        }

        public void PlayDelayed(float delay)
        {
            _bPlaying = true;
            _bPaused = false;
            _startTime = Time.time + delay;
        }

        /// <summary>Plays clip once beside the current sound (heard by nobody).</summary>
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        public void Stop()
        {
            _bPlaying = false;
            _bPaused = false;
        }

        public void Pause()
        {
            if (_bPlaying && !_bPaused)
            {
                _bPaused = true;
                _pausedAt = Time.time;
            }
        }

        public void UnPause()
        {
            if (_bPaused)
            {
                _bPaused = false;
                _startTime += Time.time - _pausedAt;
            }
        }
        #endregion
    }
}
