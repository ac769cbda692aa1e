// Stand-in for the Unity engine: AudioClip, a silent placeholder with a length in seconds (0 unless made
// with Create).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        #region Fields
        private int _samples;
        private int _frequency = 44100;
        #endregion

        #region Properties
        public float length
        {
            get { return _frequency == 0 ? 0f : (float)_samples / _frequency; }
        }
        #endregion

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip._samples = lengthSamples;
            clip._frequency = frequency;
            return clip;
        }
    }
}
